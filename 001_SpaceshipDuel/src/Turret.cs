/*
 * Models a stationary gun turret that animates open and closed. While open, it periodically fires
 * bullets at a target position into a bullet list it shares with its creator. Code outside sets
 * State to opening or closing and supplies the aim point through SetTarget. Update then steps
 * frameCount toward 9 or 0 and switches to open or closed at the end. Hit lowers integrity, and
 * once it is zero or below the turret marks itself for removal, after which later Updates and
 * Draws do nothing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceshipDuel
{
    public class Turret : GameObject
    {
        #region private fields

        int structIntegrity;
        bool destroyMe;
        WaitTimer animTimer;
        int frameCount;

        TurretState state;

        Vector2 target;
        TextureData shotTextureData;
        WaitTimer nextBulletTimer;

        float bulletSpeed;
        int maxBulletDistance;

        List<Bullet> bullets;

        #endregion

        #region properties

        public bool DestroyMe
        {
            get { return destroyMe; }
            set { destroyMe = value; }
        }

        /// <summary>
        /// The hit radius follows the animation: 19 while closed or closing, 24 while opening or
        /// open.
        /// </summary>
        public int Radius
        {
            get
            {
                if (state == TurretState.closed || state == TurretState.closing)
                {
                    return 19;
                }
                else
                {
                    return 24;
                }
            }
        }

        public TurretState State
        {
            get { return state; }
            // Setting State through the property restarts the animation timer. Update's own
            // transitions to open and closed write the field directly and skip this reset.
            set 
            { 
                animTimer.Reset();
                state = value; 
            }
        }   

        #endregion

        #region class lifetime

        /// <summary>
        /// newBullets is kept as a reference, so every shot is added to the caller's list.
        /// </summary>
        public Turret(TextureData newTextureData, TextureData newShotTextureData, Vector2 newCenter, int newWorldSize, ref List<Bullet> newBullets)
        {
            destroyMe = false;
            textureData = newTextureData;            
            center = newCenter;
            worldSize = newWorldSize;
            
            // With Hit's default damage of 1, the turret takes 40 hits.
            structIntegrity = 40;
            animTimer = new WaitTimer(0.01f);
            frameCount = 0;

            state = TurretState.closed;

            target = new Vector2();
            shotTextureData = newShotTextureData;
            bullets = newBullets;
            bulletSpeed = 7f;
            maxBulletDistance = 2000;
            nextBulletTimer = new WaitTimer(0.15f);
        }
        #endregion

        #region public functions
        public void Update(GameTime gameTime)
        {
            if (!destroyMe)
            {
                // turm zerstoeren
                if (structIntegrity <= 0)
                {
                    destroyMe = true;
                }

                // animation der tuerme
                if (animTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds))
                {
                    // turm oeffnen
                    if (state == TurretState.opening)
                    {
                        frameCount++;
                        // Frame 9 is the last of the 10 turret tiles, the fully open image.
                        if (frameCount == 9)
                        {
                            state = TurretState.open;
                        }
                    }

                    // turm schließen
                    if (state == TurretState.closing)
                    {
                        frameCount--;
                        // Frame 0 is the closed image.
                        if (frameCount == 0)
                        {
                            state = TurretState.closed;
                        }
                    }
                }

                // turm schießen lassen
                if (state == TurretState.open)
                {
                    // Fires at most once per timer expiry; Shoot resets the timer after adding the
                    // bullet.
                    if (nextBulletTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds))
                    {
                        Shoot(gameTime);
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset)
        {
            if (!destroyMe)
            {
                Vector2 pos = new Vector2(center.X + xOffset, center.Y + yOffset);
                Vector2 origin = new Vector2(textureData.tileWidth / 2, textureData.tileHeight / 2);
                Rectangle texpart = new Rectangle((frameCount % textureData.tileCountX) * textureData.tileWidth, (frameCount / textureData.tileCountX) * textureData.tileHeight, textureData.tileWidth, textureData.tileHeight);
                spriteBatch.Draw(textureData.texture, pos, texpart, Color.White, 0f, origin, 1f, SpriteEffects.None, 0f);
            }
        }

        public void Hit(int damage = 1)
        {
            structIntegrity -= damage;
            
        }

        public void SetTarget(Vector2 targetCenter)
        {
            target = targetCenter;
        }

        #endregion

        #region private functions

        /// <summary>
        /// Aims along the shorter path in the wrap-around world. When the gap on an axis exceeds
        /// half the world, both points are shifted by half the world modulo its size, which moves
        /// the seam away from them. For example, with worldSize 1000, center.X 950 and target.X 50
        /// become 450 and 550: a gap of +100 instead of -900.
        /// </summary>
        void Shoot(GameTime gameTime)
        {
            Vector2 ziel = target;
            Vector2 quelle = center;
            float absdif = Math.Abs(target.X - center.X);
            if (absdif > worldSize / 2)
            {
                ziel.X = (target.X + worldSize / 2) % worldSize;
                quelle.X = (center.X + worldSize / 2) % worldSize;
            }
            absdif = Math.Abs(target.Y - center.Y);
            if (absdif > worldSize / 2)
            {
                ziel.Y = (target.Y + worldSize / 2) % worldSize;
                quelle.Y = (center.Y + worldSize / 2) % worldSize;
            }                
            // Adding π/2 makes angle 0 point up the screen (negative Y). The sin and -cos below
            // turn it back into a unit vector toward the target.
            float angle = (float)(Math.Atan2(ziel.Y - quelle.Y, ziel.X - quelle.X) + Math.PI / 2);

            // neuen Schuss erstellen
            Vector2 velocity = new Vector2((float)Math.Sin(angle), (float)-Math.Cos(angle));
            velocity.Normalize();
            
           // Spawns the shot 32 pixels ahead of the centre along its direction of travel.
           Vector2 bulPos = center + velocity * 32;
           Bullet bul = new Bullet(shotTextureData, bulPos, worldSize, bulletSpeed, angle, velocity, maxBulletDistance, 2);
            bullets.Add(bul);
            nextBulletTimer.Reset();
        }
  #endregion
    }
}
