/*
 * Models a drifting, spinning mine in a wrap-around square world. Each Update moves it by a fixed
 * per-call velocity, wraps it with CheckPosition and advances its rotation. Once Hit has worn its
 * integrity down to zero, or StartDetonation is set from outside, Update steps frameCount through
 * the sprite sheet. When the last tile is reached DestroyMe turns true, after which Update and
 * Draw do nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceshipDuel
{
    public class Mine : GameObject
    {
        #region private fields

        /// <summary>
        /// Half the width of one sheet tile; for example, a 640-pixel sheet with 10 columns gives
        /// 32.
        /// </summary>
        int radius;
        /// <summary>
        /// Starts at 200, so with Hit's default damage of 1 it takes 200 hits to start detonation.
        /// </summary>
        int structIntegrity;
        float rotationSpeed;
        float rotationAngle;
        bool destroyMe;
        Vector2 velocity;

        WaitTimer animTimer;
        /// <summary>
        /// Index of the sheet tile that is drawn. It stays 0 until detonation starts and then
        /// counts up toward the last tile.
        /// </summary>
        int frameCount;

        /// <summary>
        /// Once true it stays true. It is set either through the property or by Update when
        /// integrity runs out.
        /// </summary>
        bool startDetonation;

        #endregion

        #region properties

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

        public float RotationAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }

        public bool StartDetonation
        {
            get { return startDetonation; }
            set { startDetonation = value; }
        }

        #endregion

        #region class lifetime

        public Mine(TextureData newTextureData, Vector2 newCenter, int newWorldSize, Random rnd)
        {
            destroyMe = false;
            textureData = newTextureData;
            radius = textureData.width / textureData.tileCountX / 2;
            center = newCenter;
            worldSize = newWorldSize;
            
            // A whole number from 0 to 179 used as radians; Update reduces it modulo 2π.
            rotationAngle = rnd.Next(180);
            // Gives 10 to 49 thousandths of a radian per Update, since Next(40) returns 0..39: 0
            // gives 0.010 and 39 gives 0.049.
            rotationSpeed = (rnd.Next(40) + 10) / 1000f;
            // Each component is (5..19)/40, that is 0.125 to 0.475 per Update. Both are positive,
            // so every mine drifts right and down at its own speed.
            velocity = new Vector2((rnd.Next(15) + 5) / 40f, (rnd.Next(15) + 5) / 40f);

            structIntegrity = 200;
            // Controls how often the explosion frame advances; it is only consulted while
            // detonating.
            animTimer = new WaitTimer(0.01f);
            frameCount = 0;

            startDetonation =   false;
        }
        #endregion

        #region public functions
        public void Update(GameTime gameTime)
        {
            if (!destroyMe)
            {
                // Movement continues during detonation, so the explosion drifts along with the
                // mine.
                center += velocity;
                CheckPosition();

                // rotieren 
                rotationAngle += rotationSpeed;
                // The start value and the speed are both non-negative, so the modulo keeps the
                // angle in 0..2π.
                rotationAngle = (float)(rotationAngle % (Math.PI * 2));

                // kugel explodieren lassen
                if(structIntegrity <= 0)
                {
                    if (!startDetonation)
                    {
                        startDetonation = true;
                    }
                }

                // The end check comes before the advance. The last tile index, tiles minus 1 (49
                // for a 10 by 5 sheet), is reached on one call and DestroyMe is set on a later
                // one.
                if (startDetonation)
                {
                    // am ende der animationsreihe die kugel zerstoeren
                    if (frameCount >= (textureData.tileCountX * textureData.tileCountY) - 1)
                    {
                        destroyMe = true;
                        return;
                    }

                    // animation der explosion                    
                    if (animTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds))
                    {
                        frameCount++;                        
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset)
        {
            if (!destroyMe)
            {
                Vector2 pos = new Vector2(center.X + xOffset, center.Y + yOffset);
                // The origin sits at the tile centre, so the sprite spins about center.
                Vector2 origin = new Vector2(textureData.tileWidth / 2, textureData.tileHeight / 2);
                // The tile index is unrolled row by row: with 10 columns, frame 23 is column 3,
                // row 2.
                Rectangle texpart = new Rectangle((frameCount % textureData.tileCountX) * textureData.tileWidth, (frameCount / textureData.tileCountX) * textureData.tileHeight, textureData.tileWidth, textureData.tileHeight);
                spriteBatch.Draw(textureData.texture, pos, texpart, Color.White, rotationAngle, origin, 1f, SpriteEffects.None, 0f);
            }
        }

        public void Hit(int damage = 1)
        {
            structIntegrity -= damage;

        }

        #endregion

        #region private functions

        /// <summary>
        /// Wraps center back into 0..worldSize on each axis with a single add or subtract. That is
        /// enough because a mine moves less than one unit per call. For example, with worldSize
        /// 1000, X -0.3 becomes 999.7 and X 1000.2 becomes 0.2.
        /// </summary>
        void CheckPosition()
        {
            // check world boundaries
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
        #endregion
    }
}
