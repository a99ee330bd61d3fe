/*
 * Builds the view matrix that keeps a followed position at the middle of the viewport and turns
 * the view about it by rotArc.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceshipDuel
{
    class Camera
    {
        public Matrix transform; // Matrix Transform
        Vector2 centre;

        public Camera()
        {

        }
        public void Update(Vector2 position, int viewportWidth, int viewportHeight, float rotArc)
        {
            // XNA applies the product left to right: flatten Z, rotate by -rotArc around position,
            // then shift so position lands at the viewport center. Position (500, 500) in an
            // 800x600 viewport gives centre (100, 200) and maps to (400, 300).
            centre = new Vector2(position.X - viewportWidth / 2, position.Y - viewportHeight / 2);

            // Creates a matrix for centering
            transform = 
                Matrix.CreateScale(new Vector3(1, 1, 0)) *
                Matrix.CreateTranslation(new Vector3(-position.X, -position.Y, 0)) *
                Matrix.CreateRotationZ(-rotArc) *
                Matrix.CreateTranslation(new Vector3(position.X, position.Y, 0)) *
                Matrix.CreateTranslation(new Vector3(-centre.X, -centre.Y, 0));
        }
    }
}
