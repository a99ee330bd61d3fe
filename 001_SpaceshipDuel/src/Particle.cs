/*
 * A short-lived sprite for engine exhaust and similar effects that drifts by a fixed vector each
 * Update and wraps at world edges. It fades through a colour ramp chosen by its ParticleType and
 * is flagged for removal when its life timer elapses. Colour is recomputed only while the particle
 * is alive and is applied as a tint over a tile-sized rectangle.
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
    public class Particle : GameObject
    {
        private WaitTimer lifeTimer;

        private bool destroyMe;

        private Color myColor;

        /// <summary>
        /// Lifetime in seconds, kept beside the timer so the elapsed share can be turned into the
        /// 0..255 age.
        /// </summary>
        private double maxAge;

        private Vector2 direction;

        ParticleType type;

        public bool DestroyMe
        {
            get { return destroyMe; }
            set { destroyMe = value; }
        }

        public ParticleType Type 
        { 
            get {return type;}
        }

        public Particle(TextureData newTextureData, Vector2 newCenter, double lifeTime, Vector2 newDirection, ParticleType newType)
        {
            textureData = newTextureData;
            center = newCenter;

            lifeTimer = new WaitTimer(lifeTime);
            maxAge = lifeTime;
            destroyMe = false;

            // Starts opaque white and keeps this colour until the first Update that does not
            // expire.
            myColor = new Color(255, 255, 255);

            direction = newDirection;
            type = newType;
        }

        public void Update(GameTime gameTime)
        {
            if (!destroyMe)
            {
                // direction is the per-update step itself, so its length sets how fast the
                // particle moves.
                center += direction;

                CheckPosition();

                // This frame's elapsed time goes to the timer. Once it reports elapsed, the
                // particle stops updating and drawing.
                if (lifeTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds))
                {
                    destroyMe = true;
                }
                else
                {
                    // age runs from 255 down toward 0 as the timer's reported time approaches
                    // maxAge. With maxAge 1.0 and 0.5 reported, 0.5 × 255 = 127.5 truncates to
                    // 127, giving 255 - 127 = 128.
                    int age = 255 - (int)(lifeTimer.GetTimeSinceLastCheck() / maxAge * 255);

                    // Ship1 engine ramp goes from yellowish white to orange, then red, with alpha
                    // at half of age. At 50 or below no band matches, and the colour from the last
                    // band is kept.
                    if (type == ParticleType.Ship1RocketEngine)
                    {
                        if (age > 200)
                        {
                            myColor = new Color(age, age, age / 3, age / 2);
                        }
                        else if (age > 150)
                        {
                            myColor = new Color(age, age / 2, 0, age / 2);
                        }
                        else if (age > 100)
                        {
                            myColor = new Color(age, age / 4, 0, age / 2);
                        }
                        else if (age > 50)
                        {
                            myColor = new Color(age, 0, 0, age / 2);
                        }
                    }
                    else if ( type == ParticleType.Ship2RocketEngine)
                    {
                        // Ship2 engine ramp starts white, then moves through shades of blue that
                        // lose green as age falls.
                        if (age > 250)
                        {
                            myColor = new Color(age, age, age / 2, age / 2);
                        }
                        else if (age > 220)
                        {
                            myColor = new Color(age / 6, age / 2, age, age / 2);
                        }
                        else if (age > 170)
                        {
                            myColor = new Color(age / 8, age / 3, age, age / 2);
                        }
                        else if (age > 100)
                        {
                            myColor = new Color(0, age / 4, age, age / 2);
                        }
                        else if (age > 50)
                        {
                            myColor = new Color(0, 0, age, age / 2);
                        }
                    }
                    else
                    {
                        // Any other type uses a green ramp.
                        if (age > 230)
                        {
                            myColor = new Color(age / 2, age, age / 2, age / 2);
                        }
                        else if (age > 170)
                        {
                            myColor = new Color(age / 3, age, age / 3, age / 2);
                        }
                        else if (age > 120)
                        {
                            myColor = new Color(age / 4, age, age / 4, age / 2);
                        }
                        else if (age > 70)
                        {
                            myColor = new Color(age / 8, age, age / 8, age / 2);
                        }
                        else if (age > 50)
                        {
                            myColor = new Color(0, age, 0, age / 2);
                        }
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset)
        {
            if (!destroyMe)
            {
                // The rectangle is offset by halfwidth and halfheight from the center, shifted by
                // the draw offset and sized to one tile. The whole texture is drawn into it,
                // tinted by myColor.
                var rec = new Rectangle((int)(center.X - textureData.halfwidth + xOffset), (int)(center.Y - textureData.halfheight + yOffset), textureData.tileWidth, textureData.tileHeight);

                spriteBatch.Draw(textureData.texture, rec, myColor);
            }
        }

        /// <summary>
        /// Each axis wraps with a single add or subtract of worldSize.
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
