/*
 * Steers the quickest alien variant: highest top speed, shortest shot interval and full shield,
 * engaging players within 1600 units and preferring player2 when distances tie. As in the other
 * variants, the game sets obstacle and player positions through write-only properties. Update
 * moves with last frame's turn rate and speed, then Evasion decides new ones through EvadeObstacle
 * or TargetPlayer, which use the signed angle from CalculateDiffAngle. Single bullets go into the
 * caller's list, paced by a WaitTimer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceshipDuel
{
    // エイリアンの状態を表すクラスです．
    public class AlienShip4 : AlienShip
    {
        /// <summary>
        /// Players farther than this are ignored, and obstacle evasion can only take over when both
        /// are.
        /// </summary>
        private const double PLAYERDISTANCE = 1600;
        private Vector2 nearestObstacle;
        private Vector2 player1;
        private Vector2 player2;
        /// <summary>
        /// Set when a targeted player comes within 300. Cleared beyond 900, or when Evasion falls
        /// back to obstacles or straight flight.
        /// </summary>
        private bool evadePlayer; // is true if render has to evade from player
        /// <summary>
        /// Restored by each player or straight-flight branch; obstacle and player evasion divide
        /// it, e.g. 4.5/2 = 2.25 in the closest band.
        /// </summary>
        private float maxSpeed = 4.5f;

        public AlienShip4(TextureData newShipTextureData, TextureData newShotTextureData,
                 Vector2 newCenter, int newWorldSize, ref List<Bullet> newBullets)
        {
            textureData = newShipTextureData;
            shotTextureData = newShotTextureData;
            center = newCenter;
            rotationAngle = 0.0f;
            worldSize = newWorldSize;
            velocity = new Vector2(0, 0);
            // The reference is kept, so bullets from Shoot land in the caller's list object.
            bullets = newBullets;

            bulletSpeed = 2.2f;
            maxBulletDistance = 2000;
            shieldPower = 100;
            maxShieldPower = 100;
            rotation = 0.02f;
            speed = maxSpeed;
            nextBulletInterval = 0.3f;
            // Single shots are at least 0.3 s of checked time apart.
            nextBulletTimer = new WaitTimer(nextBulletInterval);

            // Placeholder positions until the game sets real ones through the properties below.
            nearestObstacle = new Vector2(-1000, -1000);

            player1 = new Vector2(-1000, -1000);
            player2 = new Vector2(-1000, -1000);

            evadePlayer = false;
        }

        public Vector2 NearestObstacle
        {
            set { nearestObstacle = value; }
        }

        public Vector2 Player1
        {
            set { player1 = value; }
        }

        public Vector2 Player2
        {
            set { player2 = value; }
        }

        /// <summary>
        /// Heading 0 points toward negative Y and π/2 toward positive X, so a positive rotation is
        /// clockwise on a y-down screen. The move uses the previous frame's choices.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            velocity.X = (float)(Math.Sin(rotationAngle) * speed);
            velocity.Y = (float)(-Math.Cos(rotationAngle) * speed);

            center += velocity;
            rotationAngle += rotation;
            // The sign-keeping remainder leaves the angle between -2π and 2π; CalculateDiffAngle
            // wraps differences into -π..π.
            rotationAngle = (float)((rotationAngle) % (Math.PI * 2));

            // Evasion sees the moved position before CheckPosition wraps it.
            Evasion(gameTime);
            CheckPosition();
        }

        private void Shoot(GameTime gameTime)
        {
            // IsElapsed zeroes its own count on success. The timer advances only while Shoot is
            // being called, so time spent out of targeting does not count toward the next shot.
            if (nextBulletTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds))
            {
                Vector2 direction = new Vector2((float)(Math.Sin(rotationAngle)), (float)(-Math.Cos(rotationAngle)));
                direction.Normalize();
                // The bullet starts 32 units ahead on the heading. Shoot is reached only in target
                // mode at maxSpeed, so it moves at 4.5 + 2.2 = 6.7.
                Vector2 bulletCenter = center + direction * (32);
                Bullet tmpBullet = new Bullet(shotTextureData, bulletCenter, worldSize, speed + bulletSpeed, rotationAngle, direction, maxBulletDistance, 1);
                bullets.Add(tmpBullet);
            }
        }

        private void Evasion(GameTime gameTime)
        {
            double obs = CollisionHelper.GetDistance(center, nearestObstacle, worldSize);

            double p1 = CollisionHelper.GetDistance(center, player1, worldSize);

            double p2 = CollisionHelper.GetDistance(center, player2, worldSize);

            // Obstacle evasion only when an obstacle is under 800 away and both players are beyond
            // 1600; otherwise the nearer player in range, otherwise straight flight.
            if (obs < 800 && p1 > PLAYERDISTANCE && p2 > PLAYERDISTANCE)
            {
                // player too far away, concentrate on obstacle detection
                evadePlayer = false;
                EvadeObstacle(obs);
            }
            else
            {
                // The order is reversed from the two-player checks elsewhere: player2 wins only
                // when strictly nearer, and a tie goes to player1 if it is in range.
                if (p2 <= PLAYERDISTANCE && p2 < p1)
                {
                    speed = maxSpeed;
                    // evade or target player2 because it is nearest
                    TargetPlayer(gameTime, p2, player2);
                }
                else if (p1 <= PLAYERDISTANCE)
                {
                    speed = maxSpeed;
                    // evade or target player1 because it is nearest
                    TargetPlayer(gameTime, p1, player1);
                }
                else
                {
                    // No player in range and no close obstacle: fly straight at full speed and
                    // leave evade mode.
                    speed = maxSpeed;
                    rotation = 0;
                    evadePlayer = false;
                }
            }
        }

        private void EvadeObstacle(double distance)
        {
            // Winkel zum Zielpunkt
            double diffAngle = CalculateDiffAngle(nearestObstacle, center);
            // Only obstacles within ±π/3 of the heading cause a turn, away from their side: a
            // negative angle gives a positive rotation. At 350 units the ship turns π/60 ≈ 0.052
            // rad per update at 4.5/1.4 ≈ 3.21. Evasion calls this only below 800, so a band
            // always matches inside the cone.
            if (Math.Abs(diffAngle) <= Math.PI / 3)
            {
                if (diffAngle < 0)
                {
                    if (distance < 100)
                    {
                        rotation = (float)(Math.PI / RotationDivisor1);
                        speed = maxSpeed / SpeedDivisor1;
                    }
                    else if (distance < 200)
                    {
                        rotation = (float)(Math.PI / RotationDivisor2);
                        speed = maxSpeed / SpeedDivisor2;
                    }
                    else if (distance < 300)
                    {
                        rotation = (float)(Math.PI / RotationDivisor3);
                        speed = maxSpeed / SpeedDivisor3;
                    }
                    else if (distance < 400)
                    {
                        rotation = (float)(Math.PI / RotationDivisor4);
                        speed = maxSpeed / SpeedDivisor4;
                    }
                    else if (distance < 800)
                    {
                        rotation = (float)(Math.PI / RotationDivisor5);
                        speed = maxSpeed / SpeedDivisor5;
                    }
                }
                else
                {
                    if (distance < 100)
                    {
                        rotation = (float)-(Math.PI / RotationDivisor1);
                        speed = maxSpeed / SpeedDivisor1;
                    }
                    else if (distance < 200)
                    {
                        rotation = (float)-(Math.PI / RotationDivisor2);
                        speed = maxSpeed / SpeedDivisor2;
                    }
                    else if (distance < 300)
                    {
                        rotation = (float)-(Math.PI / RotationDivisor3);
                        speed = maxSpeed / SpeedDivisor3;
                    }
                    else if (distance < 400)
                    {
                        rotation = (float)-(Math.PI / RotationDivisor4);
                        speed = maxSpeed / SpeedDivisor4;
                    }
                    else if (distance < 800)
                    {
                        rotation = (float)-(Math.PI / RotationDivisor5);
                        speed = maxSpeed / SpeedDivisor5;
                    }
                }
            }
            else
            {
                // An obstacle outside the cone leaves the ship flying straight at whatever speed
                // was last set.
                rotation = 0;
            }
        }

        private void TargetPlayer(GameTime gameTime, double distance, Vector2 playerPos)
        {
            // In target mode, a player inside the ±π/3 cone pulls the heading toward it, with
            // tighter turns when closer, and under 300 the ship switches to evade mode. In evade
            // mode it turns away and slows until at least 300 away, then flies straight at full
            // speed, and goes back to target mode beyond 900. Target mode keeps the maxSpeed
            // Evasion just set.
            double diffAngle = CalculateDiffAngle(playerPos, center);
            if (Math.Abs(diffAngle) <= Math.PI / 3)
            {
                if (diffAngle < 0)
                {
                    if (evadePlayer)
                    {
                        if (distance < 100)
                        {
                            rotation = (float)(Math.PI / RotationDivisor1);
                            speed = maxSpeed / SpeedDivisor1;
                        }
                        else if (distance < 150)
                        {
                            rotation = (float)(Math.PI / RotationDivisor2);
                            speed = maxSpeed / SpeedDivisor2;
                        }
                        else if (distance < 300)
                        {
                            rotation = (float)(Math.PI / RotationDivisor3);
                            speed = maxSpeed / SpeedDivisor3;
                        }
                        else
                        {
                            rotation = 0;
                            speed = maxSpeed;
                            if (distance > 900)
                            {
                                // changing from evade to target mode
                                evadePlayer = false;
                            }
                        }
                    }
                    else // not evade mode but target mode
                    {
                        // Example: at 800 units on the negative side the rotation is -π/50 ≈
                        // -0.063 rad per update. From 1100 up no band matches and the previous
                        // rotation remains, although players up to 1600 are engaged.
                        if (distance < 300)
                        {
                            rotation = (float)-(Math.PI / RotationDivisor0);
                            evadePlayer = true;
                        }
                        else if (distance < 500)
                        {
                            rotation = (float)-(Math.PI / RotationDivisor1);
                        }
                        else if (distance < 700)
                        {
                            rotation = (float)-(Math.PI / RotationDivisor2);
                        }
                        else if (distance < 900)
                        {
                            rotation = (float)-(Math.PI / RotationDivisor3);
                        }
                        else if (distance < 1100)
                        {
                            rotation = (float)-(Math.PI / RotationDivisor4);
                        }
                    }
                }
                else // mirroring evade or target for right
                {
                    // Mirror of the branch above for a player on the positive side of the heading.
                    if (evadePlayer)
                    {
                        if (distance < 100)
                        {
                            rotation = (float)-(Math.PI / RotationDivisor1);
                            speed = maxSpeed / SpeedDivisor1;
                        }
                        else if (distance < 150)
                        {
                            rotation = (float)-(Math.PI / RotationDivisor2);
                            speed = maxSpeed / SpeedDivisor2;
                        }
                        else if (distance < 300)
                        {
                            rotation = (float)-(Math.PI / RotationDivisor3);
                            speed = maxSpeed / SpeedDivisor3;
                        }
                        else
                        {
                            rotation = 0;
                            speed = maxSpeed;
                            if (distance > 900)
                            {
                                // changing from evade to target mode
                                evadePlayer = false;
                            }
                        }
                    }
                    else // not evade mode but target mode
                    {
                        if (distance < 300)
                        {
                            rotation = (float)(Math.PI / RotationDivisor0);
                            evadePlayer = true;
                        }
                        else if (distance < 500)
                        {
                            rotation = (float)(Math.PI / RotationDivisor1);
                        }
                        else if (distance < 700)
                        {
                            rotation = (float)(Math.PI / RotationDivisor2);
                        }
                        else if (distance < 900)
                        {
                            rotation = (float)(Math.PI / RotationDivisor3);
                        }
                        else if (distance < 1100)
                        {
                            rotation = (float)(Math.PI / RotationDivisor4);
                        }
                    }

                }
            }
            // if angle between objects is too high player is out of sight
            else
            {
                // Out of the cone, a player under 600 gets straight flight and a farther one a
                // slow -0.01 rad turn per update; evade mode is unchanged.
                if (distance < 600)
                {
                    rotation = 0;
                }
                else
                {
                    rotation = -0.01f;
                }
            }
            // Checked after this frame's mode change, so entering evade mode means no shot this
            // frame.
            if (Math.Abs(diffAngle) <= Math.PI / 3 && !evadePlayer)
                Shoot(gameTime);
        }

        /// <summary>
        /// Returns the signed angle from this ship's heading to the target, using the shorter path
        /// across the wrapped edges, wrapped into ±π.
        /// </summary>
        private double CalculateDiffAngle(Vector2 target, Vector2 center)
        {
            Vector2 tmpTarget = target;
            Vector2 tmpCenter = center;

            // if "the right angle" to target is bigger than Pi then "user away" is quicker
            float abs = Math.Abs(target.X - center.X);
            // worldSize / 2 uses integer division. An X gap wider than half the world is replaced
            // by the shorter one across the edge by shifting both points half a world and
            // wrapping. With worldSize 4000, 3900 and 100 become 1900 and 2100, a gap of -200.
            if (abs > (worldSize / 2))
            {
                tmpTarget.X = (target.X + (worldSize / 2)) % worldSize;
                tmpCenter.X = (center.X + (worldSize / 2)) % worldSize;
            }

            abs = Math.Abs(target.Y - center.Y);
            // Same correction on Y.
            if (abs > (worldSize / 2))
            {
                tmpTarget.Y = (target.Y + (worldSize / 2)) % worldSize;
                tmpCenter.Y = (center.Y + (worldSize / 2)) % worldSize;
            }

            // Winkel zum Zielpunkt
            double angle = Math.Atan2(tmpTarget.Y - tmpCenter.Y, (tmpTarget.X - tmpCenter.X)) + (Math.PI / 2);

            // Atan2 plus π/2 puts zero at -Y to match the heading, e.g. a target straight up gives
            // 0. The heading is subtracted and the result wrapped into -π..π, so its sign selects
            // the turn side in the steering methods.
            return MathHelper.WrapAngle((float)(angle - rotationAngle));
        }
    }
}
