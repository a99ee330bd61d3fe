/*
 * These tests build ships, aliens, an animation, an asteroid and the game-over timer directly and
 * drive their methods one step at a time. Textures are empty TextureData, so nothing is drawn. The
 * static constructor sets the current directory first so that SoundProviderOgg's relative paths
 * resolve. The "game" collection keeps these tests in sequence with the config tests, whose Load
 * decides ConfigDataHelper.Language.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SpaceshipDuel.Tests
{
    /// <summary>
    /// The rules a match rests on, through the classes as Game1 drives them. Ships play sounds,
    /// so SoundProviderOgg is loaded as Game1 loads it (needs ALSOFT_CONF on a machine without
    /// sound).
    /// </summary>
    [Collection("game")]
    public class MatchRulesTests
    {
        /// <summary>
        /// The world wraps at 4096 in both axes, so x 4080 and x 10 are 4096 - 4080 + 10 = 26
        /// apart.
        /// </summary>
        const int WorldSize = 4096;

        static MatchRulesTests()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            SoundProviderOgg.InitializeData();
        }

        static PlayerShip Ship(float x, float y, int lives = 5)
        {
            List<Bullet> bullets = new List<Bullet>();
            List<AtomRocket> atomRockets = new List<AtomRocket>();
            // The bullet and rocket lists are local here, so shots fired by these ships cannot be
            // counted.
            return new PlayerShip(new TextureData(), new TextureData(), new TextureData(), new Vector2(x, y), WorldSize, ref bullets, 1, ref atomRockets, lives);
        }

        [Fact]
        public void ShipsTouchingAcrossTheWorldsEdgeBounceAndTakeDamage()
        {
            PlayerShip ship1 = Ship(4080, 500), ship2 = Ship(10, 500);
            ship1.Velocity = new Vector2(3, 0);

            // Ship1 moves toward ship2 across the edge, and the expected result is that the two
            // velocities are exchanged.
            CollisionDetection.PlayerShips(ship1, ship2, WorldSize);

            Assert.Equal(new Vector2(0, 0), ship1.Velocity);
            Assert.Equal(new Vector2(3, 0), ship2.Velocity);
            // Each ship's shield drops by 1 from 100.
            Assert.Equal(new[] { 99, 99 }, new[] { ship1.ShieldPower, ship2.ShieldPower });

            // the same pair moving apart keeps its velocities
            ship1.Velocity = new Vector2(-3, 0);
            ship2.Velocity = new Vector2(0, 0);
            // They still touch here, so shields drop again, to 98, even though the velocities
            // stay.
            CollisionDetection.PlayerShips(ship1, ship2, WorldSize);
            Assert.Equal(new Vector2(-3, 0), ship1.Velocity);

            // the same gap up and down, and ships too far apart to touch
            ship1.Center = new Vector2(500, 10);
            ship2.Center = new Vector2(500, 4080);
            ship1.Velocity = new Vector2(0, 0);
            ship2.Velocity = new Vector2(0, 3);
            // Vertically y 10 and y 4080 are 26 apart, so the velocities swap again and shields
            // drop to 97.
            CollisionDetection.PlayerShips(ship1, ship2, WorldSize);
            Assert.Equal(new Vector2(0, 3), ship1.Velocity);
            ship2.Center = new Vector2(500, 3000);
            CollisionDetection.PlayerShips(ship1, ship2, WorldSize);
            // At y 10 and y 3000 the ships do not touch, so the shield stays at 97 from the three
            // contacts before.
            Assert.Equal(97, ship1.ShieldPower);
        }

        [Fact]
        public void ADestroyedShipRespawnsUntilItsLivesRunOut()
        {
            PlayerShip ship = Ship(100, 100, 2);
            // 100 - 60 = 40.
            ship.Hit(60);
            Assert.Equal(40, ship.ShieldPower);

            ship.Hit(100);
            ship.ShipExplodes();
            // After the shield reaches 40 - 100 = -60, this hit during Exploding leaves it
            // unchanged.
            ship.Hit(50);
            Assert.Equal(ShipState.Exploding, ship.CurrentShipState);
            Assert.Equal(-60, ship.ShieldPower);

            ship.Respawn(new Vector2(700, 800));
            Assert.Equal(ShipState.Alive, ship.CurrentShipState);
            Assert.Equal(new Vector2(700, 800), ship.Center);
            Assert.Equal(100, ship.ShieldPower);
            // The ship started with 2 lives and this respawn used one.
            Assert.Equal(1, ship.LifeCounter);

            // the last life: Game1 ends the match once a LifeCounter reaches 0
            ship.ShipExplodes();
            ship.Respawn(new Vector2(0, 0));
            // Respawning with one life left ends the ship instead of placing it.
            Assert.Equal(ShipState.GameOver, ship.CurrentShipState);
            Assert.Equal(0, ship.LifeCounter);
        }

        [Fact]
        public void UpgradesRaiseLevelsAndAnExplosionTakesOneBack()
        {
            PlayerShip ship = Ship(100, 100);
            // Weapon level starts at 1, so two upgrades show "3". One speed upgrade shows "2", and
            // a shield refresh adds 50 to reach 150.
            ship.Upgrade(UpgadeTypes.Weapon);
            ship.Upgrade(UpgadeTypes.Weapon);
            ship.Upgrade(UpgadeTypes.Speed);
            ship.Upgrade(UpgadeTypes.ShieldRefresh);
            Assert.Equal("3", ship.WeaponLevelDisplay);
            Assert.Equal("2", ship.SpeedLevelDisplay);
            Assert.Equal(150, ship.ShieldPower);

            ship.ShipExplodes();
            Assert.Equal("2", ship.WeaponLevelDisplay);
            Assert.Equal("1", ship.SpeedLevelDisplay);
            // Speed is already at 1, so this explosion leaves it at 1.
            ship.ShipExplodes();
            Assert.Equal("1", ship.SpeedLevelDisplay);

            // From weapon level 1, twelve upgrades would reach 13, but the display stops at 10.
            // Twelve refreshes of 50 reach the shield maximum.
            for (int i = 0; i < 12; i++)
            {
                ship.Upgrade(UpgadeTypes.Weapon);
                ship.Upgrade(UpgadeTypes.ShieldRefresh);
            }
            Assert.Equal("10", ship.WeaponLevelDisplay);
            Assert.Equal(ship.MaxShieldPower, ship.ShieldPower);
            ship.ShipExplodes();
            Assert.Equal("9", ship.WeaponLevelDisplay);
        }

        [Fact]
        public void AScatterBombsBulletsLeaveNormalFireAtItsLimit()
        {
            List<Bullet> bullets = new List<Bullet>();
            List<AtomRocket> atomRockets = new List<AtomRocket>();
            // Here the lists are kept so the bullets the ship fires can be counted.
            PlayerShip ship = new PlayerShip(new TextureData(), new TextureData(), new TextureData(), new Vector2(100, 100), WorldSize, ref bullets, 1, ref atomRockets);
            // The name is compared in whatever language ConfigDataHelper last loaded, because the
            // display is translated.
            while (ship.SpecialWeaponDisplay != Dictionary.GetTranslation("Streubombe", ConfigDataHelper.Language))
                ship.Upgrade(UpgadeTypes.Special);
            PlayerKeys keys = new PlayerKeys { fireKey = Keys.LeftControl, specialKey = Keys.LeftShift };
            // Each Update is one frame in which 1 s has passed.
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1));

            ship.Update(new KeyboardState(Keys.LeftShift), new GamePadState(), keys, frame);
            // One press of the special key releases 216 bullets at once.
            Assert.Equal(216, bullets.Count);
            // 200 frames of 1 s each with no keys pressed let every bullet leave the list.
            for (int i = 0; i < 200; i++)
                ship.Update(new KeyboardState(), new GamePadState(), keys, frame);
            Assert.Empty(bullets);

            // weapon level 1 keeps at most 10 bullets in flight
            for (int i = 0; i < 30; i++)
                ship.Update(new KeyboardState(Keys.LeftControl), new GamePadState(), keys, frame);
            Assert.Equal(10, bullets.Count);
        }

        [Fact]
        public void AliensSeeWhatLiesStraightAheadAcrossTheZeroHeading()
        {
            // Each ship flies just across the zero heading (negative, or just under a full turn)
            // toward a player or obstacle 400 ahead, and must fire at it.
            List<Bullet> bullets = new List<Bullet>();
            // All four aliens add to the same list, so the expected counts are running totals: 1,
            // +1, +2 and +1.
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1));

            AlienShip1 alien1 = new AlienShip1(new TextureData(), new TextureData(), new Vector2(1000, 1000), WorldSize, ref bullets);
            // Together with alien3 below, this case shows that heading 0 points toward smaller y
            // and -π/2 toward smaller x. The target here lies 400 toward smaller x.
            alien1.RotationAngle = -MathHelper.PiOver2;
            alien1.NearestObstacle = new Vector2(600, 1000);
            alien1.Update(frame);
            Assert.Single(bullets);

            AlienShip2 alien2 = new AlienShip2(new TextureData(), new TextureData(), new Vector2(1000, 1000), WorldSize, ref bullets);
            alien2.RotationAngle = -MathHelper.PiOver2;
            alien2.Player1 = new Vector2(600, 1000);
            alien2.Update(frame);
            Assert.Equal(2, bullets.Count);

            AlienShip3 alien3 = new AlienShip3(new TextureData(), new TextureData(), new Vector2(1000, 1000), WorldSize, ref bullets);
            // 2π - 0.1 lies just under a full turn, with the target 400 toward smaller y.
            alien3.RotationAngle = MathHelper.TwoPi - 0.1f;
            alien3.Player1 = new Vector2(1000, 600);
            alien3.Update(frame);
            Assert.Equal(4, bullets.Count);

            AlienShip4 alien4 = new AlienShip4(new TextureData(), new TextureData(), new Vector2(1000, 1000), WorldSize, ref bullets);
            alien4.RotationAngle = MathHelper.TwoPi - 0.1f;
            alien4.Player2 = new Vector2(1000, 600);
            alien4.Update(frame);
            Assert.Equal(5, bullets.Count);
        }

        [Fact]
        public void AnExplosionHeldOnItsLastFrameEndsItsHold()
        {
            Animation explosion = new Animation(new Texture2D[2], Vector2.Zero, TimeSpan.FromMilliseconds(48), false, false, false, TimeSpan.FromMilliseconds(96));
            // The animation has two frames, so frame 1 is its last.
            explosion.FrameCounter = 1;
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));

            // 1.2 s from the start of a 0.768 s animation: held for 0.432 s on the last frame
            for (int i = 0; i < 20; i++)
                explosion.HoldOn(frame, TimeSpan.FromSeconds(1.2), TimeSpan.FromMilliseconds(768));
            Assert.False(explosion.HasBeenHolded);
            for (int i = 0; i < 20; i++)
                explosion.HoldOn(frame, TimeSpan.FromSeconds(1.2), TimeSpan.FromMilliseconds(768));
            Assert.True(explosion.HasBeenHolded);
        }

        [Fact]
        public void AnAsteroidOutOfIntegrityIsRemovedOnItsNextUpdate()
        {
            // Random(1) fixes the seed so the asteroid is the same on every run.
            Asteroid asteroid = new Asteroid(new TextureData(), new Vector2(100, 100), WorldSize, AsteroidSize.small, new Random(1));
            asteroid.Hit(5);
            // The hit alone does not mark the asteroid; only Update does.
            Assert.False(asteroid.DestroyMe);

            asteroid.Update();
            Assert.True(asteroid.DestroyMe);
        }

        [Fact]
        public void GameOverReturnsToTheTitleAfterFiveSeconds()
        {
            GameOverState.StartGameOver();
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.5));
            // Nine frames of 0.5 s reach 4.5 s, and the tenth reaches 5 s.
            for (int i = 0; i < 9; i++)
                Assert.False(GameOverState.GameOverElapsed(frame, 720));

            Assert.True(GameOverState.GameOverElapsed(frame, 720));
        }
    }
}
