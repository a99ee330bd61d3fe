#region Using-Anweisungen

using System;

#endregion


namespace SpaceshipDuel
{
    /// <summary>
    /// global game states
    /// </summary>
    enum GameStates : int {
        TitleScreen = 0, 
        GameRunning, 
        GameOver, 
        GamePaused, 
        Exiting, 
        Loading
    }
    
    /// <summary>
    /// Enum holding possile asteroid sizes
    /// </summary>
    public enum AsteroidSize : int
    {
        big = 0,
        medium = 1,
        small = 2
    };

    /// <summary>
    /// Enum holding letvels for weapon
    /// </summary>
    public enum WeaponLevel : int
    {
        WL0 = 0, 
        WL1, 
        WL2, 
        WL3, 
        WL4, 
        WL5, 
        WL6, 
        WL7, 
        WL8, 
        WL9
    };

    /// <summary>
    /// Struct storing stats for each weapon level
    /// </summary>
    public struct WeaponLevelStats
    {
        /// <summary>
        /// Bullets in flight and the spawn interval together limit the fire rate.
        /// </summary>
        public int maxBulletCount;          // maximal number of bullets in flight (time link to weapon reload time)
        public int bulletSpeed;             // speed of a bullet
        public int maxBulletDistance;       // maximal distance a bullet can fly
        public float nextBulletInterval;    // intervall in seconds an upcoming bullet is allowed to spawn
    };

    /// <summary>
    /// Enum holding possible speed levels for the ship
    /// </summary>
    public enum SpeedLevel : int
    {
        SL0 = 0, 
        SL1 = 1, 
        SL2 = 2, 
        SL3 = 3, 
        SL4 = 4, 
        SL5 = 5, 
        SL6 = 6, 
        SL7 = 7, 
        SL8 = 8, 
        SL9 = 9
    };

    /// <summary>
    /// Struct storing stats for each speed level
    /// </summary>
    public struct SpeedLevelStats
    {
        public float speed;
        public float rotate_speed;
    };

    /// <summary>
    /// Enum statuses of Ship
    /// </summary>
    public enum ShipState : int
    {
        /// <summary>
        /// Numbering starts at 1, so a default(ShipState) of 0 matches none of the named states.
        /// </summary>
        Alive = 1, 
        Exploding,
        GameOver,
        Warping
    };

    /// <summary>
    /// Struct holding player keys
    /// </summary>
    public struct PlayerKeys
    {
        public Microsoft.Xna.Framework.Input.Keys upKey;
        public Microsoft.Xna.Framework.Input.Keys downKey;
        public Microsoft.Xna.Framework.Input.Keys leftKey;
        public Microsoft.Xna.Framework.Input.Keys rightKey;
        public Microsoft.Xna.Framework.Input.Keys fireKey;
        public Microsoft.Xna.Framework.Input.Keys specialKey;
    };

    /// <summary>
    /// Wrapper struct to hold infos about textures in library
    /// </summary>
    public struct TextureData
    {
        public Microsoft.Xna.Framework.Graphics.Texture2D texture;
        public int width;   // Texture width
        public int height;  // Texture height
        public int halfwidth;   // halfed texture width
        public int halfheight;  // halfed texture height
        /// <summary>
        /// The tile fields are only meaningful for sprite sheets; Explosion divides by tileCountX,
        /// so it must not be zero there.
        /// </summary>
        public int tileCountX;  // tiles in x direction (only for animations)
        public int tileCountY;  // tiles in y direction (only for animation)
        public int tileWidth;   // width of single frame (only for animation)
        public int tileHeight;  // height of single frame (only for animation)
    };

    /// <summary>
    /// Enum for special weapons
    /// </summary>
    enum SpecialWeapon : int {
        None = 0, 
        ScatterBomb,
        WarpJump,
        AtomRocket,
        ShieldRegeneration
    }

    public enum TurretState : int {
        closed = 0,
        opening = 1,
        open = 2,
        closing = 3
    }

    public enum UpgadeTypes {
        Weapon,
        Speed,
        ShieldRefresh,
        Special
    }

    public enum ParticleType : int {
        Ship1RocketEngine,
        Ship2RocketEngine,
        AlienEngine
    }
}
