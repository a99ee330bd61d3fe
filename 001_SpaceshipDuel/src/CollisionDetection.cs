/*
 * Runs the contact tests between all game objects for one update and applies the results in place.
 * Most pairs first go through CollisionHelper.Collision, which takes a center and radius for each
 * side plus worldSize. Where a color array exists they also go through
 * CollisionHelper.PixelCollision, and because of && that only runs after the cheaper test passes.
 * Results are written back as Hit damage, DestroyMe flags, StartDetonation, velocities, turret
 * states and targets, player positions handed to alien ships, and each alien's NearestObstacle. No
 * list is resized here, and turrets are always tested by radius alone.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace SpaceshipDuel
{
    public static class CollisionDetection
    {
        /// <summary>
        /// Each bullet is checked against player 1, then player 2, then asteroids, mines, turrets
        /// and alien types 1 to 4. The first match ends that bullet's checks, so one bullet damages
        /// at most one object per call. Bullets use radius 4 and player ships radius 32.
        /// </summary>
        public static void Bullets(PlayerShip ship1, PlayerShip ship2, List<Bullet> bullets, List<Asteroid> asteroids, List<Mine> mines,
           List<Turret> turrets, List<AlienShip1> alienShips1, List<AlienShip2> alienShips2, List<AlienShip3> alienShips3, List<AlienShip4> alienShips4, int worldSize)
        {
            // Indexes the list directly; this method only flags bullets and never removes them, so
            // the count stays fixed during the loop.
            for (int i = 0; i < bullets.Count; i++)
            {
                // Only a living ship can be hit. A dead ship is passed over, and the bullet goes
                // on to ship 2 and then the other targets. Player ships get only the radius test
                // here, with no pixel test.
                if (ship1.CurrentShipState == ShipState.Alive && CollisionHelper.Collision(bullets[i].Center, 4, ship1.Center, 32, worldSize))
                {
                    // The bullet is only flagged and stays in the list for the rest of this call.
                    bullets[i].DestroyMe = true;
                    ship1.Hit(bullets[i].Damage);
                    // A bullet striking either player plays the same hit sound.
                    SoundProviderOgg.SfxPlayershipHit.Play();
                }

                else
                    if (ship2.CurrentShipState == ShipState.Alive && CollisionHelper.Collision(bullets[i].Center, 4, ship2.Center, 32, worldSize))
                {
                    bullets[i].DestroyMe = true;
                    ship2.Hit(bullets[i].Damage);
                    SoundProviderOgg.SfxPlayershipHit.Play();
                }
                else
                {
                    // Set by each target loop that finds a match. The !hit guard in the conditions
                    // of the later loops keeps them from running at all once the bullet has struck
                    // something.
                    bool hit = false;

                    for (int j = 0; j < asteroids.Count; j++)
                    {
                        // The asteroid supplies its own radius, and GetAsteroidColorArray picks
                        // the color array that matches its size for the pixel test.
                        if (CollisionHelper.Collision(bullets[i].Center, 4, asteroids[j].Center, asteroids[j].Radius, worldSize)
                            && CollisionHelper.PixelCollision(TextureProvider.ColBullet, bullets[i].Center, bullets[i].RotationAngle,
                            GetAsteroidColorArray(asteroids[j].Size), asteroids[j].Center, asteroids[j].RotationAngle))
                        {
                            asteroids[j].Hit(bullets[i].Damage);
                            bullets[i].DestroyMe = true;
                            SoundProviderOgg.SfxObjectHit.Play();
                            hit = true;
                            break;
                        }
                    }
                    // Because !hit sits in the loop condition, a bullet that struck an asteroid
                    // skips mines and every list after them.
                    for (int j = 0; !hit && j < mines.Count; j++)
                    {
                        if (CollisionHelper.Collision(bullets[i].Center, 4, mines[j].Center, mines[j].Radius, worldSize) &&
                            CollisionHelper.PixelCollision(TextureProvider.ColBullet, bullets[i].Center, bullets[i].RotationAngle,
                            TextureProvider.ColMine, mines[j].Center, mines[j].RotationAngle))
                        {
                            mines[j].Hit(bullets[i].Damage);
                            bullets[i].DestroyMe = true;
                            SoundProviderOgg.SfxObjectHit.Play();
                            hit = true;
                            break;
                        }
                    }
                    for (int j = 0; !hit && j < turrets.Count; j++)
                    {
                        // Turrets take the radius test alone, with no pixel test.
                        if (CollisionHelper.Collision(bullets[i].Center, 4, turrets[j].Center, turrets[j].Radius, worldSize))
                        {
                            turrets[j].Hit(bullets[i].Damage);
                            bullets[i].DestroyMe = true;
                            SoundProviderOgg.SfxObjectHit.Play();
                            hit = true;
                            break;
                        }
                    }
                    for (int j = 0; !hit && j < alienShips1.Count; j++)
                    {
                        // Each alien type is tested with its own Radius and its own color array
                        // from TextureProvider.
                        if (CollisionHelper.Collision(bullets[i].Center, 4, alienShips1[j].Center, alienShips1[j].Radius, worldSize) &&
                            CollisionHelper.PixelCollision(TextureProvider.ColBullet, bullets[i].Center, bullets[i].RotationAngle,
                            TextureProvider.ColAlien1, alienShips1[j].Center, alienShips1[j].RotationAngle))
                        {
                            alienShips1[j].Hit(bullets[i].Damage);
                            bullets[i].DestroyMe = true;
                            SoundProviderOgg.SfxObjectHit.Play();
                            hit = true;
                            break;
                        }
                    }
                    for (int j = 0; !hit && j < alienShips2.Count; j++)
                    {
                        if (CollisionHelper.Collision(bullets[i].Center, 4, alienShips2[j].Center, alienShips2[j].Radius, worldSize) &&
                            CollisionHelper.PixelCollision(TextureProvider.ColBullet, bullets[i].Center, bullets[i].RotationAngle,
                            TextureProvider.ColAlien2, alienShips2[j].Center, alienShips2[j].RotationAngle))
                        {
                            alienShips2[j].Hit(bullets[i].Damage);
                            bullets[i].DestroyMe = true;
                            SoundProviderOgg.SfxObjectHit.Play();
                            hit = true;
                            break;
                        }
                    }
                    for (int j = 0; !hit && j < alienShips3.Count; j++)
                    {
                        if (CollisionHelper.Collision(bullets[i].Center, 4, alienShips3[j].Center, alienShips3[j].Radius, worldSize) &&
                            CollisionHelper.PixelCollision(TextureProvider.ColBullet, bullets[i].Center, bullets[i].RotationAngle,
                            TextureProvider.ColAlien3, alienShips3[j].Center, alienShips3[j].RotationAngle))
                        {
                            alienShips3[j].Hit(bullets[i].Damage);
                            bullets[i].DestroyMe = true;
                            SoundProviderOgg.SfxObjectHit.Play();
                            hit = true;
                            break;
                        }
                    }
                    // This is the last target list, so break alone ends the checks and hit is not
                    // set.
                    for (int j = 0; !hit && j < alienShips4.Count; j++)
                    {
                        if (CollisionHelper.Collision(bullets[i].Center, 4, alienShips4[j].Center, alienShips4[j].Radius, worldSize) &&
                            CollisionHelper.PixelCollision(TextureProvider.ColBullet, bullets[i].Center, bullets[i].RotationAngle,
                            TextureProvider.ColAlien4, alienShips4[j].Center, alienShips4[j].RotationAngle))
                        {
                            alienShips4[j].Hit(bullets[i].Damage);
                            bullets[i].DestroyMe = true;
                            SoundProviderOgg.SfxObjectHit.Play();
                            break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Damage on contact differs by kind. Asteroids cost the ship 10, 50 or 100 by size. Mines,
        /// turrets and alien type 4 cost it 100, and alien types 1 to 3 cost it 60. shipColor is
        /// the color array of the ship passed in and is used for the ship side of every pixel test.
        /// </summary>
        public static void PlayerShip(PlayerShip ship, Color[,] shipColor, List<Upgrade> upgrades, List<Asteroid> asteroids,
            List<Mine> mines, List<Turret> turrets, List<AlienShip1> alienShips1, List<AlienShip2> alienShips2, List<AlienShip3> alienShips3, List<AlienShip4> alienShips4, int worldSize)
        {
            // Everything below, including the position updates for alien types 2 to 4, is skipped
            // for a ship that is not Alive.
            if (ship.CurrentShipState == ShipState.Alive)
            {
                for (int i = 0; i < upgrades.Count; i++)
                {

                    // Upgrades use radius 16 and rotation 0 in the pixel test.
                    if (CollisionHelper.Collision(upgrades[i].Center, 16, ship.Center, 32, worldSize) &&
                        CollisionHelper.PixelCollision(shipColor, ship.Center, ship.RotationAngle, TextureProvider.ColUpgrades, upgrades[i].Center, 0))
                    {

                        // The loop does not stop at the first match, so every overlapping upgrade
                        // is applied in the same call.
                        ship.Upgrade(upgrades[i].Type);
                        upgrades[i].DestroyMe = true;
                        SoundProviderOgg.SfxUpgradeCollected.Play();
                    }
                }
                for (int i = 0; i < asteroids.Count; i++)
                {

                    // The asteroid's own Radius is measured against the ship's 32.
                    if (CollisionHelper.Collision(asteroids[i].Center, asteroids[i].Radius, ship.Center, 32, worldSize) &&
                        CollisionHelper.PixelCollision(shipColor, ship.Center, ship.RotationAngle, GetAsteroidColorArray(asteroids[i].Size), asteroids[i].Center, asteroids[i].RotationAngle))
                    {
                        // Ship damage scales with asteroid size: small 10, medium 50, big 100.
                        switch (asteroids[i].Size)
                        {
                            case AsteroidSize.small:
                                ship.Hit(10);
                                break;
                            case AsteroidSize.medium:
                                ship.Hit(50);
                                break;
                            case AsteroidSize.big:
                                ship.Hit(100);
                                break;
                        }
                        // The asteroid takes 100 on contact, whatever its size.
                        asteroids[i].Hit(100);
                    }

                }
                for (int i = 0; i < mines.Count; i++)
                {
                    // A ship within the 300-radius range sets StartDetonation. The flag check
                    // keeps the assignment from repeating while the ship stays nearby.
                    if (CollisionHelper.Collision(mines[i].Center, 300, ship.Center, 32, worldSize) && !mines[i].StartDetonation)
                    {
                        mines[i].StartDetonation = true;
                    }
                    // Actual contact uses radius 16: the ship takes 100 and the mine is flagged
                    // with DestroyMe.
                    if (CollisionHelper.Collision(mines[i].Center, 16, ship.Center, 32, worldSize) &&

                        CollisionHelper.PixelCollision(shipColor, ship.Center, ship.RotationAngle, TextureProvider.ColMine, mines[i].Center, 0))
                    {


                        ship.Hit(100);
                        mines[i].DestroyMe = true;
                    }
                }
                for (int i = 0; i < turrets.Count; i++)
                {
                    // Radius test only.
                    if (CollisionHelper.Collision(turrets[i].Center, turrets[i].Radius, ship.Center, 32, worldSize))
                    {
                        ship.Hit(100);
                        // Ramming costs the ship 100, and the turret is flagged rather than
                        // damaged.
                        turrets[i].DestroyMe = true;
                    }
                }
                for (int i = 0; i < alienShips1.Count; i++)
                {
                    // Contact with alien type 1 uses radius 16 against the ship's 32.
                    if (CollisionHelper.Collision(alienShips1[i].Center, 16, ship.Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, ship.Center, ship.RotationAngle, TextureProvider.ColAlien1, alienShips1[i].Center, alienShips1[i].RotationAngle))
                    {
                        ship.Hit(60);
                        // The alien takes 300 for each call in which the two overlap.
                        alienShips1[i].Hit(300);

                    }
                }
                for (int i = 0; i < alienShips2.Count; i++)
                {
                    // Alien types 2 to 4 receive the ship's center on every call, before the
                    // contact test. PlayerNumber 1 writes Player1 and any other number writes
                    // Player2. Because all of this sits inside the Alive check, the last stored
                    // position stays in place while the ship is not alive.
                    if (ship.PlayerNumber == 1)
                    {
                        alienShips2[i].Player1 = ship.Center;
                    }
                    else
                    {
                        alienShips2[i].Player2 = ship.Center;
                    }


                    // Same damage as type 1: the ship takes 60 and the alien takes 300.
                    if (CollisionHelper.Collision(alienShips2[i].Center, 16, ship.Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, ship.Center, ship.RotationAngle, TextureProvider.ColAlien2, alienShips2[i].Center, alienShips2[i].RotationAngle))
                    {
                        ship.Hit(60);
                        alienShips2[i].Hit(300);

                    }
                }
                for (int i = 0; i < alienShips3.Count; i++)
                {
                    if (ship.PlayerNumber == 1)
                    {
                        alienShips3[i].Player1 = ship.Center;

                    }
                    else
                    {
                        alienShips3[i].Player2 = ship.Center;



                    }

                    if (CollisionHelper.Collision(alienShips3[i].Center, 16, ship.Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, ship.Center, ship.RotationAngle, TextureProvider.ColAlien3, alienShips3[i].Center, alienShips3[i].RotationAngle))
                    {
                        ship.Hit(60);
                        alienShips3[i].Hit(300);

                    }
                }
                for (int i = 0; i < alienShips4.Count; i++)
                {
                    if (ship.PlayerNumber == 1)
                    {
                        alienShips4[i].Player1 = ship.Center;

                    }
                    else
                    {
                        alienShips4[i].Player2 = ship.Center;

                    }
                    // Contact with type 4 costs the ship 100 instead of 60.
                    if (CollisionHelper.Collision(alienShips4[i].Center, 16, ship.Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, ship.Center, ship.RotationAngle, TextureProvider.ColAlien4, alienShips4[i].Center, alienShips4[i].RotationAngle))
                    {
                        ship.Hit(100);
                        alienShips4[i].Hit(300);

                    }
                }

            }
        }

        /// <summary>
        /// For each type-1 alien, finds the nearest center among asteroids, mines, turrets, other
        /// type-1 aliens and alien types 2 to 4, applying contact damage in the same pass. Example:
        /// an asteroid at distance 800 and a mine at 300 leave the mine's center stored as
        /// NearestObstacle.
        /// </summary>
        public static void AlienShips1(List<Asteroid> asteroids, List<Mine> mines, List<Turret> turrets, List<AlienShip1> alienShips1,
            List<AlienShip2> alienShips2, List<AlienShip3> alienShips3, List<AlienShip4> alienShips4, int worldSize)
        {
            // The type-1 color array is used for the ship side of every pixel test in this method.
            Color[,] shipColor = TextureProvider.ColAlien1;
            for (int j = 0; j < alienShips1.Count; j++)
            {
                // Reset for each alien so every ship's search starts afresh. If nothing lies
                // closer than 10000, NearestObstacle keeps the value it held before.
                float currentMinDistance = 10000;
                float newDistance;

                for (int i = 0; i < asteroids.Count; i++)
                {

                    newDistance = CollisionHelper.GetDistance(alienShips1[j].Center, asteroids[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips1[j].NearestObstacle = asteroids[i].Center;
                    }

                    // The asteroid's Radius is measured against the alien's 32. The alien takes
                    // 10, 50 or 100 by asteroid size, just as player ships do.
                    if (CollisionHelper.Collision(asteroids[i].Center, asteroids[i].Radius, alienShips1[j].Center, 32, worldSize) &&
                        CollisionHelper.PixelCollision(shipColor, alienShips1[j].Center, alienShips1[j].RotationAngle, GetAsteroidColorArray(asteroids[i].Size), asteroids[i].Center, asteroids[i].RotationAngle))
                    {
                        switch (asteroids[i].Size)
                        {
                            case AsteroidSize.small:
                                alienShips1[j].Hit(10);
                                break;
                            case AsteroidSize.medium:
                                alienShips1[j].Hit(50);
                                break;
                            case AsteroidSize.big:
                                alienShips1[j].Hit(100);
                                break;
                        }
                        // Contact is tested again on every call, so overlapping objects trade
                        // damage on each call while they overlap.
                        asteroids[i].Hit(100);
                    }

                }
                for (int i = 0; i < mines.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips1[j].Center, mines[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips1[j].NearestObstacle = mines[i].Center;
                    }
                    // Mine contact costs the alien 100 and flags the mine. This method never sets
                    // StartDetonation, so aliens do not set off the proximity trigger.
                    if (CollisionHelper.Collision(mines[i].Center, 16, alienShips1[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips1[j].Center, alienShips1[j].RotationAngle, TextureProvider.ColMine, mines[i].Center, 0))
                    {
                        alienShips1[j].Hit(100);
                        mines[i].DestroyMe = true;
                    }
                }
                for (int i = 0; i < turrets.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips1[j].Center, turrets[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips1[j].NearestObstacle = turrets[i].Center;
                    }

                    // Radius-only test: the alien takes 100 and the turret is flagged.
                    if (CollisionHelper.Collision(turrets[i].Center, turrets[i].Radius, alienShips1[j].Center, 32, worldSize))
                    {
                        alienShips1[j].Hit(100);
                        turrets[i].DestroyMe = true;
                    }
                }
                for (int i = 0; i < alienShips1.Count; i++)
                {
                    // Skips the alien itself, which would always sit at distance zero and overlap
                    // itself.
                    if (i != j)
                    {
                        newDistance = CollisionHelper.GetDistance(alienShips1[j].Center, alienShips1[i].Center, worldSize);
                        if (newDistance < currentMinDistance)
                        {
                            currentMinDistance = newDistance;
                            alienShips1[j].NearestObstacle = alienShips1[i].Center;
                        }

                        // A same-type pair is visited as (j, i) and again as (i, j), and each
                        // visit calls Hit(100) on both ships. Two overlapping type-1 aliens can
                        // therefore each take 100 twice in one call.
                        if (CollisionHelper.Collision(alienShips1[i].Center, 32, alienShips1[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips1[j].Center, alienShips1[j].RotationAngle, TextureProvider.ColAlien1, alienShips1[i].Center, alienShips1[i].RotationAngle))
                        {
                            alienShips1[j].Hit(100);
                            alienShips1[i].Hit(100);
                        }
                    }
                }
                // Pairs of different types are tested only in the method for the lower-numbered
                // type. Here type 1 is tested against types 2, 3 and 4, and both sides take 100.
                for (int i = 0; i < alienShips2.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips1[j].Center, alienShips2[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips1[j].NearestObstacle = alienShips2[i].Center;
                    }

                    if (CollisionHelper.Collision(alienShips2[i].Center, 32, alienShips1[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips1[j].Center, alienShips1[j].RotationAngle, TextureProvider.ColAlien2, alienShips2[i].Center, alienShips2[i].RotationAngle))
                    {
                        alienShips1[j].Hit(100);
                        alienShips2[i].Hit(100);

                    }
                }
                for (int i = 0; i < alienShips3.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips1[j].Center, alienShips3[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips1[j].NearestObstacle = alienShips3[i].Center;
                    }

                    if (CollisionHelper.Collision(alienShips3[i].Center, 32, alienShips1[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips1[j].Center, alienShips1[j].RotationAngle, TextureProvider.ColAlien3, alienShips3[i].Center, alienShips3[i].RotationAngle))
                    {
                        alienShips1[j].Hit(100);
                        alienShips3[i].Hit(100);

                    }
                }
                for (int i = 0; i < alienShips4.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips1[j].Center, alienShips4[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips1[j].NearestObstacle = alienShips4[i].Center;
                    }

                    if (CollisionHelper.Collision(alienShips4[i].Center, 32, alienShips1[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips1[j].Center, alienShips1[j].RotationAngle, TextureProvider.ColAlien4, alienShips4[i].Center, alienShips4[i].RotationAngle))
                    {
                        alienShips1[j].Hit(100);
                        alienShips4[i].Hit(100);

                    }
                }

            }
        }
        /// <summary>
        /// Works like AlienShips1 for type-2 aliens, using the type-2 color array. The
        /// nearest-obstacle search and contact tests cover asteroids, mines, turrets and alien
        /// types 2 to 4. Type-1 aliens are not visited, so a type-2 ship never stores one as
        /// NearestObstacle.
        /// </summary>
        public static void AlienShips2(List<Asteroid> asteroids, List<Mine> mines, List<Turret> turrets, List<AlienShip1> alienShips1,
            List<AlienShip2> alienShips2, List<AlienShip3> alienShips3, List<AlienShip4> alienShips4, int worldSize)
        {
            Color[,] shipColor = TextureProvider.ColAlien2;
            for (int j = 0; j < alienShips2.Count; j++)
            {
                float currentMinDistance = 10000;
                float newDistance;


                for (int i = 0; i < asteroids.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips2[j].Center, asteroids[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips2[j].NearestObstacle = asteroids[i].Center;
                    }
                    if (CollisionHelper.Collision(asteroids[i].Center, asteroids[i].Radius, alienShips2[j].Center, 32, worldSize) &&
                        CollisionHelper.PixelCollision(shipColor, alienShips2[j].Center, alienShips2[j].RotationAngle, GetAsteroidColorArray(asteroids[i].Size), asteroids[i].Center, asteroids[i].RotationAngle))
                    {
                        switch (asteroids[i].Size)
                        {
                            case AsteroidSize.small:
                                alienShips2[j].Hit(10);
                                break;
                            case AsteroidSize.medium:
                                alienShips2[j].Hit(50);
                                break;
                            case AsteroidSize.big:
                                alienShips2[j].Hit(100);
                                break;
                        }
                        asteroids[i].Hit(100);
                    }

                }
                for (int i = 0; i < mines.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips2[j].Center, mines[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips2[j].NearestObstacle = mines[i].Center;
                    }
                    if (CollisionHelper.Collision(mines[i].Center, 16, alienShips2[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips2[j].Center, alienShips2[j].RotationAngle, TextureProvider.ColMine, mines[i].Center, 0))
                    {
                        alienShips2[j].Hit(100);
                        mines[i].DestroyMe = true;
                    }
                }
                for (int i = 0; i < turrets.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips2[j].Center, turrets[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips2[j].NearestObstacle = turrets[i].Center;
                    }

                    if (CollisionHelper.Collision(turrets[i].Center, turrets[i].Radius, alienShips2[j].Center, 32, worldSize))
                    {
                        alienShips2[j].Hit(100);
                        turrets[i].DestroyMe = true;
                    }
                }
                // Same-type pairs are visited in both orders, as in AlienShips1.
                for (int i = 0; i < alienShips2.Count; i++)
                {
                    if (i != j)
                    {
                        newDistance = CollisionHelper.GetDistance(alienShips2[j].Center, alienShips2[i].Center, worldSize);
                        if (newDistance < currentMinDistance)
                        {
                            currentMinDistance = newDistance;
                            alienShips2[j].NearestObstacle = alienShips2[i].Center;
                        }

                        if (CollisionHelper.Collision(alienShips2[i].Center, 32, alienShips2[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips2[j].Center, alienShips2[j].RotationAngle, TextureProvider.ColAlien2, alienShips2[i].Center, alienShips2[i].RotationAngle))
                        {
                            alienShips2[j].Hit(100);
                            alienShips2[i].Hit(100);

                        }
                    }
                }
                // Pairs with types 3 and 4 are tested here; type 1 against type 2 is covered only
                // by AlienShips1.
                for (int i = 0; i < alienShips3.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips2[j].Center, alienShips3[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips2[j].NearestObstacle = alienShips3[i].Center;
                    }

                    if (CollisionHelper.Collision(alienShips3[i].Center, 32, alienShips2[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips2[j].Center, alienShips2[j].RotationAngle, TextureProvider.ColAlien3, alienShips3[i].Center, alienShips3[i].RotationAngle))
                    {
                        // Both sides of a type-2 and type-3 contact take 100.
                        alienShips2[j].Hit(100);
                        alienShips3[i].Hit(100);

                    }
                }
                for (int i = 0; i < alienShips4.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips2[j].Center, alienShips4[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips2[j].NearestObstacle = alienShips4[i].Center;
                    }

                    if (CollisionHelper.Collision(alienShips4[i].Center, 32, alienShips2[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips2[j].Center, alienShips2[j].RotationAngle, TextureProvider.ColAlien4, alienShips4[i].Center, alienShips4[i].RotationAngle))
                    {
                        alienShips2[j].Hit(100);
                        alienShips4[i].Hit(100);
                    }
                }
            }
        }

        /// <summary>
        /// The type-3 version of the same procedure. The search covers asteroids, mines, turrets
        /// and alien types 3 and 4, so types 1 and 2 never become a type-3 ship's NearestObstacle.
        /// </summary>
        public static void AlienShips3(List<Asteroid> asteroids, List<Mine> mines, List<Turret> turrets, List<AlienShip1> alienShips1,
            List<AlienShip2> alienShips2, List<AlienShip3> alienShips3, List<AlienShip4> alienShips4, int worldSize)
        {
            Color[,] shipColor = TextureProvider.ColAlien3;
            for (int j = 0; j < alienShips3.Count; j++)
            {
                float currentMinDistance = 10000;
                float newDistance;

                for (int i = 0; i < asteroids.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips3[j].Center, asteroids[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips3[j].NearestObstacle = asteroids[i].Center;
                    }
                    if (CollisionHelper.Collision(asteroids[i].Center, asteroids[i].Radius, alienShips3[j].Center, 32, worldSize) &&
                        CollisionHelper.PixelCollision(shipColor, alienShips3[j].Center, alienShips3[j].RotationAngle, GetAsteroidColorArray(asteroids[i].Size), asteroids[i].Center, asteroids[i].RotationAngle))
                    {
                        switch (asteroids[i].Size)
                        {
                            case AsteroidSize.small:
                                alienShips3[j].Hit(10);
                                break;
                            case AsteroidSize.medium:
                                alienShips3[j].Hit(50);
                                break;
                            case AsteroidSize.big:
                                alienShips3[j].Hit(100);
                                break;
                        }
                        asteroids[i].Hit(100);
                    }

                }
                for (int i = 0; i < mines.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips3[j].Center, mines[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips3[j].NearestObstacle = mines[i].Center;
                    }
                    if (CollisionHelper.Collision(mines[i].Center, 16, alienShips3[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips3[j].Center, alienShips3[j].RotationAngle, TextureProvider.ColMine, mines[i].Center, 0))
                    {
                        alienShips3[j].Hit(100);
                        mines[i].DestroyMe = true;
                    }
                }
                for (int i = 0; i < turrets.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips3[j].Center, turrets[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips3[j].NearestObstacle = turrets[i].Center;
                    }

                    if (CollisionHelper.Collision(turrets[i].Center, turrets[i].Radius, alienShips3[j].Center, 32, worldSize))
                    {
                        alienShips3[j].Hit(100);
                        turrets[i].DestroyMe = true;
                    }
                }
                for (int i = 0; i < alienShips3.Count; i++)
                {
                    if (i != j)
                    {
                        newDistance = CollisionHelper.GetDistance(alienShips3[j].Center, alienShips3[i].Center, worldSize);
                        if (newDistance < currentMinDistance)
                        {
                            currentMinDistance = newDistance;
                            alienShips3[j].NearestObstacle = alienShips3[i].Center;
                        }

                        if (CollisionHelper.Collision(alienShips3[i].Center, 32, alienShips3[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips3[j].Center, alienShips3[j].RotationAngle, TextureProvider.ColAlien3, alienShips3[i].Center, alienShips3[i].RotationAngle))
                        {
                            alienShips3[j].Hit(100);
                            alienShips3[i].Hit(100);

                        }
                    }
                }
                // Type 3 against type 4 is the only test between different types in this method.
                for (int i = 0; i < alienShips4.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips3[j].Center, alienShips4[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips3[j].NearestObstacle = alienShips4[i].Center;
                    }

                    if (CollisionHelper.Collision(alienShips4[i].Center, 32, alienShips3[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips3[j].Center, alienShips3[j].RotationAngle, TextureProvider.ColAlien4, alienShips4[i].Center, alienShips4[i].RotationAngle))
                    {
                        alienShips3[j].Hit(100);
                        alienShips4[i].Hit(100);

                    }
                }

            }
        }
        /// <summary>
        /// The type-4 version. The search covers asteroids, mines, turrets and other type-4 aliens
        /// only, so no alien of a lower-numbered type ever becomes its NearestObstacle, and this
        /// method runs no test between different types.
        /// </summary>
        public static void AlienShips4(List<Asteroid> asteroids, List<Mine> mines, List<Turret> turrets, List<AlienShip1> alienShips1,
            List<AlienShip2> alienShips2, List<AlienShip3> alienShips3, List<AlienShip4> alienShips4, int worldSize)
        {
            Color[,] shipColor = TextureProvider.ColAlien4;
            for (int j = 0; j < alienShips4.Count; j++)
            {
                float currentMinDistance = 10000;
                float newDistance;


                for (int i = 0; i < asteroids.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips4[j].Center, asteroids[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips4[j].NearestObstacle = asteroids[i].Center;
                    }
                    if (CollisionHelper.Collision(asteroids[i].Center, asteroids[i].Radius, alienShips4[j].Center, 32, worldSize) &&
                        CollisionHelper.PixelCollision(shipColor, alienShips4[j].Center, alienShips4[j].RotationAngle, GetAsteroidColorArray(asteroids[i].Size), asteroids[i].Center, asteroids[i].RotationAngle))
                    {
                        switch (asteroids[i].Size)
                        {
                            case AsteroidSize.small:
                                alienShips4[j].Hit(10);
                                break;
                            case AsteroidSize.medium:
                                alienShips4[j].Hit(50);
                                break;
                            case AsteroidSize.big:
                                alienShips4[j].Hit(100);
                                break;
                        }
                        asteroids[i].Hit(100);
                    }

                }
                for (int i = 0; i < mines.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips4[j].Center, mines[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips4[j].NearestObstacle = mines[i].Center;
                    }
                    if (CollisionHelper.Collision(mines[i].Center, 16, alienShips4[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips4[j].Center, alienShips4[j].RotationAngle, TextureProvider.ColMine, mines[i].Center, 0))
                    {
                        alienShips4[j].Hit(100);
                        mines[i].DestroyMe = true;
                    }
                }
                for (int i = 0; i < turrets.Count; i++)
                {
                    newDistance = CollisionHelper.GetDistance(alienShips4[j].Center, turrets[i].Center, worldSize);
                    if (newDistance < currentMinDistance)
                    {
                        currentMinDistance = newDistance;
                        alienShips4[j].NearestObstacle = turrets[i].Center;
                    }

                    if (CollisionHelper.Collision(turrets[i].Center, turrets[i].Radius, alienShips4[j].Center, 32, worldSize))
                    {
                        alienShips4[j].Hit(100);
                        turrets[i].DestroyMe = true;
                    }
                }
                // Same-type pairs only, visited in both orders.
                for (int i = 0; i < alienShips4.Count; i++)
                {
                    if (i != j)
                    {
                        newDistance = CollisionHelper.GetDistance(alienShips4[j].Center, alienShips4[i].Center, worldSize);
                        if (newDistance < currentMinDistance)
                        {
                            currentMinDistance = newDistance;
                            alienShips4[j].NearestObstacle = alienShips4[i].Center;
                        }
                        if (CollisionHelper.Collision(alienShips4[i].Center, 32, alienShips4[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(shipColor, alienShips4[j].Center, alienShips4[j].RotationAngle, TextureProvider.ColAlien4, alienShips4[i].Center, alienShips4[i].RotationAngle))
                        {
                            alienShips4[j].Hit(100);
                            alienShips4[i].Hit(100);

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Two living ships whose circles of radius 30 overlap each take 1 damage and bounce apart.
        /// This repeats on every call while they overlap.
        /// </summary>
        public static void PlayerShips(PlayerShip ship1, PlayerShip ship2, int worldSize)
        {
            if (ship1.CurrentShipState == ShipState.Alive && ship2.CurrentShipState == ShipState.Alive && CollisionHelper.Collision(ship1.Center, 30, ship2.Center, 30, worldSize))
            {

                // Damage is applied before the velocities change.
                ship1.Hit(1);
                ship2.Hit(1);

                Vector2 velocity1 = new Vector2();
                Vector2 velocity2 = new Vector2();
                // Both new velocities are computed from the old pair and written into the locals
                // through ref. Neither ship's velocity is replaced until both results exist.
                CollisionHelper.ElasticCollision(ship1.Center, ship2.Center, ship1.Velocity, ship2.Velocity, worldSize, ref velocity1, ref velocity2);
                ship1.Velocity = velocity1;
                ship2.Velocity = velocity2;
            }
        }
        /// <summary>
        /// Drives each turret's open and close states from whether a player ship is within 380 of
        /// it.
        /// </summary>
        public static void ProximityDetectionTurrets(PlayerShip ship1, PlayerShip ship2, List<Turret> turrets, int worldSize)
        {
            int proximityDistance = 380;
            bool found = false;
            // The (0, 0) start value never reaches SetTarget, because target is only read after
            // ProximityDetectionTurret has returned true and set it.
            Vector2 target = new Vector2(0, 0);
            for (int i = 0; i < turrets.Count; i++)
            {
                // Turrets that are opening or closing are skipped entirely, so a change in
                // progress is never redirected.
                if (turrets[i].State != TurretState.closing && turrets[i].State != TurretState.opening)
                {
                    // found is reassigned for every turret, so a match on one turret does not
                    // carry over to the next.
                    found = ProximityDetectionTurret(ship1, ship2, turrets[i].Center, proximityDistance, ref target, worldSize);
                    if (found)
                    {
                        // A closed turret with a ship in range starts opening, and an open one
                        // aims at that ship. A turret that is still opening does not aim until its
                        // state becomes open. A closed turret with no ship nearby stays closed.
                        if (turrets[i].State == TurretState.closed)
                        {
                            turrets[i].State = TurretState.opening;
                        }
                        else if (turrets[i].State == TurretState.open)
                        {
                            turrets[i].SetTarget(target);
                        }
                    }
                    else if (turrets[i].State == TurretState.open && found == false)
                    {
                        // An open turret with no ship in range starts closing.
                        turrets[i].State = TurretState.closing;
                    }
                }
            }
        }
        /// <summary>
        /// Tests each rocket against the other rockets, asteroids, mines, turrets, every alien type
        /// and both player ships. Only rockets are flagged here, and nothing they touch takes
        /// damage in this method.
        /// </summary>
        public static void Atomrockets(List<AtomRocket> atomRockets, List<Asteroid> asteroids, List<Mine> mines, List<Turret> turrets, List<AlienShip1> alienShips1,
            List<AlienShip2> alienShips2, List<AlienShip3> alienShips3, List<AlienShip4> alienShips4, PlayerShip ship1, PlayerShip ship2, int worldSize)
        {
            // Rockets use radius 23 and rotation 0 in every test below.
            Color[,] rocketColor = TextureProvider.ColAtomRocket;
            for (int i = 0; i < atomRockets.Count; i++)
            {
                // Each rocket pair is seen in both orders, and either order flags both rockets.
                for (int j = 0; j < atomRockets.Count; j++)
                {
                    if (i != j && CollisionHelper.Collision(atomRockets[i].Center, 23, atomRockets[j].Center, 23, worldSize) && CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, rocketColor, atomRockets[j].Center, 0))
                    {
                        atomRockets[j].DestroyMe = true;
                        atomRockets[i].DestroyMe = true;
                    }
                }
                for (int j = 0; j < asteroids.Count; j++)
                {
                    if (CollisionHelper.Collision(atomRockets[i].Center, 23, asteroids[j].Center, asteroids[j].Radius, worldSize) &&
                        CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, GetAsteroidColorArray(asteroids[j].Size), asteroids[j].Center, asteroids[j].RotationAngle))
                    {
                        // Only the rocket is flagged; the asteroid is left untouched.
                        atomRockets[i].DestroyMe = true;
                    }
                }
                for (int j = 0; j < mines.Count; j++)
                {
                    // Mines use a fixed radius of 16 here rather than their Radius property.
                    if (CollisionHelper.Collision(atomRockets[i].Center, 23, mines[j].Center, 16, worldSize) &&
                        CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, TextureProvider.ColMine, mines[j].Center, mines[j].RotationAngle))
                    {
                        atomRockets[i].DestroyMe = true;
                    }
                }
                for (int j = 0; j < turrets.Count; j++)
                {
                    // Radius test only, as for turrets elsewhere.
                    if (CollisionHelper.Collision(atomRockets[i].Center, 23, turrets[j].Center, turrets[j].Radius, worldSize))
                    {
                        atomRockets[i].DestroyMe = true;
                    }
                }
                // Alien ships use a fixed radius of 32 here rather than their Radius property.
                for (int j = 0; j < alienShips1.Count; j++)
                {
                    if (CollisionHelper.Collision(atomRockets[i].Center, 23, alienShips1[j].Center, 32, worldSize) &&
                        CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, TextureProvider.ColAlien1, alienShips1[j].Center, alienShips1[j].RotationAngle))
                    {
                        atomRockets[i].DestroyMe = true;
                    }
                }
                for (int j = 0; j < alienShips2.Count; j++)
                {
                    if (CollisionHelper.Collision(atomRockets[i].Center, 23, alienShips2[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, TextureProvider.ColAlien2, alienShips2[j].Center, alienShips2[j].RotationAngle))
                    {
                        atomRockets[i].DestroyMe = true;
                    }
                }
                for (int j = 0; j < alienShips3.Count; j++)
                {
                    if (CollisionHelper.Collision(atomRockets[i].Center, 23, alienShips3[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, TextureProvider.ColAlien3, alienShips3[j].Center, alienShips3[j].RotationAngle))
                    {
                        atomRockets[i].DestroyMe = true;
                    }
                }
                for (int j = 0; j < alienShips4.Count; j++)
                {
                    if (CollisionHelper.Collision(atomRockets[i].Center, 23, alienShips4[j].Center, 32, worldSize) && CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, TextureProvider.ColAlien4, alienShips4[j].Center, alienShips4[j].RotationAngle))
                    {
                        atomRockets[i].DestroyMe = true;
                    }
                }
                // Ship 1 is tested with the player-1 color array and ship 2 with the player-2
                // array.
                if (CollisionHelper.Collision(atomRockets[i].Center, 23, ship1.Center, 32, worldSize) && CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, TextureProvider.ColPlayer1, ship1.Center, ship1.RotationAngle))
                {
                    atomRockets[i].DestroyMe = true;
                }
                if (CollisionHelper.Collision(atomRockets[i].Center, 23, ship2.Center, 32, worldSize) && CollisionHelper.PixelCollision(rocketColor, atomRockets[i].Center, 0, TextureProvider.ColPlayer2, ship2.Center, ship2.RotationAngle))
                {
                    atomRockets[i].DestroyMe = true;
                }
            }
        }

        /// <summary>
        /// Applies area damage to every object whose distance from centerExplosion is at most 450
        /// (150 * 3). The damage falls off linearly as 450 minus the distance, truncated by the int
        /// cast. Example: at distance 120.7 the hit is (int)329.3 = 329, at exactly 450 it is 0,
        /// and beyond 450 no Hit call is made.
        /// </summary>
        public static void DistributeDamageOfAtomRocket(Vector2 centerExplosion, List<Asteroid> asteroids, List<Mine> mines, List<Turret> turrets, List<AlienShip1> alienShips1,
            List<AlienShip2> alienShips2, List<AlienShip3> alienShips3, List<AlienShip4> alienShips4, PlayerShip ship1, PlayerShip ship2, int worldSize)
        {
            float distance;

            for (int j = 0; j < asteroids.Count; j++)
            {
                distance = CollisionHelper.GetDistance(centerExplosion, asteroids[j].Center, worldSize);
                // The boundary is inclusive, so an object exactly 450 away still receives Hit(0).
                if (distance <= 150 * 3)
                    asteroids[j].Hit((int)(150 * 3 - distance));
            }
            for (int j = 0; j < mines.Count; j++)
            {
                distance = CollisionHelper.GetDistance(centerExplosion, mines[j].Center, worldSize);
                if (distance <= 150 * 3)
                    mines[j].Hit((int)(150 * 3 - distance));
            }
            for (int j = 0; j < turrets.Count; j++)
            {
                distance = CollisionHelper.GetDistance(centerExplosion, turrets[j].Center, worldSize);
                if (distance <= 150 * 3)
                    turrets[j].Hit((int)(150 * 3 - distance));
            }
            for (int j = 0; j < alienShips1.Count; j++)
            {
                distance = CollisionHelper.GetDistance(centerExplosion, alienShips1[j].Center, worldSize);
                if (distance <= 150 * 3)
                    alienShips1[j].Hit((int)(150 * 3 - distance));
            }
            for (int j = 0; j < alienShips2.Count; j++)
            {
                distance = CollisionHelper.GetDistance(centerExplosion, alienShips2[j].Center, worldSize);
                if (distance <= 150 * 3)
                    alienShips2[j].Hit((int)(150 * 3 - distance));
            }
            for (int j = 0; j < alienShips3.Count; j++)
            {
                distance = CollisionHelper.GetDistance(centerExplosion, alienShips3[j].Center, worldSize);
                if (distance <= 150 * 3)
                    alienShips3[j].Hit((int)(150 * 3 - distance));
            }
            for (int j = 0; j < alienShips4.Count; j++)
            {
                distance = CollisionHelper.GetDistance(centerExplosion, alienShips4[j].Center, worldSize);
                if (distance <= 150 * 3)
                    alienShips4[j].Hit((int)(150 * 3 - distance));
            }
            // The two player ships are handled after the lists, each with its own distance check.
            distance = CollisionHelper.GetDistance(centerExplosion, ship1.Center, worldSize);
            if (distance <= 150 * 3)
                ship1.Hit((int)(150 * 3 - distance));
            distance = CollisionHelper.GetDistance(centerExplosion, ship2.Center, worldSize);
            if (distance <= 150 * 3)
                ship2.Hit((int)(150 * 3 - distance));
        }
        /// <summary>
        /// Returns true and writes to target for the first ship whose 32-radius circle meets the
        /// proximityDistance circle around the turret. Ship 1 is checked first, so when both are in
        /// range ship 1 becomes the target.
        /// </summary>
        private static bool ProximityDetectionTurret(PlayerShip ship1, PlayerShip ship2, Vector2 turretCenter, int proximityDistance, ref Vector2 target, int worldSize)
        {
            // Ship 1 is tried first.
            if (CollisionHelper.Collision(turretCenter, proximityDistance, ship1.Center, 32, worldSize))
            {
                target = ship1.Center;
                return true;
            }
            else
            {
                if (CollisionHelper.Collision(turretCenter, proximityDistance, ship2.Center, 32, worldSize))
                {
                    target = ship2.Center;
                    return true;
                }
            }
            // Reached only when neither ship is in range; target is then left unchanged.
            return false;
        }
        /// <summary>
        /// Maps an asteroid size to its color array for pixel tests.
        /// </summary>
        private static Color[,] GetAsteroidColorArray(AsteroidSize size)
        {
            switch (size)
            {
                case AsteroidSize.big:
                    return TextureProvider.ColAsteroidBig;
                case AsteroidSize.medium:
                    return TextureProvider.ColAsteroidMedium;
                // Small and any unlisted size value both get the small array.
                case AsteroidSize.small:
                default:
                    return TextureProvider.ColAsteroidSmall;
            }
        }
    }
}
