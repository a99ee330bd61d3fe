/*
 * Holds the game's settings in one serializable object: display resolution and fullscreen, music
 * and effects volume, six text key bindings per player, particle and FPS display options, world
 * size, asteroid, enemy and life counts, and a language name. Every property is a plain get/set
 * with no checks, so any value, including null strings or negative numbers, is kept exactly as
 * given. The public constructor fills all 24 fields at once, while the private one leaves them at
 * their defaults.
 */
using System;

namespace SpaceshipDuel
{
    /// <summary>
    /// Because of [Serializable], serializers that work on fields store these private fields
    /// directly. The values live in the fields, not in the properties.
    /// </summary>
    [Serializable]
    public class ConfigData
    {
        private int resolutionWidth;
        private int resolutionHeight;
        private bool fullscreenMode;
        private int volumeMusic;
        private int volumeSfx;
        /// <summary>
        /// Each binding is stored as text, one for each of up, down, left, right, fire and special.
        /// Nothing here checks that a string names a real key or that two actions use different
        /// keys.
        /// </summary>
        private string player1KeyUp;
        private string player1KeyDown;
        private string player1KeyLeft;
        private string player1KeyRight;
        private string player1KeyFire;
        private string player1KeySpecial;
        private string player2KeyUp;
        private string player2KeyDown;
        private string player2KeyLeft;
        private string player2KeyRight;
        private string player2KeyFire;
        private string player2KeySpecial;
        private int particles;
        private bool fps;
        private int worldSize;
        private int asteroids;
        private int enemies;
        private int lives;
        /// <summary>
        /// Dictionary.GetTranslation recognises only "Deutsch" and "English", and it compares them
        /// case-sensitively. Any other value stored here makes every lookup return "Language
        /// missing".
        /// </summary>
        private string language;

        #region properties
        /// <summary>
        /// The properties only pass values through to the fields, so setting one has no side effect
        /// and runs no validation.
        /// </summary>
        public int ResolutionWidth
        {
            get { return resolutionWidth; }
            set { resolutionWidth = value; }
        }
        public int ResolutionHeight
        {
            get { return resolutionHeight; }
            set { resolutionHeight = value; }
        }
        public bool FullscreenMode
        {
            get { return fullscreenMode; }
            set { fullscreenMode = value; }
        }
        public int VolumeMusic
        {
            get { return volumeMusic; }
            set { volumeMusic = value; }
        }
        public int VolumeSfx
        {
            get { return volumeSfx; }
            set { volumeSfx = value; }
        }
        public string Player1KeyUp
        {
            get { return player1KeyUp; }
            set { player1KeyUp = value; }
        }
        public string Player1KeyDown
        {
            get { return player1KeyDown; }
            set { player1KeyDown = value; }
        }
        public string Player1KeyLeft
        {
            get { return player1KeyLeft; }
            set { player1KeyLeft = value; }
        }
        public string Player1KeyRight
        {
            get { return player1KeyRight; }
            set { player1KeyRight = value; }
        }
        public string Player1KeyFire
        {
            get { return player1KeyFire; }
            set { player1KeyFire = value; }
        }
        public string Player1KeySpecial
        {
            get { return player1KeySpecial; }
            set { player1KeySpecial = value; }
        }
        public string Player2KeyUp
        {
            get { return player2KeyUp; }
            set { player2KeyUp = value; }
        }
        public string Player2KeyDown
        {
            get { return player2KeyDown; }
            set { player2KeyDown = value; }
        }
        public string Player2KeyLeft
        {
            get { return player2KeyLeft; }
            set { player2KeyLeft = value; }
        }
        public string Player2KeyRight
        {
            get { return player2KeyRight; }
            set { player2KeyRight = value; }
        }
        public string Player2KeyFire
        {
            get { return player2KeyFire; }
            set { player2KeyFire = value; }
        }
        public string Player2KeySpecial
        {
            get { return player2KeySpecial; }
            set { player2KeySpecial = value; }
        }
        public int Particles
        {
            get { return particles; }
            set { particles = value; }
        }
        public bool FPS
        {
            get { return fps; }
            set { fps = value; }
        }
        public int WorldSize
        {
            get { return worldSize; }
            set { worldSize = value; }
        }
        public int Asteroids
        {
            get { return asteroids; }
            set { asteroids = value; }
        }
        public int Enemies
        {
            get { return enemies; }
            set { enemies = value; }
        }
        public int Lives
        {
            get { return lives; }
            set { lives = value; }
        }
        public string Language
        {
            get { return language; }
            set { language = value; }
        }
        #endregion

        /// <summary>
        /// Arguments are assigned by position. Swapping two arguments of the same type, such as two
        /// key strings or two counts, still compiles but stores the wrong binding or count.
        /// </summary>
        public ConfigData(
            int resWidth, 
            int resHeight, 
            bool fullScreen, 
            int volumeMusic, 
            int volumeSfx,
            string p1Up,
            string p1Down,
            string p1Left,
            string p1Right,
            string p1Fire,
            string p1Special,
            string p2Up,
            string p2Down,
            string p2Left,
            string p2Right,
            string p2Fire,
            string p2Special,
            int particles,
            bool showFps,
            int worldSize,
            int asteroids,
            int enemies,
            int lives,
            string language
            )
        {
            resolutionWidth = resWidth;
            resolutionHeight = resHeight;
            fullscreenMode = fullScreen;
            // The this. prefix is needed wherever a parameter has the same name as its field.
            // Without it the parameter would be assigned to itself and the field would stay at its
            // default.
            this.volumeMusic = volumeMusic;
            this.volumeSfx = volumeSfx;
            player1KeyUp = p1Up;
            player1KeyDown = p1Down;
            player1KeyLeft = p1Left;
            player1KeyRight = p1Right;
            player1KeyFire = p1Fire;
            player1KeySpecial = p1Special;
            player2KeyUp = p2Up;
            player2KeyDown = p2Down;
            player2KeyLeft = p2Left;
            player2KeyRight = p2Right;
            player2KeyFire = p2Fire;
            player2KeySpecial = p2Special;
            this.particles = particles;
            fps = showFps;
            this.worldSize = worldSize;
            this.asteroids = asteroids;
            this.enemies = enemies;
            this.lives = lives;
            this.language = language;
        }
        /// <summary>
        /// Outside code has to use the full constructor. An instance made through this private one,
        /// from inside the class or by reflection, has all ints at 0, all bools false and all
        /// strings null.
        /// </summary>
        private ConfigData() { }
    }
}
