/*
 * A projectile that moves a fixed step along its direction each Update, wraps around the world
 * edges, and flags itself for removal once it has covered its allowed distance. Distance is
 * measured from startPosition. At each edge crossing the distance covered so far is deducted from
 * the allowance and startPosition is reset to the wrapped point, so the jump across the map does
 * not count as travel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceshipDuel
{
    public class Bullet : GameObject
    {
        private bool destroyMe;
        private int damage;

        private float speed;
        private float rotationAngle;
        private float maxTravelDistance;
        /// <summary>
        /// Multiplied by speed each step. AlienShip1 passes a unit vector, so the step length
        /// equals speed.
        /// </summary>
        private Vector2 direction;

        private Vector2 startPosition;
        private Vector2 originVector;

        public bool DestroyMe
        {
            get { return destroyMe; }
            set { destroyMe = value; }
        }

        public float RotationAngle
        {
            get { return this.rotationAngle; }
            set { this.rotationAngle = value; }
        }

        public int Damage
        {
            get { return damage; }
            set { damage = value; }
        }

        public Bullet(TextureData newTextureData, Vector2 newCenter, int newWorldSize, float newSpeed, float newRotation, Vector2 newDirection, float newMaxTravelDistance, int newDamage = 1)
        {
            textureData = newTextureData;
            originVector = new Vector2(textureData.halfwidth, textureData.halfheight);

            center = newCenter;
            startPosition = newCenter;

            speed = newSpeed;

            worldSize = newWorldSize;

            direction = newDirection;

            rotationAngle = newRotation;

            maxTravelDistance = newMaxTravelDistance;

            destroyMe = false;

            damage = newDamage;

            // Calling Update in the constructor moves the bullet one step before it is first
            // drawn.
            Update();
        }

        public void Update()
        {
            if (!destroyMe)
            {
                center += direction * speed;
                CheckPosition();


                // Straight-line distance from the last reset point, which is meaningful only
                // because CheckPosition resets that point at every wrap.
                var travelDistance = (startPosition - center).Length();

                if (travelDistance >= maxTravelDistance)
                {
                    destroyMe = true;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, float xOffset = 0f, float yOffset = 0f)
        {
            if (!destroyMe)
            {
                var newcenter = new Vector2(center.X + xOffset, center.Y + yOffset);

                spriteBatch.Draw(textureData.texture, newcenter, null, Color.White, rotationAngle, originVector, 1, SpriteEffects.None, 0);
            }
        }

        private void CheckPosition()
        {
            if (center.X < 0)
            {
                float dist = (startPosition - center).Length();
                center.X = worldSize + center.X;
                RecalculateMaxTravelDistance(dist);
            }
            else if (center.X >= worldSize)
            {

                float dist = (startPosition - center).Length();
                center.X = center.X - worldSize;

                RecalculateMaxTravelDistance(dist);
            }

            if (center.Y < 0)
            {
                // When X has already wrapped in this call, startPosition equals center, so this
                // measures 0 and only the reset point moves.
                float dist = (startPosition - center).Length();
                center.Y = worldSize + center.Y;

                RecalculateMaxTravelDistance(dist);
            }
            else if (center.Y >= worldSize)
            {
                float dist = (startPosition - center).Length();
                center.Y = center.Y - worldSize;

                RecalculateMaxTravelDistance(dist);
            }
        }

        /// <summary>
        /// Example: with an allowance of 2000 and start X 900 in a 1000 world, a step to X 1001
        /// measures 101. That leaves 1899, and counting restarts from X 1.
        /// </summary>
        private void RecalculateMaxTravelDistance(float distance)
        {
            maxTravelDistance -= distance;
            startPosition = center;
        }
    }
}
