/*
 * A drifting, spinning asteroid that wraps around the square world and absorbs hits until its
 * structural integrity runs out. Its starting spin, drift and integrity are drawn from the
 * supplied Random, with the integrity range set by size. Hit only lowers the integrity. The
 * following Update turns a non-positive value into the destroyMe flag, after which Update and Draw
 * do nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceshipDuel
{
    public partial class Asteroid : GameObject
    {
        private int radius;
        /// <summary>
        /// Remaining hit points, drawn in the constructor: big 10..49, medium 5..24, small 1..5.
        /// </summary>
        private int structIntegrity;

        private float rotationSpeed;
        private float rotationAngle;

        private bool destroyMe;

        private AsteroidSize size;

        private Vector2 velocity;

        public bool DestroyMe
        {
            get { return destroyMe; }
            set { destroyMe = value; } 
        }

        public int Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public AsteroidSize Size
        {
            get { return size; }
            set { size = value; }
        }

        public float RotationAngle
        {
            get { return this.rotationAngle; }
            set { this.rotationAngle = value; }
        }

        public Asteroid(TextureData newTextureData, Vector2 newCenter, int newWorldSize, AsteroidSize newSize, Random rnd)
        {
            destroyMe = false;

            textureData = newTextureData;

            // The collision radius is half the texture height.
            radius = textureData.halfheight;
            center = newCenter;

            worldSize = newWorldSize;

            // Next(180) gives 0..179, which Draw uses directly as radians, so it only sets a
            // random starting orientation.
            rotationAngle = rnd.Next(180);
            rotationSpeed = rnd.Next(10) / 1000.0f;
            // Each component is 0..0.225 per update and never negative, so along each axis an
            // asteroid drifts right or down, or not at all.
            velocity = new Vector2(rnd.Next(10) / 40.0f, rnd.Next(10) / 40.0f);

            size = newSize;

            switch (size)
            {
                case AsteroidSize.big :
                    {
                        structIntegrity = rnd.Next(40) + 10;
                        break;
                    }
                case AsteroidSize.medium :
                    {
                        structIntegrity = rnd.Next(20) + 5;
                        break;
                    }
                case AsteroidSize.small :
                    {
                        structIntegrity = rnd.Next(5) + 1;
                        break;
                    }
            }
        }

        public void Update()
        {
            if (!destroyMe)
            {
                center += velocity;
                CheckPosition();

                rotationAngle += rotationSpeed;
                // The angle stays within 0..2π here, because both the start angle and
                // rotationSpeed are never negative.
                rotationAngle = (float)(rotationAngle % (2 * Math.PI));

                // Hits land between updates, so an asteroid knocked to zero still makes this
                // update's move before being flagged.
                if (structIntegrity <= 0)
                {
                    destroyMe = true;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset)
        {
            if (!destroyMe)
            {
                var newcenter = new Vector2(center.X + xOffset, center.Y + yOffset);
                var originVector = new Vector2(textureData.halfwidth, textureData.halfheight);

                spriteBatch.Draw(textureData.texture, newcenter, null, Color.White, rotationAngle, originVector, 1, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Damage is not clamped. Integrity can go below zero, which Update treats the same as
        /// zero.
        /// </summary>
        public void Hit(int damage = 1)
        {
            structIntegrity -= damage;
        }

        /// <summary>
        /// Each axis wraps with a single add or subtract of worldSize, which is enough because a
        /// step moves at most 0.225 per axis.
        /// </summary>
        private void CheckPosition()
        {
            if (center.X < 0)
            {
                center.X = worldSize + center.X;
            }
            else if (center.X >= worldSize)
            {
                center.X = center.X - worldSize;
            }

            if (center.Y < 0)
            {
                center.Y = worldSize + center.Y;
            }
            else if (center.Y >= worldSize)
            {
                center.Y = center.Y - worldSize;
            }
        }
    }
}
