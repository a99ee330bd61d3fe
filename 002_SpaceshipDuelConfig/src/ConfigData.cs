/*
 * Holds one set of game settings: screen resolution and window mode, music and effect volumes, six
 * key bindings for each of two players, particle level, FPS display, world size, asteroid, enemy
 * and life counts, and the interface language. The public constructor takes every value at once,
 * and each value can later be read or replaced through its property. Nothing is checked or limited
 * here, so any range or format rule must be kept by the code that fills or reads these values.
 */
using System;

namespace SpaceshipDuelConfig
{
    /// <summary>
    /// The attribute lets .NET runtime serialization save and restore an instance; that
    /// serialization works on the private fields below, so renaming or retyping a field changes the
    /// stored form.
    /// </summary>
    [Serializable]
    public class ConfigData
    {
        /// <summary>
        /// Copies each argument into its field unchanged, with no range checks and no copying of
        /// strings. Arguments follow the property order below, so swapping two same-typed
        /// arguments, such as width and height or two key names, compiles but stores the wrong
        /// setting.
        /// </summary>
        public ConfigData(int resWidth, int resHeight, bool fullScreen, int volumeMusic, int volumeSfx, string p1Up, string p1Down, string p1Left, string p1Right, string p1Fire, string p1Special, string p2Up, string p2Down, string p2Left, string p2Right, string p2Fire, string p2Special, int particles, bool showFps, int worldSize, int asteroids, int enemies, int lives, string language)
        {
            this.resolutionWidth = resWidth;
            this.resolutionHeight = resHeight;
            this.fullscreenMode = fullScreen;
            this.volumeMusic = volumeMusic;
            this.volumeSfx = volumeSfx;

            this.player1KeyUp = p1Up;
            this.player1KeyDown = p1Down;
            this.player1KeyLeft = p1Left;
            this.player1KeyRight = p1Right;
            this.player1KeyFire = p1Fire;
            this.player1KeySpecial = p1Special;

            this.player2KeyUp = p2Up;
            this.player2KeyDown = p2Down;
            this.player2KeyLeft = p2Left;
            this.player2KeyRight = p2Right;
            this.player2KeyFire = p2Fire;
            this.player2KeySpecial = p2Special;

            this.particles = particles;
            this.fps = showFps;

            this.worldSize = worldSize;
            this.asteroids = asteroids;
            this.enemies = enemies;
            this.lives = lives;

            this.language = language;
        }
        /// <summary>
        /// Because it is private, code outside the class must use the full constructor, which makes
        /// callers supply every setting.
        /// </summary>
        private ConfigData()
        {
        }

        /// <summary>
        /// Each property reads and writes its field directly, so assigning through a property is
        /// the same as the constructor's assignment and adds no validation.
        /// </summary>
        public int ResolutionWidth {
			get { return this.resolutionWidth; }
			set { this.resolutionWidth = value; }
		}
		public int ResolutionHeight {
			get { return this.resolutionHeight; }
			set { this.resolutionHeight = value; }
		}
		public bool FullscreenMode {
			get { return this.fullscreenMode; }
			set { this.fullscreenMode = value; }
		}
		public int VolumeMusic {
			get { return this.volumeMusic; }
			set { this.volumeMusic = value; }
		}
		public int VolumeSfx {
			get { return this.volumeSfx; }
			set { this.volumeSfx = value; }
		}

		/// <summary>
		/// Key bindings are kept as plain strings; this class does not check that a name is a real
		/// key or that two actions use different keys.
		/// </summary>
		public string Player1KeyUp {
			get { return this.player1KeyUp; }
			set { this.player1KeyUp = value; }
		}
		public string Player1KeyDown {
			get { return this.player1KeyDown; }
			set { this.player1KeyDown = value; }
		}
		public string Player1KeyLeft {
			get { return this.player1KeyLeft; }
			set { this.player1KeyLeft = value; }
		}
		public string Player1KeyRight {
			get { return this.player1KeyRight; }
			set { this.player1KeyRight = value; }
		}
		public string Player1KeyFire {
			get { return this.player1KeyFire; }
			set { this.player1KeyFire = value; }
		}
		public string Player1KeySpecial {
			get { return this.player1KeySpecial; }
			set { this.player1KeySpecial = value; }
		}

		public string Player2KeyUp {
			get { return this.player2KeyUp; }
			set { this.player2KeyUp = value; }
		}
		public string Player2KeyDown {
			get { return this.player2KeyDown; }
			set { this.player2KeyDown = value; }
		}
		public string Player2KeyLeft {
			get { return this.player2KeyLeft; }
			set { this.player2KeyLeft = value; }
		}
		public string Player2KeyRight {
			get { return this.player2KeyRight; }
			set { this.player2KeyRight = value; }
		}
		public string Player2KeyFire {
			get { return this.player2KeyFire; }
			set { this.player2KeyFire = value; }
		}
		public string Player2KeySpecial {
			get { return this.player2KeySpecial; }
			set { this.player2KeySpecial = value; }
		}

		public int Particles {
			get { return this.particles; }
			set { this.particles = value; }
		}
		/// <summary>
		/// Backed by the field filled from the constructor's showFps argument.
		/// </summary>
		public bool FPS {
			get { return this.fps; }
			set { this.fps = value; }
		}

		public int WorldSize {
			get { return this.worldSize; }
			set { this.worldSize = value; }
		}
		public int Asteroids {
			get { return this.asteroids; }
			set { this.asteroids = value; }
		}
		public int Enemies {
			get { return this.enemies; }
			set { this.enemies = value; }
		}
		public int Lives {
			get { return this.lives; }
			set { this.lives = value; }
		}

		/// <summary>
		/// Dictionary translates only for "Deutsch" or "English", so any other value here makes its
		/// lookups return "Language missing".
		/// </summary>
		public string Language {
			get { return this.language; }
			set { this.language = value; }
		}

		/// <summary>
		/// The field names are part of what the serializer saves.
		/// </summary>
		private int resolutionWidth;
		private int resolutionHeight;
		private bool fullscreenMode;
		private int volumeMusic;
		private int volumeSfx;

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

		private string language;
	}
}
