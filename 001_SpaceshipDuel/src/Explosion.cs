/*
 * Plays one-shot animations of two kinds. Sprite-sheet explosions and warp effects step through
 * tiles forwards or backwards, while the shockwave grows a single tile from 0 to 1000 pixels as it
 * fades. The constructor picks the start frame from the playback direction and the step interval
 * from the type. Each Update advances by at most one step when the timer reports it has elapsed,
 * and it sets DestroyMe once the end has been passed. Draw centres the current step on center and
 * draws nothing after DestroyMe is set.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace SpaceshipDuel
{
    /// <summary>
    /// Enum type for explosions
    /// </summary>
    enum ExplosionType : int {
        ship1Explosion = 1,
        ship2Explosion = 2,
        general = 3,
        /// <summary>
        /// Values after general continue the count, so ship1Warp is 4, ship2Warp is 5 and
        /// atomShockwave is 6.
        /// </summary>
        ship1Warp,
        ship2Warp,
        atomShockwave
    }

    /// <summary>
    /// Class to manage any kind of explosion
    /// </summary>
    class Explosion : GameObject {
        private WaitTimer animTimer;
        /// <summary>
        /// For sheet animations this holds a tile index. For atomShockwave it holds the drawn size
        /// in pixels.
        /// </summary>
        private int currentFrame;
        private int maxFrame;
        private bool destroyMe;
        private ExplosionType type;
        private float rotationAngle;

        public bool DestroyMe {
            get { return destroyMe; }
            set { destroyMe = value; }
        }
        public ExplosionType Type {
            get { return type; }
            set { type = value; }
        }
        public bool Reverse { get; set; }

        /// <summary>
        /// Create explosion
        /// </summary>
        /// <param name="newTextureData">animated texture holding the single frames (needs to be square!)</param>
        /// <param name="newCenter">explosion center positon on screen</param>
        public Explosion(TextureData newTextureData,
                        Vector2 newCenter,
                        ExplosionType newType, float newRotationAngle = 0f, bool setReverse = false) {
            textureData = newTextureData;
            center = newCenter;
            type = newType;
            // A sheet of 4 by 4 tiles gives a maxFrame of 16, so the valid tiles run from 0 to 15.
            maxFrame = newTextureData.tileCountX * newTextureData.tileCountY;
            destroyMe = false;
            rotationAngle = newRotationAngle;
            Reverse = setReverse;
            if (!Reverse) {
                currentFrame = 0;
            } else {
                currentFrame = textureData.tileCountX * textureData.tileCountY - 1;
            }

            // Warp effects and the shockwave get shorter intervals than the default, so they
            // advance more steps in the same amount of game time.
            switch (newType) {
                case ExplosionType.ship1Warp:
                case ExplosionType.ship2Warp:
                    animTimer = new WaitTimer(0.005f);
                    break;
                case ExplosionType.atomShockwave:
                    animTimer = new WaitTimer(0.001f);
                    break;
                default:
                    animTimer = new WaitTimer(0.02f);
                    break;
            }
        }

        /// <summary>
        /// Increment frame number if animation wait time is expired.
        /// Set destroyMe to true if animation reached max frame number
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime) {
            if (animTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds)) {
                if (type == ExplosionType.atomShockwave) {
                    // The shockwave grows by 25 per step and stops at 1000, so it is flagged after
                    // 40 steps.
                    currentFrame += 25;
                    if (currentFrame >= 1000) {
                        currentFrame = 1000;
                        destroyMe = true;
                    }
                } else {
                    if (!Reverse) {
                        // Forward playback stops on the last tile, maxFrame - 1, like reverse
                        // playback stops on 0.
                        if (currentFrame < maxFrame - 1) {
                            currentFrame++;
                        } else {
                            // The flag is set one step after the last tile is reached, so that
                            // tile stays visible for a full interval.
                            destroyMe = true;
                        }
                    } else {
                        if (currentFrame > 0) {
                            currentFrame--;
                        } else {
                            destroyMe = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draw explosion
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="xOffset">x offset (not zero if ship outside the screen is drawn</param>
        /// <param name="yOffset">y offset (see xOffset)</param>
        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset) {
            if (!destroyMe) {
                if (type == ExplosionType.atomShockwave) {
                    // The destination size equals currentFrame and the origin is the tile centre,
                    // so the square grows outward around center instead of from its corner.
                    Rectangle destinationRec = new Rectangle((int)(center.X + xOffset), (int)(center.Y + yOffset), currentFrame, currentFrame);
                    Rectangle sourceRec = new Rectangle(0, 0, textureData.tileWidth, textureData.tileHeight);
                    Vector2 origin = new Vector2(textureData.tileWidth / 2, textureData.tileHeight / 2);
                    // Alpha falls linearly from 128 at size 0 to 0 at size 1000. At size 500 it is
                    // 64.
                    Color color = Color.FromNonPremultiplied(255, 255, 255, (int)(((1000 - currentFrame) / 1000f) * 128));

                    spriteBatch.Draw(textureData.texture, destinationRec, sourceRec, color, rotationAngle, origin, SpriteEffects.None, 0);
                } else {
                    Rectangle destinationRec = new Rectangle((int)(center.X + xOffset), (int)(center.Y + yOffset), textureData.tileWidth, textureData.tileHeight);
                    // A tile index maps to column frame % tileCountX and row frame / tileCountX.
                    // With 4 columns, frame 6 is column 2, row 1.
                    Rectangle sourceRec = new Rectangle(currentFrame % textureData.tileCountX * textureData.tileWidth, currentFrame / textureData.tileCountX * textureData.tileHeight, textureData.tileWidth, textureData.tileHeight);
                    Vector2 origin = new Vector2(textureData.tileWidth / 2, textureData.tileHeight / 2);
                    spriteBatch.Draw(textureData.texture, destinationRec, sourceRec, Color.White, rotationAngle, origin, SpriteEffects.None, 0);
                }
            }
        }
    }
}
