/*
 * Models a missile that flies straight along its launch angle at a fixed per-update velocity and
 * wraps around the edges of a square world. The constructor turns the angle into a heading, places
 * the missile ahead of the launch point and sets its velocity; Update moves it and then calls
 * CheckPosition to wrap; Draw renders it rotated about its texture centre, shifted by the caller's
 * offsets.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceshipDuel {
    public class AtomRocket : GameObject {
        Vector2 velocity;
        bool destroyMe;
        protected float rotationAngle;

        public Vector2 Velocity {
            get { return velocity; }
            set { velocity = value; }
        }
        public int Radius {
            get { return textureData.halfheight; }
        }
        public bool DestroyMe {
            get { return destroyMe; }
            set { destroyMe = value; }
        }
        public float RotationAngle {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }

        public AtomRocket(Vector2 newCenter, int newWorldSize, float newSpeed, float newRotationAngle) {
            textureData = TextureProvider.TexAtomRocket;
            worldSize = newWorldSize;
            rotationAngle = newRotationAngle;

            velocity = new Vector2(0, 0);
            // calculate directional velocity form angle
            Vector2 directionVector = new Vector2((float)Math.Sin(rotationAngle), (float)-Math.Cos(rotationAngle));
            directionVector.Normalize();
            // The missile starts 57 units along the heading from the given point, not on the point
            // itself.
            center = newCenter + directionVector * 57f;
            velocity.X = directionVector.X * newSpeed;
            velocity.Y = directionVector.Y * newSpeed;

            destroyMe = false;
        }

        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset) {
            spriteBatch.Draw(
                textureData.texture,
                new Vector2(center.X + xOffset, center.Y + yOffset),
                new Rectangle(0, 0, textureData.width, textureData.height),
                Color.White, rotationAngle,
                new Vector2(textureData.halfwidth, textureData.halfheight),
                1f, 
                SpriteEffects.None, 0);
        }

        public void Update(GameTime gameTime) {
            // Velocity is added once per call and is not scaled by the elapsed time.
            center += velocity;
            CheckPosition();
        }

        protected void CheckPosition() {
            // Wrapping with worldSize 2000 turns an X of -5 into 1995 and an X of 2003 into 3. One
            // add or subtract is enough only while a single step is shorter than worldSize.
            if (center.X < 0) {
                center.X = worldSize + center.X;
            } else if (center.X >= worldSize) {
                center.X = center.X - worldSize;
            }

            if (center.Y < 0) {
                center.Y = worldSize + center.Y;
            } else if (center.Y >= worldSize) {
                center.Y = center.Y - worldSize;
            }
        }
    }
}
