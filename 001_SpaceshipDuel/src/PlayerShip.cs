/*
 * Runs one player's ship: it moves and turns from keyboard or gamepad input, fires bullets and
 * special weapons into lists it shares with the caller, takes shield damage and draws itself with
 * a shield ring. Each frame the caller runs Update. While the ship is Alive, Update applies the
 * previous frame's velocity and rotation, wraps the position, reads input, fires, and ticks the
 * hit flash and shield regeneration; it then always advances and prunes the bullets. Draw follows
 * the same Alive rule. Upgrades step the weapon and speed levels up, ShipExplodes steps them down,
 * and each change reloads the stats from UpgradeHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceshipDuel
{
    /// <summary>
    /// This is a ship which represents a Player
    /// </summary>
    public class PlayerShip : GameObject
    {
        /// <summary>
        /// Texture handed to every Bullet this ship creates, including the scatter bomb pieces.
        /// </summary>
        private TextureData shotTextureData;
        
        // Shield texture
        private Texture2D shieldTexture;
        /// <summary>
        /// Tile sheet for the shield ring; DrawShieldHud cuts one tile out of it using tileWidth
        /// and tileHeight.
        /// </summary>
        private TextureData shieldHudTexture;
        
        /// <summary>
        /// Number of normal shots counted as in flight; each shot method adds its shot count and
        /// UpdateBullets takes one off per removed bullet, never going below zero.
        /// </summary>
        private int bulletCount;
        
        /// <summary>
        /// Cap on bulletCount, loaded from the weapon stats; a volley fires only when all of its
        /// bullets fit under it.
        /// </summary>
        private int maxBulletCount;
        
        /// <summary>
        /// Added to the ship's current speed stat to give the bullet speed, so faster ships also
        /// fire faster bullets.
        /// </summary>
        private int bulletSpeed;
        
        /// <summary>
        /// Range passed to each normal Bullet; it comes from the weapon stats, and the public
        /// setter can override it until the next level change reloads it.
        /// </summary>
        private int maxBulletDistance;
        
        /// <summary>
        /// Current shield; Hit lowers it without a floor, while refresh and regeneration raise it
        /// up to maxShieldPower.
        /// </summary>
        private int shieldPower;
        
        /// <summary>
        /// Ceiling for UpgradeShieldRefresh and UpdateShieldRegeneration; the shield starts at 100
        /// of 300.
        /// </summary>
        private int maxShieldPower;
        
        /// <summary>
        /// Lives left; Respawn spends one per respawn and sets GameOver instead when only one
        /// remains.
        /// </summary>
        private int lifeCounter;
        
        /// <summary>
        /// rotation is the angle added to rotationAngle each frame (0 or plus or minus
        /// rotate_speed); speed and rotate_speed come from the speed stats, nextBulletInterval from
        /// the weapon stats.
        /// </summary>
        private float rotation, speed, rotate_speed, nextBulletInterval;
        
        /// <summary>
        /// True while the shield flash shows after a hit; Update clears it once showShieldTimer
        /// elapses.
        /// </summary>
        private bool isHit;
        
        /// <summary>
        /// Set by the shield regeneration special and cleared by UpdateShieldRegeneration when the
        /// shield reaches maxShieldPower.
        /// </summary>
        private bool shieldRegenerationIsActive;
        
        /// <summary>
        /// Added to center once per Update; it is overwritten while thrusting and shrinks by a
        /// factor of 1.01 per frame while coasting.
        /// </summary>
        private Vector2 velocity;
        
        /// <summary>
        /// Update and Draw act only in Alive; Exploding, Warping and GameOver freeze and hide the
        /// ship while its bullets keep flying.
        /// </summary>
        private ShipState shipState;
        
        private WeaponLevel weaponLevel;
        
        private SpeedLevel speedLevel;
        
        /// <summary>
        /// The one stored special weapon; it is used up when fired and replaced by the next Special
        /// upgrade.
        /// </summary>
        private SpecialWeapon specialWeapon;

        /// <summary>
        /// Ticks in 0.5 second steps while regeneration is active; it is reset when the special is
        /// fired, so the first boost comes one full interval later.
        /// </summary>
        private WaitTimer shieldRegenerationTimer;
        
        /// <summary>
        /// A timer for the shield texture, to show its flash every interval after being hit
        /// </summary>
        private WaitTimer showShieldTimer;
        
        /// <summary>
        /// Gates how often Shoot may fire; UpdateWeaponLevelStats rebuilds it whenever the weapon
        /// level changes.
        /// </summary>
        private WaitTimer nextBulletTimer;
        
        /// <summary>
        /// The angle of the ship
        /// </summary>
        private float rotationAngle;
        /// <summary>
        /// Radians, 0 pointing up the screen; Update keeps it within the open range from -2π to 2π,
        /// but the setter stores any value as given.
        /// </summary>
        public float RotationAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }
        
        // Available bullets right now
        private List<Bullet> bullets;
        
        // Available atom rockets
        private List<AtomRocket> atomRockets;

        /// <summary>
        /// Chooses the laser sound: 1 plays the player-one sound and any other value the player-two
        /// sound.
        /// </summary>
        byte playerNumber;
        public byte PlayerNumber
        {
            get { return playerNumber; }            
        }  
        
        /// <summary>
        /// Used only by UpgradeSpecial to pick a special weapon.
        /// </summary>
        Random rnd;
        
        /// <summary>
        /// The setter writes the value straight through, without the maxShieldPower cap that the
        /// upgrade paths apply.
        /// </summary>
        public int ShieldPower
        {
            get { return shieldPower; }
            set { shieldPower = value; }
        }
        
        /// <summary>
        /// Writing this changes the next position step, but Update overwrites it again as soon as
        /// thrust or reverse is held.
        /// </summary>
        public Vector2 Velocity
        {
            get{return velocity;}
            set{velocity = value;} 
        }
        
        /// <summary>
        /// Callers use this to end a warp or explosion phase; Update and Draw read it each frame.
        /// </summary>
        public ShipState CurrentShipState
        {
            get{return shipState;}
            set{shipState = value;} 
        }
        
        /// <summary>
        /// Clearing this from outside stops the shield flash early; setting it skips the timer
        /// reset that Hit does.
        /// </summary>
        public bool IsHit
        {
            get { return isHit; }
            set { isHit = value; }
        }
        
        public int MaxBulletDistance
        {
            get { return maxBulletDistance; }
            set { maxBulletDistance = value; }
        }
        
        public int MaxShieldPower
        {
            get { return maxShieldPower; }
            set { maxShieldPower = value; }
        }
        
        public int LifeCounter
        {
            get { return lifeCounter; }
            set { lifeCounter = value; }
        }
        
        /// <summary>
        /// The weapon level as displayed to the player
        /// </summary>
        public string WeaponLevelDisplay
        {
            get
            {
                // Shows levels counted from 1: WL0 falls to the default "1" and WL9 gives "10".
                switch (weaponLevel)
                {
                    case WeaponLevel.WL1:
                        return "2";
                    case WeaponLevel.WL2:
                        return "3";
                    case WeaponLevel.WL3:
                        return "4";
                    case WeaponLevel.WL4:
                        return "5";
                    case WeaponLevel.WL5:
                        return "6";
                    case WeaponLevel.WL6:
                        return "7";
                    case WeaponLevel.WL7:
                        return "8";
                    case WeaponLevel.WL8:
                        return "9";
                    case WeaponLevel.WL9:
                        return "10";
                    default:
                        return "1";
                }
            }
        }
        
        /// <summary>
        /// The speed level as displayed to the player
        /// </summary>
        public string SpeedLevelDisplay
        {
            get
            {
                // Same numbering as the weapon display: SL0 shows "1" and SL9 "10".
                switch (speedLevel)
                {
                    case SpeedLevel.SL1:
                        return "2";
                    case SpeedLevel.SL2:
                        return "3";
                    case SpeedLevel.SL3:
                        return "4";
                    case SpeedLevel.SL4:
                        return "5";
                    case SpeedLevel.SL5:
                        return "6";
                    case SpeedLevel.SL6:
                        return "7";
                    case SpeedLevel.SL7:
                        return "8";
                    case SpeedLevel.SL8:
                        return "9";
                    case SpeedLevel.SL9:
                        return "10";
                    default:
                        return "1";
                }
            }
        }
        
        /// <summary>
        /// The translated name of the current special weapon
        /// </summary>
        public string SpecialWeaponDisplay
        {
            get
            {
                // Looks up the translation key for each weapon in the configured language; None
                // and any other value show a dash.
                switch (specialWeapon)
                {
                    case SpecialWeapon.ScatterBomb:
                        return Dictionary.GetTranslation("Streubombe", ConfigDataHelper.Language);
                    case SpecialWeapon.WarpJump:
                        return Dictionary.GetTranslation("Warpsprung", ConfigDataHelper.Language);
                    case SpecialWeapon.AtomRocket:
                        return Dictionary.GetTranslation("Atomrakete", ConfigDataHelper.Language);
                    case SpecialWeapon.ShieldRegeneration:
                        return Dictionary.GetTranslation("Schild-Regeneration", ConfigDataHelper.Language);
                    default:
                        return " - ";
                }
            }
        }
        
        /// <summary>
        /// The bullet and atom rocket lists are stored as given, so everything the ship adds or
        /// removes also shows in the caller's lists, where collisions can be checked.
        /// </summary>
        public PlayerShip(TextureData newShipTextureData,
                          TextureData newShieldTextureData,
                          TextureData newShotTextureData,
                          Vector2 newCenter, int newWorldSize,
                          ref List<Bullet> newBullets,
                          byte playerNumber,
                          ref List<AtomRocket> newAtomRockets,
                          int newLifeCounter = 5)
        {
            textureData = newShipTextureData;
            shieldTexture = newShieldTextureData.texture;
            shotTextureData = newShotTextureData;
            // The shield ring texture comes from the shared TextureProvider, not from the shield
            // texture argument, which supplies only the hit flash.
            shieldHudTexture = TextureProvider.TexShieldHud;
           
            center = newCenter;
            
            // The ship rotation
            rotation = 0.0f;

            // The rotation of the ship as an angle
            rotationAngle = 0.0f;

            // The world size
            worldSize = newWorldSize;
            
            // The ship has no velocity
            velocity = new Vector2(0.0f, 0.0f);
            
            // Available bullets for the ship
            bullets = newBullets;
            
            // The number of bullets that have been fired
            bulletCount = 0;
            
            // Defaults to 5, which gives four respawns before Respawn switches to GameOver.
            lifeCounter = newLifeCounter;
            
            weaponLevel = WeaponLevel.WL0;
            // The level must be set before the stats call, because this call also creates
            // nextBulletTimer, which Shoot needs.
            UpdateWeaponLevelStats();
            
            speedLevel = SpeedLevel.SL0;
            // Loads speed and rotate_speed; until then both are zero and the ship could neither
            // move nor turn.
            UpdateSpeedLevelStats();
            
            // The shield starts at a third of its maximum, leaving room for refresh pickups and
            // regeneration.
            maxShieldPower = 300;
            shieldPower = 100;
            
            isHit = false;
            
            // Length of the shield flash after a hit.
            showShieldTimer = new WaitTimer(0.1f) ;
            shipState = ShipState.Alive;
            
            specialWeapon = SpecialWeapon.None;
            atomRockets = newAtomRockets;
            
            this.playerNumber = playerNumber;
            
            rnd = new Random();
            
            // One regeneration step every half second; a full boost from 100 to 300 takes 40
            // steps, about 20 seconds.
            shieldRegenerationTimer = new WaitTimer(0.5);
            shieldRegenerationIsActive = false;
        }
        
        /// <summary>
        /// Updates the ship
        /// </summary>
        /// <param name="kbs">The keyboardsate</param>
        /// <param name="gameTime">Current gameTime</param>
        public void Update(KeyboardState kbs, GamePadState gpState, PlayerKeys pk, GameTime gameTime)
        {
            // Movement, input, firing and timers run only in Alive, so input is ignored during a
            // warp or an explosion.
            if (shipState == ShipState.Alive)
            {
                // Update velocity due to engines!
                center += velocity;
                
                // Wraps right after the move, so the center stays inside the world before anything
                // is fired from it.
                CheckPosition();
                
                // Update ships rotation on graphical level
                rotationAngle += rotation;
                
                // Keep the angle within -2PI and 2PI
                rotationAngle = rotationAngle % (float)(2.0f * Math.PI);
                
                // Keyboard and/or gamepad input
                if (kbs.IsKeyDown(pk.upKey) || 
                    (gpState.IsConnected && (gpState.DPad.Up == ButtonState.Pressed || gpState.ThumbSticks.Left.Y > 0)))
                {
                    // Thrust sets the velocity outright, with no acceleration; at angle π/2 and
                    // speed 4 this gives (4, 0), straight to the right.
                    velocity.X = (float)(Math.Sin(rotationAngle) * speed);
                    velocity.Y = (float)(-Math.Cos(rotationAngle) * speed);   
                }
                else if (kbs.IsKeyDown(pk.downKey) ||
                    (gpState.IsConnected && (gpState.DPad.Down == ButtonState.Pressed || gpState.ThumbSticks.Left.Y < 0)))
                {
                    // Reverse moves against the facing at half speed; up is checked first, so
                    // holding both means thrust.
                    velocity.X = (float)(-Math.Sin(rotationAngle) * speed / 2);
                    velocity.Y = (float)(Math.Cos(rotationAngle) * speed / 2);   
                }
                else
                {
                    // Disable engines
                    velocity.X = velocity.X / 1.01f;
                    // Coasting decays the velocity geometrically, for example 4.0 to about 3.96
                    // after one frame; it approaches zero but never reaches it exactly.
                    velocity.Y = velocity.Y / 1.01f;
                }
                
                // Ship can also rotate in space
                if (kbs.IsKeyDown(pk.leftKey) ||
                    (gpState.IsConnected && (gpState.DPad.Left == ButtonState.Pressed || gpState.ThumbSticks.Left.X < 0)))
                {
                    // Only the turn rate is set here; it is applied to rotationAngle at the start
                    // of the next Update, so turning lags input by one frame, as thrust does.
                    rotation = -rotate_speed;
                }
                else if (kbs.IsKeyDown(pk.rightKey) ||
                         (gpState.IsConnected && (gpState.DPad.Right == ButtonState.Pressed || gpState.ThumbSticks.Left.X > 0)))
                {
                    rotation = rotate_speed;
                }
                else
                {
                    rotation = 0.0f;
                }
                
                // Firing needs both the fire input and the elapsed bullet timer that Shoot checks;
                // holding the button repeats at the weapon interval.
                if (kbs.IsKeyDown(pk.fireKey) || 
                    (gpState.IsConnected && gpState.Buttons.A == ButtonState.Pressed))
                {
                    Shoot(gameTime);
                }
            
                // Fire special weapon
                if (specialWeapon != SpecialWeapon.None)
                {
                    // A gamepad counts only when connected; the B button mirrors the special key.
                    if (kbs.IsKeyDown(pk.specialKey) || 
                        (gpState.IsConnected && gpState.Buttons.B == ButtonState.Pressed))
                    {
                        switch (specialWeapon)
                        {
                            case SpecialWeapon.ScatterBomb:
                                ScatterBomb(center);
                                break;
                            case SpecialWeapon.WarpJump:
                                WarpJump(true);
                                break;
                            case SpecialWeapon.AtomRocket:
                                AtomRocket();
                                break;
                            case SpecialWeapon.ShieldRegeneration:
                                shieldRegenerationIsActive = true;
                                shieldRegenerationTimer.Reset();
                                break;
                            default:
                                break;
                        }
                        // Cleared after any branch, so one press fires the weapon once and holding
                        // the key cannot repeat it.
                        specialWeapon = SpecialWeapon.None;
                    }
                }

                // Check if ship was damaged; 
                if (isHit)
                {
                    // Ticks only while a flash is showing; the 0.1 second timer was reset by Hit
                    // when the flash began.
                    if (showShieldTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds) == true)
                    {
                         isHit = false;
                    }
                }
                  
                if (shieldRegenerationIsActive == true)
                {
                    // Runs each Alive frame until the shield reaches maxShieldPower, even if the
                    // ship takes hits meanwhile.
                    UpdateShieldRegeneration(gameTime);
                }
            }
            // Outside the Alive check, so shots fired before an explosion or warp keep moving and
            // expiring.
            UpdateBullets();
        }
        
        /// <summary>
        /// Draw the ship
        /// </summary>
        /// <param name="spriteBatch">The spritebatch</param>
        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset)
        {
            // A ship that is exploding, warping or game over is not drawn, but its bullets still
            // are.
            if (shipState == ShipState.Alive)
            {
                if (isHit == true)
                {
                    // The flash uses the ship texture's half size as its origin, so it is centred
                    // only if both textures have the same size.
                    spriteBatch.Draw(shieldTexture,
                                     new Vector2(center.X + xOffset, center.Y + yOffset),
                                     null, Color.White, rotationAngle, 
                                     new Vector2(textureData.halfwidth, textureData.halfheight),
                                     1.0f, SpriteEffects.None, 0);
                }

                // The source rectangle limits drawing to the top-left width by height area of the
                // texture.
                spriteBatch.Draw(textureData.texture,
                                 new Vector2(center.X + xOffset, center.Y + yOffset),
                                 new Rectangle(0, 0, textureData.width, textureData.height), Color.White, rotationAngle, 
                                 new Vector2(textureData.halfwidth, textureData.halfheight),
                                 1.0f, SpriteEffects.None, 0);
                
                // Draw shield as hud
                DrawShieldHud(spriteBatch, xOffset, yOffset);
            }
            
            // Bullets draw whatever the ship's state, matching UpdateBullets still moving them.
            for (int i = 0; i < bullets.Count; i++)
            {
                bullets[i].Draw(spriteBatch, xOffset, yOffset);
            }
        }
        
        /// <summary>
        /// Ship is hit by a object
        /// </summary>
        /// <param name="damage">Damage</param>
        public void Hit(int damage = 1)
        {
            // Ignored unless Alive, so a ship that is warping or exploding takes no damage.
            if (shipState == ShipState.Alive)
            {
                // No lower bound: shield power can go negative here, and the ring clamps it to its
                // first tile when drawn.
                shieldPower -= damage;
                // Further hits during a flash lower the shield but do not restart the flash timer.
                if (isHit == false)
                {
                    showShieldTimer.Reset();
                    isHit = true;
                }
            }
        }
        
        /// <summary>
        /// Ship explodes
        /// </summary>
        public void ShipExplodes()
        {
            // Ends control and drawing until Respawn or another caller sets Alive again; lives are
            // not touched here.
            shipState = ShipState.Exploding;

            SoundProviderOgg.SfxPlayershipExplosion.Play();
            
            // Downgrade weaponlevel - speedlevel
            switch (weaponLevel)
            {
                // Each weapon level drops by one; WL0 has no case and stays WL0.
                case WeaponLevel.WL9:
                    weaponLevel = WeaponLevel.WL8;
                    break;
                case WeaponLevel.WL1:
                    weaponLevel = WeaponLevel.WL0;
                    break;
                case WeaponLevel.WL2:
                    weaponLevel = WeaponLevel.WL1;
                    break;
                case WeaponLevel.WL3:
                    weaponLevel = WeaponLevel.WL2;
                    break;
                case WeaponLevel.WL4:
                    weaponLevel = WeaponLevel.WL3;
                    break;   
                case WeaponLevel.WL5:
                    weaponLevel = WeaponLevel.WL4;
                    break;
                case WeaponLevel.WL6:
                    weaponLevel = WeaponLevel.WL5;
                    break;
                case WeaponLevel.WL7:
                    weaponLevel = WeaponLevel.WL6;
                    break;
                case WeaponLevel.WL8:
                    weaponLevel = WeaponLevel.WL7;
                    break;   
            }
            // Reloads the stats, which also replaces nextBulletTimer with a new timer for the
            // lower level.
            UpdateWeaponLevelStats();
            
            // The speed level also drops by one, with SL0 as the floor.
            switch (speedLevel)
            {
                case SpeedLevel.SL1:
                    speedLevel = SpeedLevel.SL0;
                    break;
                case SpeedLevel.SL2:
                    speedLevel = SpeedLevel.SL1;
                    break;
                case SpeedLevel.SL3:
                    speedLevel = SpeedLevel.SL2;
                    break;
                case SpeedLevel.SL4:
                    speedLevel = SpeedLevel.SL3;
                    break;
                case SpeedLevel.SL5:
                    speedLevel = SpeedLevel.SL4;
                    break;   
                case SpeedLevel.SL6:
                    speedLevel = SpeedLevel.SL5;
                    break;
                case SpeedLevel.SL7:
                    speedLevel = SpeedLevel.SL6;
                    break;
                case SpeedLevel.SL8:
                    speedLevel = SpeedLevel.SL7;
                    break;
                case SpeedLevel.SL9:
                    speedLevel = SpeedLevel.SL8;
                    break;
            }
            UpdateSpeedLevelStats();
        }

        /// <summary>
        /// Respawns a ship on a new position
        /// </summary>
        /// <param name="newCenter">New Position</param>
        public void Respawn(Vector2 newCenter)
        {
            // Example with 5 lives: Respawn leaves 4, 3, 2, then 1; called with 1, it sets
            // GameOver instead.
            if (lifeCounter > 1)
            {
                lifeCounter--;

                center = newCenter;
                rotation = 0.0f;
                rotationAngle = 0.0f;
                velocity = new Vector2(0.0f, 0.0f);
                // bulletCount is reset even though bullets from before the explosion may still be
                // flying. When those bullets expire, UpdateBullets keeps the count at zero or
                // above.
                bulletCount = 0;
                shieldPower = 100;

                isHit = false;
                shipState = ShipState.Alive;
            }
            else
            {
                // Setting GameOver leaves the position, velocity and shield as they were at the
                // explosion.
                lifeCounter = 0;
                shipState = ShipState.GameOver;
            }
        }
        
        # region UPGRADES
        
        /// <summary>
        /// Apply the upgrade on the ship
        /// </summary>
        /// <param name="type">Upgrade type</param>
        public void Upgrade(UpgadeTypes type)
        {
            // Unknown upgrade types do nothing.
            switch(type)
            {
                case UpgadeTypes.Weapon:
                    UpgradeWeapon();
                    break;
                case UpgadeTypes.Speed:
                    UpgradeSpeed();
                    break;
                case UpgadeTypes.ShieldRefresh:
                    UpgradeShieldRefresh();
                    break;
                case UpgadeTypes.Special:
                    UpgradeSpecial();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Starts or ends a warp jump
        /// </summary>
        /// <param name="enable">True to start warping, false to return to normal state</param>
        public void WarpJump(bool enable)
        {
            // Only sets the state: Update stops moving the ship until some caller calls
            // WarpJump(false), which returns it to Alive at the same position.
            if (enable)
            {
                shipState = ShipState.Warping;
                SoundProviderOgg.SfxPlayershipTeleport.Play();
            }
            else
            {
                shipState = ShipState.Alive;
            }
        }
        
        # endregion
        
        # region UPGRADE METHODS
        
        /// <summary>
        /// Copies every weapon value from UpgradeHelper for the current level; run it after any
        /// change to weaponLevel.
        /// </summary>
        private void UpdateWeaponLevelStats()
        {
            WeaponLevelStats stats = UpgradeHelper.GetWeaponLevelStats(weaponLevel);
            maxBulletCount = stats.maxBulletCount;
            maxBulletDistance = stats.maxBulletDistance;
            bulletSpeed = stats.bulletSpeed;
            nextBulletInterval = stats.nextBulletInterval;
            // A new timer is made on every level change, so any wait already under way for the old
            // interval is dropped.
            nextBulletTimer = new WaitTimer(nextBulletInterval);
        }
        
        /// <summary>
        /// Copies the turn rate and engine speed for speedLevel; the bullet speed follows, since
        /// shots add bulletSpeed to speed.
        /// </summary>
        private void UpdateSpeedLevelStats()
        {
            SpeedLevelStats stats = UpgradeHelper.GetSpeedLevelStats(speedLevel);
            rotate_speed = stats.rotate_speed;
            speed = stats.speed;
        }
        
        private void UpgradeWeapon()
        {
            // Steps up one level per pickup; at WL9 the default branch leaves the level and stats
            // unchanged.
            switch(weaponLevel)
            {
                case WeaponLevel.WL0:
                    weaponLevel = WeaponLevel.WL1;
                    UpdateWeaponLevelStats();
                    break;
                case WeaponLevel.WL1:
                    weaponLevel = WeaponLevel.WL2;
                    UpdateWeaponLevelStats();
                    break;
                case WeaponLevel.WL2:
                    weaponLevel = WeaponLevel.WL3;
                    UpdateWeaponLevelStats();
                    break;   
                case WeaponLevel.WL3:
                    weaponLevel = WeaponLevel.WL4;
                    UpdateWeaponLevelStats();
                    break;
                case WeaponLevel.WL4:
                    weaponLevel = WeaponLevel.WL5;
                    UpdateWeaponLevelStats();
                    break;
                case WeaponLevel.WL5:
                    weaponLevel = WeaponLevel.WL6;
                    UpdateWeaponLevelStats();
                    break;  
                case WeaponLevel.WL6:
                    weaponLevel = WeaponLevel.WL7;
                    UpdateWeaponLevelStats();
                    break;
                case WeaponLevel.WL7:
                    weaponLevel = WeaponLevel.WL8;
                    UpdateWeaponLevelStats();
                    break;
                case WeaponLevel.WL8:
                    weaponLevel = WeaponLevel.WL9;
                    UpdateWeaponLevelStats();
                    break; 
                default:
                    break;
            }
        }
        
        private void UpgradeSpeed()
        {
            // Same stepping as the weapon upgrade; at SL9 the pickup has no effect.
            switch(speedLevel)
            {
                case SpeedLevel.SL0:
                    speedLevel = SpeedLevel.SL1;
                    UpdateSpeedLevelStats();
                    break;
                case SpeedLevel.SL1:
                    speedLevel = SpeedLevel.SL2;
                    UpdateSpeedLevelStats();
                    break;
                case SpeedLevel.SL2:
                    speedLevel = SpeedLevel.SL3;
                    UpdateSpeedLevelStats();
                    break;  
                case SpeedLevel.SL3:
                    speedLevel = SpeedLevel.SL4;
                    UpdateSpeedLevelStats();
                    break;
                case SpeedLevel.SL4:
                    speedLevel = SpeedLevel.SL5;
                    UpdateSpeedLevelStats();
                    break;
                case SpeedLevel.SL5:
                    speedLevel = SpeedLevel.SL6;
                    UpdateSpeedLevelStats();
                    break;    
                case SpeedLevel.SL6:
                    speedLevel = SpeedLevel.SL7;
                    UpdateSpeedLevelStats();
                    break;
                case SpeedLevel.SL7:
                    speedLevel = SpeedLevel.SL8;
                    UpdateSpeedLevelStats();
                    break;
                case SpeedLevel.SL8:
                    speedLevel = SpeedLevel.SL9;
                    UpdateSpeedLevelStats();
                    break;  
                default:
                    break;
            }
        }
        
        private void UpgradeShieldRefresh()
        {
            // Adds 50 and caps it: 280 becomes 330, then 300 with the default cap.
            shieldPower = shieldPower + 50;
            if (shieldPower > maxShieldPower)
            {
                shieldPower = maxShieldPower;
            }
        }
        
        private void UpgradeSpecial()
        {
            // The cast comes before the addition, so the result's underlying value is 1 to 4 and
            // never 0.
            specialWeapon = (SpecialWeapon)rnd.Next(4) + 1;
        }
        
        # endregion
        
        # region FIRE + SPECIAL CONTROLS
        
        #region FIRE CONTROLS
        
        private void Shoot(GameTime gameTime)
        {
            // Only when the bullet timer reports elapsed does the level choose the volley; a
            // volley that finds no room under maxBulletCount fires nothing and does not reset the
            // timer.
            if (nextBulletTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds))
            {
                // Two weapon levels share each pattern; WL0 and WL1 fall to the single shot
                // through the default branch.
                switch (weaponLevel)
                {
                    case WeaponLevel.WL2:
                    case WeaponLevel.WL3:
                        ShootDoubleShot(gameTime);
                        break;
                    case WeaponLevel.WL4:
                    case WeaponLevel.WL5:
                        ShootTripleShot(gameTime);
                        break;
                    case WeaponLevel.WL6:
                    case WeaponLevel.WL7:
                        ShootFiveShot(gameTime);
                        break;
                    case WeaponLevel.WL8:
                    case WeaponLevel.WL9:
                        ShootSixShot(gameTime);
                        break;
                    default:
                        ShootSingleShot(gameTime);
                        break;
                }
            }
        }
        
        private void ShootSingleShot(GameTime gameTime)
        {
            // Room for one more bullet: with a maximum of 10, a count of 9 still fires and brings
            // it to 10.
            if (bulletCount < maxBulletCount)
            {
                bulletCount = bulletCount + 1;
                // Ship direction
                Vector2 direction = 
                    new Vector2((float)(Math.Sin(rotationAngle)),
                                (float)(-Math.Cos(rotationAngle)));
                // Normalize the Vector
                direction.Normalize();
                
                // Fires from 32 units ahead of the center along the facing; at angle 0 the
                // direction is (0, -1), straight up the screen.
                Vector2 bulletCenter = center + (direction * 32.0f);
                
                // The bullet speed is the ship's speed stat plus bulletSpeed, whether the ship is
                // moving or not.
                Bullet newBullet = new Bullet(shotTextureData,
                          bulletCenter,
                          worldSize,
                          speed + bulletSpeed,
                          rotationAngle,
                          direction,
                          maxBulletDistance,
                          1);
                
                bullets.Add(newBullet);

                // Set nextBulletTimer for next bullet!
                nextBulletTimer.Reset();
                
                // Sound
                if (playerNumber == 1)
                {
                    SoundProviderOgg.SfxLaserPlayer1.Play();
                }
                else
                {
                    SoundProviderOgg.SfxLaserPlayer2.Play();
                }
            }
        }
        
        private void ShootDoubleShot(GameTime gameTime)
        {
            // Needs room for two: with a maximum of 10, a count of 8 fires and reaches 10, but a
            // count of 9 fires nothing.
            if (bulletCount < maxBulletCount - 1)
            {
                bulletCount = bulletCount + 2;
                // Ship direction
                Vector2 direction = 
                    new Vector2((float)(Math.Sin(rotationAngle)),
                                (float)(-Math.Cos(rotationAngle)));
                // Normalize the Vector
                direction.Normalize();
                
                // Orthogonal on 'direction' 
                Vector2 orthogonal = new Vector2(-direction.Y, direction.X);
                
                // The two bullets sit 5 units to each side along the perpendicular (-y, x) of the
                // facing and fly parallel.
                Vector2 bulletCenter = center + (direction * 32.0f);
                
                Bullet newBullet1 = new Bullet(shotTextureData,
                          bulletCenter + (orthogonal*5),
                          worldSize,
                          speed + bulletSpeed,
                          rotationAngle,
                          direction,
                          maxBulletDistance,
                          1);
                
                Bullet newBullet2 = new Bullet(shotTextureData,
                          bulletCenter - (orthogonal*5),
                          worldSize,
                          speed + bulletSpeed,
                          rotationAngle,
                          direction,
                          maxBulletDistance,
                          1);
                
                bullets.Add(newBullet1);
                bullets.Add(newBullet2);
                
                // Set nextBulletTimer for next bullet!
                nextBulletTimer.Reset();
                
                // Sound
                if (playerNumber == 1)
                {
                    SoundProviderOgg.SfxLaserPlayer1.Play();
                }
                else
                {
                    SoundProviderOgg.SfxLaserPlayer2.Play();
                }
            }
        }
        
        private void ShootTripleShot(GameTime gameTime)
        {
            // Needs room for three bullets at once.
            if (bulletCount < maxBulletCount - 2)
            {
                bulletCount = bulletCount +3;
                // Sprite tilt of the side bullets, π/40, which is 4.5 degrees.
                float angle = (float) Math.PI / 40;  
                
                // Ship direction
                Vector2 direction = 
                    new Vector2((float)(Math.Sin(rotationAngle)),
                                (float)(-Math.Cos(rotationAngle)));
                // Normalize the Vector
                direction.Normalize();
                
                // Orthogonal on 'direction' 
                Vector2 orthogonal = new Vector2(-direction.Y, direction.X);
                
                Vector2 bulletCenter = center + (direction * 32.0f);
                
                // Adding a tenth of the perpendicular tilts the flight direction by about 5.7
                // degrees; the sum is not renormalized here.
                Bullet newBullet1 = new Bullet(shotTextureData,
                          bulletCenter + (orthogonal * 10),
                          worldSize,
                          speed + bulletSpeed,
                          rotationAngle + angle,
                          (direction + orthogonal/10),
                          maxBulletDistance,
                          1);
                
                Bullet newBullet2 = new Bullet(shotTextureData,
                          bulletCenter,
                          worldSize,
                          speed + bulletSpeed,
                          rotationAngle,
                          direction,
                          maxBulletDistance,
                          1);
                
                Bullet newBullet3 = new Bullet(shotTextureData,
                          bulletCenter - (orthogonal * 10),
                          worldSize,
                          speed + bulletSpeed,
                          rotationAngle - angle,
                          (direction - orthogonal/10),
                          maxBulletDistance,
                          1);
                                
                bullets.Add(newBullet1);
                bullets.Add(newBullet2);
                bullets.Add(newBullet3);
                
                // Set nextBulletTimer for next bullet!
                nextBulletTimer.Reset();
                
                // Sound
                if (playerNumber == 1)
                {
                    SoundProviderOgg.SfxLaserPlayer1.Play();
                }
                else
                {
                    SoundProviderOgg.SfxLaserPlayer2.Play();
                }
            }
        }
        
        /// <summary>
        /// The player is allowed to shoot 5 shots
        /// </summary>
        /// <param name="gameTime"></param>
        private void ShootFiveShot(GameTime gameTime)
        {
            // Needs room for five bullets at once.
            if (bulletCount < maxBulletCount - 4)
            {
                bulletCount = bulletCount + 5;   
                                
                // Sprite tilt for the two angled front bullets, π/8, which is 22.5 degrees.
                float angle1 = (float) Math.PI / 8;
                
                // Ship direction
                Vector2 direction = 
                    new Vector2((float) (Math.Sin(rotationAngle)),
                                (float) (-Math.Cos(rotationAngle)));
                direction.Normalize();
                
                // Orthogonal on 'direction' 
                Vector2 orthogonal = new Vector2(-direction.Y, direction.X);
                
                Vector2 bulletCenter = center + (direction * 32.0f);
                
                ///////////////////////////////////////////
                
                Bullet newBullet1 =
                    new Bullet(shotTextureData,
                               bulletCenter + (orthogonal * 10),
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle + angle1,
                               (direction + orthogonal/2),
                               maxBulletDistance,
                               1);
                
                Bullet newBullet2 =
                    new Bullet(shotTextureData,
                               bulletCenter,
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle,
                               direction,
                               maxBulletDistance,
                               1);
                
                Bullet newBullet3 =
                    new Bullet(shotTextureData,
                               bulletCenter - (orthogonal * 10),
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle - angle1,
                               (direction - orthogonal/2),
                               maxBulletDistance,
                               1);
                
                // The last two bullets fire backwards; orthogonal is not recomputed, so plus and
                // minus orthogonal still refer to the same sides as before.
                direction = direction * (-1);
                
                bulletCenter = center + (direction * 32.0f);
                
                // The rear pair starts 32 units behind the ship, 10 units to each side, with the
                // ship's own rotationAngle as the sprite angle.
                Bullet newBullet4 =
                    new Bullet(shotTextureData,
                               bulletCenter + (orthogonal * 10),
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle,
                               direction,
                               maxBulletDistance,
                               1);
                
                Bullet newBullet5 =
                    new Bullet(shotTextureData,
                               bulletCenter - (orthogonal * 10),
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle,
                               direction,
                               maxBulletDistance,
                               1);
                
                bullets.Add(newBullet1);
                bullets.Add(newBullet2);
                bullets.Add(newBullet3);
                bullets.Add(newBullet4);
                bullets.Add(newBullet5);
                 
                // Set nextBulletTimer for next bullet!
                nextBulletTimer.Reset();
                
                // Sound
                if (playerNumber == 1)
                {
                    SoundProviderOgg.SfxLaserPlayer1.Play();
                }
                else
                {
                    SoundProviderOgg.SfxLaserPlayer2.Play();
                }
            }
        }
        
        /// <summary>
        /// In step 9 the player is allowed to shoot 6 shots
        /// </summary>
        /// <param name="gameTime"></param>
        private void ShootSixShot(GameTime gameTime)
        {
            // Needs room for six bullets at once.
            if (bulletCount < maxBulletCount - 5)
            {
                bulletCount = bulletCount + 6;   
                                
                float angle1 = (float) Math.PI / 8;
                
                
                // Ship direction
                Vector2 direction = 
                    new Vector2((float) (Math.Sin(rotationAngle)),
                                (float) (-Math.Cos(rotationAngle)));
                direction.Normalize();
                
                // Orthogonal on 'direction' 
                Vector2 orthogonal = new Vector2(-direction.Y, direction.X);
                
                Vector2 bulletCenter = center + (direction * 32.0f);
                
                ///////////////////////////////////////////
                
                Bullet newBullet1 =
                    new Bullet(shotTextureData,
                               bulletCenter + (orthogonal * 10),
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle + angle1,
                               (direction + orthogonal/2),
                               maxBulletDistance,
                               1);
                
                // The middle pair sits 5 units to each side and flies straight ahead, between the
                // two angled outer bullets.
                Bullet newBullet2 =
                    new Bullet(shotTextureData,
                               bulletCenter + (orthogonal * 5),
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle,
                               direction,
                               maxBulletDistance,
                               1);
                
                Bullet newBullet3 =
                    new Bullet(shotTextureData,
                               bulletCenter - (orthogonal * 5),
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle,
                               direction,
                               maxBulletDistance,
                               1);
                
                Bullet newBullet4 =
                    new Bullet(shotTextureData,
                               bulletCenter - (orthogonal * 10),
                               worldSize,
                               speed + bulletSpeed,
                               rotationAngle - angle1,
                               (direction - orthogonal/2),
                               maxBulletDistance,
                               1);
                
                // Reversed for the rear pair, which fires diagonally backwards.
                direction = direction * (-1);
                
                bulletCenter = center + (direction * 32.0f);
                
                // The rear sprite angles start at rotationAngle minus π and add or subtract π/8,
                // so each rear bullet gets its own sprite angle.
                Bullet newBullet5 =
                    new Bullet(shotTextureData,
                               bulletCenter + (orthogonal * 10),
                               worldSize,
                               speed + bulletSpeed,
                               (float) (rotationAngle - Math.PI - angle1),
                               (direction + orthogonal/2),
                               maxBulletDistance,
                               1);
                
                Bullet newBullet6 =
                    new Bullet(shotTextureData,
                               bulletCenter - (orthogonal * 10),
                               worldSize,
                               speed + bulletSpeed,
                               (float) (rotationAngle - Math.PI + angle1),
                               (direction - orthogonal/2),
                               maxBulletDistance,
                               1);
                
                bullets.Add(newBullet1);
                bullets.Add(newBullet2);
                bullets.Add(newBullet3);
                bullets.Add(newBullet4);
                bullets.Add(newBullet5);
                bullets.Add(newBullet6);
                 
                // Set nextBulletTimer for next bullet!
                nextBulletTimer.Reset();
                
                // Sound
                if (playerNumber == 1)
                {
                    SoundProviderOgg.SfxLaserPlayer1.Play();
                }
                else
                {
                    SoundProviderOgg.SfxLaserPlayer2.Play();
                }
            }
        }
        
        #endregion
        
        #region SPECIAL CONTROLS
        
        private void ScatterBomb(Vector2 center)
        {
            // Every 5 degrees from 0 to 355 gives 72 directions, with three bullets each, 216 in
            // all; none are added to bulletCount and the bullet timer is neither checked nor
            // reset.
            for (int i = 0; i < 360; i += 5)
            {
                // Ship direction
                Vector2 direction = 
                    new Vector2((float)(Math.Sin(i * Math.PI / 180)),
                                (float)(-Math.Cos(i * Math.PI / 180)));
                // Normalize the Vector
                direction.Normalize();
                
                Vector2 bulletCenter = center + (direction * 32.0f);
                
                // Orthogonal on 'direction' 
                Vector2 orthogonal = new Vector2(-direction.Y, direction.X);
                
                // The three bullets of a direction share a start point 33 units out and differ in
                // speed (10, 8, 6) and in the seventh argument (600, 800, 1000), the slot normal
                // shots fill with maxBulletDistance; the last argument is 10 where normal shots
                // pass 1.
                Bullet newBullet1 = new Bullet(shotTextureData,
                          bulletCenter + orthogonal,
                          worldSize,
                          10.0f,
                          (float)(i * Math.PI / 180),
                          direction,
                          600.0f,
                          10);
                
                Bullet newBullet2 = new Bullet(shotTextureData,
                          bulletCenter + orthogonal,
                          worldSize,
                          8.0f,
                          (float)(i * Math.PI / 180),
                          direction,
                          800.0f,
                          10);
                
                Bullet newBullet3 = new Bullet(shotTextureData,
                          bulletCenter + orthogonal,
                          worldSize,
                          6.0f,
                          (float)(i * Math.PI / 180),
                          direction,
                          1000.0f,
                          10);
                
                // They go into the same shared list as normal shots; when removed, UpdateBullets
                // keeps the count at zero or above.
                bullets.Add(newBullet1);
                bullets.Add(newBullet2);
                bullets.Add(newBullet3);
            }
            
            // Sound
            if (playerNumber == 1)
            {
                SoundProviderOgg.SfxLaserPlayer1.Play();
            }
            else
            {
                SoundProviderOgg.SfxLaserPlayer2.Play();
            }
        }
        
        private void AtomRocket()
        {
            // The rocket starts at the ship's center with the current angle and a speed one above
            // the ship's speed stat.
            atomRockets.Add(new AtomRocket(center,
                                           worldSize,
                                           speed + 1.0f,
                                           rotationAngle));
        }
        
        /// <summary>
        /// Shield power is boosted by 5 units every 0.5s till it gets maxShieldPower again.
        /// </summary>
        /// <param name="gameTime">Current gameTime</param>
        private void UpdateShieldRegeneration(GameTime gameTime)
        {
            // Each elapsed interval adds 5, capped at the maximum: from 297 with a maximum of 300,
            // the next step gives 300.
            if (shieldRegenerationTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds) == true)
            {
                shieldPower = Math.Min(maxShieldPower, shieldPower + 5);
            }
            
            // Checked every call, so regeneration also stops at once if the shield was already
            // full when it started.
            if (shieldPower >= maxShieldPower)
            {
                shieldRegenerationIsActive = false;
            }
        }
        
        #endregion
        
        # endregion

        /// <summary>
        /// Update the ships bullets
        /// </summary>
        private void UpdateBullets()
        {
            // Each bullet moves first and is then removed if it marked itself for destruction
            // during that update.
            for (int i = 0; i < bullets.Count; i++)
            {
                (bullets[i]).Update();
                
                // Bullet is able to hit something
                // for this player
                if ((bullets[i]).DestroyMe == true)
                {
                    // Stepping i back keeps the bullet that slid into this index from being
                    // skipped.
                    bullets.RemoveAt(i);
                    i--;
                    // Remove a bullet from the ship. The scatter bomb's bullets and those from
                    // before a respawn were never counted, so the count stops at zero.
                    if (bulletCount > 0)
                        bulletCount--;
                }
            }
        }

        /// <summary>
        /// Check if spaceship has left the world, and if so, 
        /// place it on the opposite side of the world
        /// </summary>
        private void CheckPosition()
        {
            // One correction per axis, for example X = -3 in a world of 1000 becomes 997; it lands
            // in range when the position is at most one world size outside.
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
        
        /// <summary>
        /// Draws the shield power as a hud around the ship
        /// </summary>
        /// <param name="spriteBatch">A valid SpriteBatch</param>
        /// <param name="xOffset">XOffset for screen scrolling</param>
        /// <param name="yOffset">YOffset for screen scrolling</param>
        private void DrawShieldHud(SpriteBatch spriteBatch, float xOffset, float yOffset)
        {
            //Make sure we stay within the shield hud's bounds
            int limitedShieldPower = Math.Max(Math.Min((shieldPower - 1) / 10, 29), 0);
            
            // Column and row of the tile: a shield of 100 gives index 9 (column 9, row 0), 155
            // gives 15 (column 5, row 1) and 300 gives 29; zero or below gives tile 0.
            int modTenOfShieldPower = limitedShieldPower % 10;
            int divTenOfShieldPower = limitedShieldPower / 10;

            Color shieldHudColor = new Color(160, 160, 255);
            
            Vector2 shipPosition = new Vector2(center.X + xOffset, center.Y + yOffset);
            // The sheet is read as 10 columns by 3 rows of equal tiles.
            Rectangle shieldHudRect = new Rectangle(modTenOfShieldPower * shieldHudTexture.tileWidth,
                                                    divTenOfShieldPower * shieldHudTexture.tileHeight,
                                                    shieldHudTexture.tileWidth, shieldHudTexture.tileHeight);
            
            // Integer halves, so an odd tile size puts the origin half a pixel off centre.
            Vector2 origin = new Vector2(shieldHudTexture.tileWidth / 2, shieldHudTexture.tileHeight / 2);
            
            // Tinted light blue and turned with the ship, centred on its position.
            spriteBatch.Draw(shieldHudTexture.texture, 
                shipPosition,
                shieldHudRect,
               shieldHudColor, rotationAngle, origin, 1.0f, SpriteEffects.None, 0);                
        }
    }
}
