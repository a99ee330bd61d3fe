/*
 * Gives an asteroid a position, one of eight random movement directions, a texture center that
 * follows from its size, and a way to start one of the shared explosion animations at its
 * position. The constructor stores the position and size and then draws a direction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceshipDuel
{
    public partial class Asteroid
    {
        /// <summary>
        /// Static, so all asteroids draw from one shared random sequence.
        /// </summary>
        private static readonly Random random = new Random();

        public Vector2 Position { get; set; }

        public int Type { get; set; }

        private int currenttype;
        public Animation AnimationBig { get; set; }
        public Animation AnimationBigger { get; set; }

        public Vector2 Direction { get; set; }

        public void SetDirection()
        { 
            // Next(8) returns 0 to 7, so every case below can be reached and the default never
            // runs. Diagonals such as UnitX + UnitY = (1, 1) have a length of about 1.414, not 1.
            int direction = random.Next(8);
            switch (direction)
            {
                case 0:
                    Direction = Vector2.UnitX;
                    break;
                case 1:
                    Direction = -Vector2.UnitX;
                    break;
                case 2:
                    Direction = Vector2.UnitY;
                    break;
                case 3:
                    Direction = -Vector2.UnitY;
                    break;
                case 4:
                    Direction = Vector2.UnitX + Vector2.UnitY;
                    break;
                case 5:
                    Direction = -Vector2.UnitX - Vector2.UnitY;
                    break;
                case 6:
                    Direction = Vector2.UnitX - Vector2.UnitY;
                    break;
                case 7:
                    Direction = -Vector2.UnitX + Vector2.UnitY;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns half the texture edge for each size: small 32 gives (16, 16), medium 64 gives
        /// (32, 32) and big 128 gives (64, 64). Any other size leaves textureSize at 0 and returns
        /// (0, 0).
        /// </summary>
        public Vector2 TextureCenter
        {
            get
            {
                int textureSize = 0;

                switch (Size)
                {
                    case AsteroidSize.small:
                        textureSize = 32;
                        break;
                    case AsteroidSize.medium:
                        textureSize = 64;
                        break;
                    case AsteroidSize.big:
                        textureSize = 128;
                        break;
                }
                return new Vector2(textureSize / 2, textureSize / 2);
            }
        }
        public Asteroid(Vector2 position, AsteroidSize size)
        {
            this.Position = position;
            this.Size = size;
            this.SetDirection();
        }
        
        /// <summary>
        /// currenttype starts at 0, which selects the small explosion. Each case moves the single
        /// shared animation from AnimationProvider, so a later trigger of the same kind moves the
        /// one already playing. Values other than 0 to 2 do nothing.
        /// </summary>
        public void DefineAnimationBounding()
        {  switch (currenttype)
            {
                case 0:
                    AnimationProvider.ExplosionSmallBoundingBox.Position = this.Position;
                    AnimationProvider.ExplosionSmallBoundingBox.StartAnimation();
                    break;
                case 1:
                    AnimationProvider.ExplosionBigBoundingBox.Position = this.Position;
                    AnimationProvider.ExplosionBigBoundingBox.StartAnimation();
                    break;
                case 2:
                    AnimationProvider.ExplosionBiggerBoundingBox.Position = this.Position;
                    AnimationProvider.ExplosionBiggerBoundingBox.StartAnimation();
                    break;
                default:
                    break;
            }
        }
        public void TriggerAnimation()
        {
            
            DefineAnimationBounding();
            
        }

        public int Health { get; set; }
    }
}
