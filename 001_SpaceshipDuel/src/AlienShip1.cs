/*
 * A computer-controlled enemy ship that flies forward at a fixed top speed, keeps turning at its
 * current rate, and reacts to the single obstacle position handed to it through NearestObstacle.
 * Each Update moves the ship along its heading and advances the heading. It then runs Evasion,
 * which fires through Shoot when the obstacle is within 60 degrees of the nose. When the obstacle
 * is closer than 800 units, Evasion also sets the turn rate and speed for the next Update. New
 * bullets go into the list shared with the caller.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceshipDuel
{
    public class AlienShip1 : AlienShip
    {
        /// <summary>
        /// Target point for Evasion, at (-1000, -1000) until a caller assigns NearestObstacle. Only
        /// this one point is considered, so steering and firing follow whatever object the caller
        /// passes in.
        /// </summary>
        Vector2 nearestObstacle;
        /// <summary>
        /// Top speed. Evasion restores speed to this value at the start of every call and lowers it
        /// only in the closest band.
        /// </summary>
        float maxSpeed = 3.5f;

        public AlienShip1(TextureData newShipTextureData, TextureData newShotTextureData, Vector2 newCenter, int newWorldSize, ref List<Bullet> newBullets)
        {

            textureData = newShipTextureData;
            shotTextureData = newShotTextureData;
            center = newCenter;
            rotationAngle = 0.0f;
            worldSize = newWorldSize;

            velocity = new Vector2(0, 0);
            // Only the list reference is stored, so bullets added by Shoot appear in the caller's
            // list.
            bullets = newBullets;
            bulletSpeed = 0.8f;
            maxBulletDistance = 2000;

            // Set default shield power
            shieldPower = 50;
            maxShieldPower = 100;

            // Set default rotation speed
            rotation = 0.02f;

            // Set default speed
            speed = maxSpeed;

            nextBulletInterval = 0.4f;

            // Minimum gap in seconds between shots. The timer is only consulted while the obstacle
            // sits in the firing sector.
            nextBulletTimer = new WaitTimer(nextBulletInterval);

            nearestObstacle = new Vector2(-1000, -1000);
        }

        /// <summary>
        /// Write-only; the ship never looks up obstacles itself, so the caller must refresh this
        /// before each Update for evasion to track a moving target.
        /// </summary>
        public Vector2 NearestObstacle
        {
            set { this.nearestObstacle = value; }
        }

        /// <summary>
        /// Velocity is rebuilt from the heading every frame, so the ship has no drift and always
        /// moves straight along its nose. The turn applied here is the rate Evasion chose on the
        /// previous call.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Update velocity
            velocity.X = (float)(Math.Sin(rotationAngle) * speed);
            // Heading 0 points up the screen (negative Y), and positive angles turn clockwise;
            // angle π/2 gives velocity (speed, 0).
            velocity.Y = (float)(-Math.Cos(rotationAngle) * speed);

            // Update center position
            center += velocity;

            // Update rotation angle
            rotationAngle += rotation;
            // The remainder keeps the sign of the angle, so the heading stays within (-2π, 2π)
            // rather than 0..2π.
            rotationAngle = (float)(rotationAngle % (2 * Math.PI));

            Evasion(gameTime);

            CheckPosition();
        }


        /// <summary>
        /// Spawns one bullet 32 units ahead of the center along the heading, moving at ship speed
        /// plus bulletSpeed so it leaves faster than the ship. Nothing is added while the timer
        /// reports not elapsed.
        /// </summary>
        void Shoot(GameTime gameTime)
        { 
            if (nextBulletTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds))
            {
                // Calcalate bullet direction
                Vector2 direction;

                direction = new Vector2((float)Math.Sin(rotationAngle), (float)(-Math.Cos(rotationAngle)));

                direction.Normalize();

                Vector2 bulletCenter = center + direction * 32;

                Bullet newBullet = new Bullet(shotTextureData, bulletCenter, worldSize, speed + bulletSpeed, rotationAngle, direction, maxBulletDistance, 1);

                bullets.Add(newBullet);
            }
        }
        /// <summary>
        /// The turn rate set here carries over between frames. Beyond 800 units rotation is left
        /// untouched, so the ship keeps its last rate, starting from 0.02.
        /// </summary>
        void Evasion(GameTime gameTime)
        {
            // Setting default speed
            speed = maxSpeed;
            // The distance already allows for wrapping at the world edges. The firing and steering
            // checks also need the direction, which the next block derives.
            double dis = CollisionHelper.GetDistance(center, nearestObstacle, worldSize);
            // check what is the nearest obstacle
            if (dis < 2000)
            {
                // Necessary for case if fire is landing outside of the board and 
                Vector2 nearestObstacleNormalized = nearestObstacle;
                Vector2 centerNormalized = center;
                float xLength = Math.Abs(nearestObstacle.X - center.X);
                // If the gap on an axis exceeds half the world, both coordinates are shifted by
                // half the world and wrapped onto the same side. With worldSize 1000, obstacle X
                // 950 and center X 50 become 450 and 550, a difference of -100, the short way
                // across the edge.
                if (xLength > worldSize / 2)
                {
                    nearestObstacleNormalized.X = (nearestObstacle.X + worldSize / 2) % worldSize;
                    centerNormalized.X = (center.X + worldSize / 2) % worldSize;
                }

                float yLength = Math.Abs(nearestObstacle.Y - center.Y);
                if (yLength > worldSize / 2)
                {
                    nearestObstacleNormalized.Y = (nearestObstacle.Y + worldSize / 2) % worldSize;
                    centerNormalized.Y = (center.Y + worldSize / 2) % worldSize;
                }

                // Adding π/2 turns atan2's angle, measured from +X, into the heading convention
                // used for velocity (0 = up). An obstacle straight above gives atan2 = -π/2, so
                // angle = 0.
                double angle = Math.Atan2(nearestObstacleNormalized.Y - centerNormalized.Y, nearestObstacleNormalized.X - centerNormalized.X) + Math.PI / 2;

                // The difference is wrapped into -pi..pi, so an obstacle just across the zero
                // angle still lies inside the firing sector.
                double rotationDiff = MathHelper.WrapAngle((float)(angle - rotationAngle));
                // Find sector where the rotaion is required. First check if the object is inside the evasion secor 
                if (Math.Abs(rotationDiff) <= Math.PI / 3)
                {
                        // Fires whenever the obstacle is within 60 degrees either side of the nose
                        // and under 2000 units away, independent of the steering decision below.
                        Shoot(gameTime);
                
                }

                // Check distance to the object
                if (dis < 800)
                {
                    
                    // Check if the rotation is necessary
                    if (Math.Abs(rotationDiff) <= Math.PI / 3)
                    {
                        // Avoidance object

                        if (rotationDiff < 0.0f)
                        {
                            // A negative difference puts the obstacle counterclockwise of the
                            // nose, so a positive rate turns the ship clockwise, away from it. The
                            // closer the obstacle, the sharper the turn: π/9 per update under 100
                            // units, down to π/72 between 400 and 800.
                            if (dis < 100)
                            {
                                rotation = (float)Math.PI / 9;

                                // Speed is cut only in this closest band; in every other band it
                                // stays at the maxSpeed set at the top of Evasion.
                                speed = maxSpeed / SpeedDivisor3;
                            }
                            else if (dis < 200) 
                            {
                                rotation = (float)Math.PI / 18;
                            }
                            else if (dis < 300)
                            {
                                rotation = (float)Math.PI / 27;
                            }
                            else if (dis < 400)
                            {
                                rotation = (float)Math.PI / 36;
                            }
                            else if (dis < 800)
                            {
                                rotation = (float)Math.PI / 72;
                            }
                        }
                        else 
                        {
                            // Mirror of the branch above: the obstacle is clockwise of the nose,
                            // so the ship turns counterclockwise using the same distance bands.
                            if (dis < 100)
                            {
                                rotation = -(float)Math.PI / 9;

                                speed = maxSpeed / SpeedDivisor3;
                            }
                            else if (dis < 200)
                            {
                                rotation = -(float)Math.PI / 18;
                            }
                            else if (dis < 300)
                            {
                                rotation = -(float)Math.PI / 27;
                            }
                            else if (dis < 400)
                            {
                                rotation = -(float)Math.PI / 36;
                            }
                            else if (dis < 800)
                            {
                                rotation = -(float)Math.PI / 72;
                            } 
                        }
                    }
                    else
                    {
                        // No manouvering is required
                        rotation = 0.0f;
                    }

                }

            }
        }
    }
}
