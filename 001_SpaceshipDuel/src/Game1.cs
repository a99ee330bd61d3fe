/*
 * Runs a two-player split-screen duel on a square world whose edges wrap around, so it behaves
 * like a torus. Update drives a state machine: Loading, then TitleScreen, then GameRunning, which
 * toggles with GamePaused and leads to GameOver, which returns to TitleScreen; Escape or a pad's
 * Back button exits from any state. Each running frame first resolves collisions, then updates
 * every object list, removes flagged objects and tops each list back up to a cap taken from the
 * configuration. Draw renders each player's camera into its own half of the screen and draws every
 * object nine times so things near an edge also appear across the seam. The HUD is drawn last over
 * the whole screen. The lists are shared state: player ships add to their own bullet list and to
 * atomRockets, while turrets, aliens and exploding mines add to bulletsEnemies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using NVorbis;

namespace SpaceshipDuel
{
   /// <summary>
   /// This is the main type for your game
   /// </summary>
   public class Game1 : Microsoft.Xna.Framework.Game
   {
      GraphicsDeviceManager graphics;   // Graphikgeräte-Manager
      SpriteBatch spriteBatch;          // für 2D-Sprites — Spielevariablen
      Viewport defaultViewport;         // ist der gesamte Bildschirm
      Viewport leftViewport;            // für linke Hälfte (Player 1)
      Viewport rightViewport;           // für rechte Hälfte (Player 2)
      /// <summary>
      /// Set in LoadContent from the back buffer size. Enemy explosion sounds play only when the
      /// explosion lies within this distance of either ship.
      /// </summary>
      double viewRadius;                // Abschneideradius für Laser usw. (wird auf "aktuelle Bildschirmauflösung" gesetzt)

      #region Fields

      /// <summary>
      /// Both ships are rebuilt by StartGame. Spawn placement, collisions, cameras and drawing all
      /// read them, so none of those may run before InitPlayer1 and InitPlayer2.
      /// </summary>
      PlayerShip ship1;
      PlayerShip ship2;
      /// <summary>
      /// There is one camera per half screen. Each follows its ship's center and rotation, and its
      /// transform is used for that half's sprite batch.
      /// </summary>
      Camera camera1, camera2;
      Random rnd;
      /// <summary>
      /// Set only by StartGame through GetWorldSize. It stays 0 until then, and Draw clears to red
      /// while it is 0. Every value is a multiple of 2048.
      /// </summary>
      int worldSize; // width and height of quadratic world (for torus structure)

      /// <summary>
      /// Each list is passed by ref to the matching PlayerShip when the ship is built, and every
      /// frame it goes into CollisionDetection.Bullets.
      /// </summary>
      List<Bullet> bulletsPlayer1;
      List<Bullet> bulletsPlayer2;
      /// <summary>
      /// Shared by every enemy source: turrets and alien ships receive it by ref at creation, and
      /// MineExplodes appends its bullet rings to it. UpdateBullets removes bullets that flag
      /// DestroyMe.
      /// </summary>
      List<Bullet> bulletsEnemies;
      /// <summary>
      /// Holds timed events as well as visuals. A finished ship explosion respawns the ship, a
      /// finished warp effect moves or restores the ship, and a finished atom shockwave deals area
      /// damage (see UpdateExplosions).
      /// </summary>
      List<Explosion> explosions;
      List<Upgrade> upgrades;
      List<Asteroid> asteroids;
      List<Mine> mines;
      List<Particle> particles;
      List<Turret> turrets;
      List<AlienShip1> alienShips1;
      List<AlienShip2> alienShips2;
      List<AlienShip3> alienShips3;
      List<AlienShip4> alienShips4;
      /// <summary>
      /// Passed by ref to both player ships. UpdateAtomRockets turns each finished rocket into a
      /// shockwave plus a cluster of explosions.
      /// </summary>
      List<AtomRocket> atomRockets;

      /// <summary>
      /// Recreated by StartGame with the current worldSize. UpdateRadar refills its object list
      /// each frame, and DrawSprites draws it once per half.
      /// </summary>
      Radar radar;
      SpriteFont font;

      /// <summary>
      /// DrawHUD increments framecount on each drawn frame while FPS display is on. When fpsTimer
      /// elapses, Update copies the count into framecountdisplay and resets it, so the shown number
      /// is the frames counted in the last timer period.
      /// </summary>
      int framecount;
      int framecountdisplay;

      WaitTimer fpsTimer;

      /// <summary>
      /// The current phase. Update and Draw both switch on it, and a change made in Update takes
      /// effect in the same frame's Draw.
      /// </summary>
      GameStates gameState;

      /// <summary>
      /// An edge latch for the Space key, shared by UpdateGameRunning and UpdateGamePaused. It
      /// records whether Space has been released since the last pause toggle, so one long press
      /// switches state only once.
      /// </summary>
      bool gameIsPaused;
      /// <summary>
      /// Set by DrawLoadScreen after the loading text has been drawn. UpdateLoading waits for it,
      /// so the blocking sound load begins only once that text is on screen.
      /// </summary>
      bool loadSound;

      #endregion


      /// <summary>
      /// Konstruktor
      /// </summary>
      public Game1()
      {
         // The graphics manager is created in the constructor so that the device exists when the
         // framework calls Initialize and then LoadContent.
         graphics = new GraphicsDeviceManager(this);
         Content.RootDirectory = "Content";

         // This one generator drives world size, spawn positions, asteroid and upgrade types,
         // child offsets and particle jitter. It is also handed to every asteroid and mine.
         rnd = new Random();

         framecount = 0;
         framecountdisplay = 0;
         // Update feeds this timer the elapsed game seconds of each running frame while FPS
         // display is enabled.
         fpsTimer = new WaitTimer(1);

         // Starting in Loading means the first frames show the loading screen before any sound is
         // loaded (see UpdateLoading and DrawLoadScreen).
         gameState = GameStates.Loading;
         loadSound = false;
      }

      #region Destructor

      /// <summary>
      /// Destruktor
      /// </summary>
      ~Game1()
      {
         // clear all lists
         bulletsPlayer1.Clear();
         bulletsPlayer2.Clear();
         bulletsEnemies.Clear();
         explosions.Clear();
         upgrades.Clear();
         asteroids.Clear();
         mines.Clear();
         particles.Clear();
         turrets.Clear();
         alienShips1.Clear();
         alienShips2.Clear();
         alienShips3.Clear();
         alienShips4.Clear();
         atomRockets.Clear();
      }

      #endregion

      // --------------------------------------------------------------------------------
      #region Initialize, LoadContent, UnloadContent

      /// <summary>
      /// Allows the game to perform any initialization it needs to before starting to run.
      /// This is where it can query for any required services and load any non-graphic
      /// related content.  Calling base.Initialize will enumerate through any components
      /// and initialize them as well.
      /// </summary>
      protected override void Initialize()
      {
         // Only the base call happens here. In the framework's lifecycle base.Initialize then
         // calls LoadContent, where all real setup is done.
         base.Initialize();


      }

      /// <summary>
      /// LoadContent will be called once per game and is the place to load
      /// all of your content.
      /// </summary>
      protected override void LoadContent()
      {
         // Fenstergröße von Config übernehmen
         bool fullscreen = true;
         // GetResolution fills x, y and fullscreen by ref. If it returns false, the else branch
         // uses the desktop resolution in full screen.
         int x = 0, y = 0;
         if (ConfigDataHelper.GetResolution(ref x, ref y, ref fullscreen))
         {
            //Auto Resolution
            if ((x < 640) || (y < 480))
            { 
               // A configured size below 640 wide or 480 high is read as automatic, so 0x0 or
               // 800x400 both take the current desktop display mode.
               graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
               graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            }               
            else // Resolution
            {
               graphics.PreferredBackBufferWidth = x;
               graphics.PreferredBackBufferHeight = y;
            }
            // ApplyChanges sets the back buffer size first, and ToggleFullScreen then switches the
            // window mode when the config asks for full screen.
            graphics.ApplyChanges();
            if (fullscreen)
               graphics.ToggleFullScreen();
         }
         else
         {
            // Without a usable config the game always starts at desktop resolution in full screen.
            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            graphics.ApplyChanges();
            graphics.ToggleFullScreen();
         }

         // This is half the diagonal of one player's half screen: sqrt((height/2)^2 +
         // (width/4)^2). Integer division happens before Math.Pow. For example, 1920x1080 gives
         // sqrt(540^2 + 480^2) = sqrt(522000), about 722.5.
         viewRadius = Math.Sqrt(Math.Pow(graphics.PreferredBackBufferHeight / 2, 2) + Math.Pow(graphics.PreferredBackBufferWidth / 4, 2));

         // Create a new SpriteBatch, which can be used to draw textures.
         spriteBatch = new SpriteBatch(GraphicsDevice);

         // isMouseVisible on false
         this.IsMouseVisible = false;

         // The font is needed by the loading, HUD and FPS text. It is loaded before the first
         // Draw, which shows the loading screen.
         font = Content.Load<SpriteFont>("Fonts/SpriteFont1");

         // Create screen pieces (split screen)
         CreateViewports();

         // initialize TextureProvider
         TextureProvider.Content = this.Content;
         // TextureProvider is set up before StartGame because StartGame and every spawn method
         // read its textures. CreateViewports runs above it, after ApplyChanges, so the viewport
         // matches the chosen resolution.
         TextureProvider.GfxDev = this.GraphicsDevice;
         TextureProvider.InitializeData();


         // Initialize cameras
         camera1 = new Camera();
         // Both cameras exist before the first running frame, because UpdateGameRunning updates
         // them right after the ships move.
         camera2 = new Camera();

         // start game object
         StartGame();

         // intial the state
         gameIsPaused = false;
      }


      /// <summary>
      /// UnloadContent will be called once per game and is the place to unload
      /// all content.
      /// </summary>
      protected override void UnloadContent()
      {
         // Releases everything loaded through the content manager, including the font.
         Content.Unload();
      }
      #endregion

      // --------------------------------------------------------------------------------
      #region basic game stuff

      /// <summary>
      /// getting Worldsize out of Gameoption
      /// </summary>
      private int GetWorldSize()
      {
         // Maps the configured index to an edge length in pixels. Index 0 and any unknown index
         // choose randomly: rnd.Next(2, 5) gives 2, 3 or 4, so the size is 4096, 6144 or 8192.
         // Every result is a multiple of 2048, which lets DrawBackground tile the world exactly.
         int x;
         switch (ConfigDataHelper.WorldSize)
         {
            case 0:
               x = rnd.Next(2, 5) * 2048;
               break;
            case 1:
               x = 4096;
               break;
            case 2:
               x = 6144;
               break;
            case 3:
               x = 8192;
               break;
            case 4:
               x = 10240;
               break;
            case 5:
               x = 16384;
               break;
            default:
               x = rnd.Next(2, 5) * 2048;
               break;
         }
         return x;
      }
      #endregion

      // helper functions
      /// <summary>
      /// calculate maximal number of Asteroids
      /// </summary>
      private int GetMaxNumberOfAsteroids()
      {
         // The cap scales with the raw WorldSize index plus one, not with the edge length from
         // GetWorldSize. For example, normal (2) with WorldSize 3 gives 11 * 4 = 44. A random
         // world (index 0) always uses factor 1, whatever size was drawn. Unknown values share the
         // normal case through default.
         switch (ConfigDataHelper.Asteroids)
         {
            case 0: // none
               return 0;
            case 1: //rare
               return 5 * (ConfigDataHelper.WorldSize + 1);
            default:
            case 2: // normal
               return 11 * (ConfigDataHelper.WorldSize + 1);
            case 3: // many
               return 15 * (ConfigDataHelper.WorldSize + 1);
            case 4: // asteroidstorm
               return 20 * (ConfigDataHelper.WorldSize + 1);
         }
      }
      /// <summary>
      /// calculate maximal number of Enemies
      /// </summary>
      private int GetMaxNumberOfEnemies()
      {
         // This cap is used separately for mines and for turrets, and halved for each of the four
         // alien kinds. For example, many (3) with WorldSize 1 gives 10 * 2 = 20 mines, 20 turrets
         // and 10 ships of each alien kind.
         switch (ConfigDataHelper.Enemies)
         {
            case 0: // none
               return 0;
            case 1: // rare
               return 2 * (ConfigDataHelper.WorldSize + 1);
            default:
            case 2: // normal
               return 6 * (ConfigDataHelper.WorldSize + 1);
            case 3: // many
               return 10 * (ConfigDataHelper.WorldSize + 1);
            case 4: // enemy assault
               return 15 * (ConfigDataHelper.WorldSize + 1);
         }
      }

      /// <summary>
      /// starting a new game
      /// </summary>
      private void StartGame()
      {
         // get world size and create lists
         worldSize = GetWorldSize();
         // Fresh lists replace any left from an earlier round, so a game started from the title
         // screen begins with an empty world.
         bulletsPlayer1 = new List<Bullet>();
         bulletsPlayer2 = new List<Bullet>();
         bulletsEnemies = new List<Bullet>();
         explosions = new List<Explosion>();
         upgrades = new List<Upgrade>();
         asteroids = new List<Asteroid>();
         mines = new List<Mine>();
         particles = new List<Particle>();
         turrets = new List<Turret>();
         alienShips1 = new List<AlienShip1>();
         alienShips2 = new List<AlienShip2>();
         alienShips3 = new List<AlienShip3>();
         alienShips4 = new List<AlienShip4>();
         atomRockets = new List<AtomRocket>();

         // create both players at free random positions
         InitPlayer1();
         // The players are created before anything else is spawned, because
         // GenerateNewObjectPosition measures the distance to both ship centers. Player 2 comes
         // second so its placement can keep clear of ship 1.
         InitPlayer2();
         // start the radar with default values
         radar = new Radar(TextureProvider.TexPixel, worldSize);
         // some bonusitems
         SpawnNewUpgrades();
         // asteroids and enemies
         SpawnNewAsteroids();
         // These fill every list to its cap at the start. The same methods run every frame from
         // UpdateCollisionDetection, UpdateAsteroids and UpdateParticles to refill the lists.
         SpawnNewMines();
         SpawnNewTurrets();
         SpawnNewAlienShips();
      }

      /// <summary>
      /// add asteroids if needed
      /// </summary>
      private void SpawnNewAsteroids()
      {
         // max Number of Asteroids
         int max = GetMaxNumberOfAsteroids();
         // Only the shortfall is created: with a cap of 22 and 19 asteroids alive, three are
         // added. Nothing is removed when the count is above the cap, for example after a split
         // has added children.
         int count = asteroids.Count;

         // spawn new asteroids
         if (count < max)
         {
            AsteroidSize randomType;

            for (int i = count; i < max; i++)
            {
               // rnd.Next(3) yields 0 to 2, which picks one of the first three AsteroidSize
               // values. Each case pairs that size with the matching texture.
               randomType = (AsteroidSize)rnd.Next(3);
               Vector2 randomPosition = GenerateNewObjectPosition();
               switch (randomType)
               {
                  case AsteroidSize.big:
                     asteroids.Add(new Asteroid(TextureProvider.TexAsteroidBig, randomPosition, worldSize, randomType, rnd));
                     break;
                  case AsteroidSize.medium:
                     asteroids.Add(new Asteroid(TextureProvider.TexAsteroidMedium, randomPosition, worldSize, randomType, rnd));
                     break;
                  case AsteroidSize.small:
                     asteroids.Add(new Asteroid(TextureProvider.TexAsteroidSmall, randomPosition, worldSize, randomType, rnd));
                     break;
               }
            }
         }
      }

      /// <summary>
      /// add bonus items
      /// </summary>
      private void SpawnNewUpgrades()
      {
         // The cap is a fixed 30 and does not depend on the configuration. Each new upgrade gets
         // one of the first four UpgadeTypes values and a position away from both ships.
         int maxUpgrades = 30;
         int currentUpgrades = upgrades.Count;

         if (currentUpgrades < maxUpgrades)
         {
            for (int i = currentUpgrades; i < maxUpgrades; i++)
            {
               upgrades.Add(new Upgrade(TextureProvider.TexUpgrades, GenerateNewObjectPosition(), (UpgadeTypes)rnd.Next(4)));
            }
         }
      }
      /// <summary>
      /// add mines if needed
      /// </summary>
      private void SpawnNewMines()
      {
         // max Number of mines
         int max = GetMaxNumberOfEnemies();
         // Mines use the full enemy cap, and the missing ones are placed away from both players.
         int count = mines.Count;

         // generate mines
         if (count < max)
         {
            for (int i = count; i < max; i++)
            {
               mines.Add(new Mine(TextureProvider.TexMine, GenerateNewObjectPosition(), worldSize, rnd));
            }
         }
      }
      /// <summary>
      /// add engine particles
      /// </summary>
      private void SpawnNewParticles()
      {
         // Maps the Particles setting to a cap of 0, 200, 500, 1000 or 5000. Setting 0 and unknown
         // values give 0, so the loop below never runs and engines leave no trail.
         int max;
         switch (ConfigDataHelper.Particles)
         {
            case 1:
               max = 200;
               break;
            case 2:
               max = 500;
               break;
            case 3:
               max = 1000;
               break;
            case 4:
               max = 5000;
               break;
            case 0:
            default:
               max = 0;
               break;
         }

         int count = particles.Count;

         // add new particles
         if (count < max)
         {
            float life;
            int offset;
            int randOffset;
            int randHeight;

            Vector2 direction;
            Vector2 ortho;
            Vector2 start;

            // Each pass emits one particle per alive player ship and one per alien ship, and i
            // advances by 2 plus the alien count to match. For example, with cap 500, 300
            // particles alive and 8 aliens, i steps 300, 310, ..., 490: 20 passes and up to 200
            // new particles. If the count is not aligned to the step, the last pass can go
            // slightly over the cap.
            for (int i = count; i < max; i = i + 2 + alienShips1.Count + alienShips2.Count + alienShips3.Count + alienShips4.Count)
            {
               if (ship1.CurrentShipState == ShipState.Alive)
               {
                  // TexParticle is a line 6 pixels long, which later will be elongated up to 17 pixel dependent on direction length
                  life = (float)(rnd.Next(5) + 1) / 10;
                  // life lies between 0.1 and 0.5 and scales the backward velocity. offset lies
                  // between 30 and 29 + max/10 and is passed divided by 100; with a cap of 500
                  // that is 0.30 to 0.79.
                  offset = rnd.Next(max / 10) + 30;
                  randOffset = rnd.Next(25) - 12;
                  randHeight = rnd.Next(9) - 4;

                  // A rotation of 0 gives direction (0, -1), up the screen. ortho is that vector
                  // turned 90 degrees, so randOffset (-12 to 12) spreads particles across the
                  // exhaust and randHeight (-4 to 4) along it. start lands 16 to 24 pixels behind
                  // the center, and the velocity points backward.
                  direction = new Vector2((float)(Math.Sin(ship1.RotationAngle)), (float)(-Math.Cos(ship1.RotationAngle)));
                  direction.Normalize();
                  ortho = new Vector2(-direction.Y, direction.X);
                  start = ship1.Center + direction * (-20 + randHeight);
                  particles.Add(new Particle(TextureProvider.TexParticle, start + ortho * randOffset, (float)offset / 100, direction * -life, ParticleType.Ship1RocketEngine));
               }

               if (ship2.CurrentShipState == ShipState.Alive)
               {
                  // TexParticle is a line 6 pixels long, which later will be elongated up to 17 pixel dependent on direction length
                  life = (float)(rnd.Next(5) + 1) / 10;
                  offset = rnd.Next(max / 10) + 30;
                  // Player 2's exhaust is narrower (sideways spread -5 to 5) and starts farther
                  // back, 23 to 31 pixels behind the center.
                  randOffset = rnd.Next(11) - 5;
                  randHeight = rnd.Next(9) - 4;

                  direction = new Vector2((float)(Math.Sin(ship2.RotationAngle)), (float)(-Math.Cos(ship2.RotationAngle)));
                  direction.Normalize();
                  ortho = new Vector2(-direction.Y, direction.X);
                  start = ship2.Center + direction * (-27 + randHeight);
                  particles.Add(new Particle(TextureProvider.TexParticle, start + ortho * randOffset, (float)offset / 100, direction * -life, ParticleType.Ship2RocketEngine));
               }

               // Alien engines use player 1's geometry but the AlienEngine type. CheckForKill,
               // which flags only player engine particles, never touches them.
               for (int a = 0; a < alienShips1.Count; a++)
               {
                  // TexParticle is a line 6 pixels long, which later will be elongated up to 17 pixel dependent on direction length
                  life = (float)(rnd.Next(5) + 1) / 10;
                  offset = rnd.Next(max / 10) + 30;
                  randOffset = rnd.Next(25) - 12;
                  randHeight = rnd.Next(9) - 4;

                  direction = new Vector2((float)(Math.Sin(alienShips1[a].RotationAngle)), (float)(-Math.Cos(alienShips1[a].RotationAngle)));
                  direction.Normalize();
                  ortho = new Vector2(-direction.Y, direction.X);
                  start = alienShips1[a].Center + direction * (-20 + randHeight);
                  particles.Add(new Particle(TextureProvider.TexParticle, start + ortho * randOffset, (float)offset / 100, direction * -life, ParticleType.AlienEngine));
               }

               for (int a = 0; a < alienShips2.Count; a++)
               {
                  // TexParticle is a line 6 pixels long, which later will be elongated up to 17 pixel dependent on direction length
                  life = (float)(rnd.Next(5) + 1) / 10;
                  offset = rnd.Next(max / 10) + 30;
                  randOffset = rnd.Next(25) - 12;
                  randHeight = rnd.Next(9) - 4;

                  direction = new Vector2((float)(Math.Sin(alienShips2[a].RotationAngle)), (float)(-Math.Cos(alienShips2[a].RotationAngle)));
                  direction.Normalize();
                  ortho = new Vector2(-direction.Y, direction.X);
                  start = alienShips2[a].Center + direction * (-20 + randHeight);
                  particles.Add(new Particle(TextureProvider.TexParticle, start + ortho * randOffset, (float)offset / 100, direction * -life, ParticleType.AlienEngine));
               }

               for (int a = 0; a < alienShips3.Count; a++)
               {
                  // TexParticle is a line 6 pixels long, which later will be elongated up to 17 pixel dependent on direction length
                  life = (float)(rnd.Next(5) + 1) / 10;
                  offset = rnd.Next(max / 10) + 30;
                  randOffset = rnd.Next(25) - 12;
                  randHeight = rnd.Next(9) - 4;

                  direction = new Vector2((float)(Math.Sin(alienShips3[a].RotationAngle)), (float)(-Math.Cos(alienShips3[a].RotationAngle)));
                  direction.Normalize();
                  ortho = new Vector2(-direction.Y, direction.X);
                  start = alienShips3[a].Center + direction * (-20 + randHeight);
                  particles.Add(new Particle(TextureProvider.TexParticle, start + ortho * randOffset, (float)offset / 100, direction * -life, ParticleType.AlienEngine));
               }

               for (int a = 0; a < alienShips4.Count; a++)
               {
                  // TexParticle is a line 6 pixels long, which later will be elongated up to 17 pixel dependent on direction length
                  life = (float)(rnd.Next(5) + 1) / 10;
                  offset = rnd.Next(max / 10) + 30;
                  randOffset = rnd.Next(25) - 12;
                  randHeight = rnd.Next(9) - 4;

                  direction = new Vector2((float)(Math.Sin(alienShips4[a].RotationAngle)), (float)(-Math.Cos(alienShips4[a].RotationAngle)));
                  direction.Normalize();
                  ortho = new Vector2(-direction.Y, direction.X);
                  start = alienShips4[a].Center + direction * (-20 + randHeight);
                  particles.Add(new Particle(TextureProvider.TexParticle, start + ortho * randOffset, (float)offset / 100, direction * -life, ParticleType.AlienEngine));
               }
            }
         }
      }
      /// <summary>
      /// add new turrets if needed
      /// </summary>
      private void SpawnNewTurrets()
      {
         // max Number of turrets
         int max = GetMaxNumberOfEnemies();
         // Turrets get the shared enemy bullet list by ref so their shots enter bulletsEnemies.
         int count = turrets.Count;

         // generate turrets
         if (count < max)
         {
            for (int i = count; i < max; i++)
            {
               turrets.Add(new Turret(TextureProvider.TexTurret, TextureProvider.TexBulletEnemy, GenerateNewObjectPosition(), worldSize, ref bulletsEnemies));
            }
         }
      }
      /// <summary>
      /// add new aliens if needed
      /// </summary>
      private void SpawnNewAlienShips()
      {
         // max Number of alien ships per type
         int max = GetMaxNumberOfEnemies() / 2;
         // Each of the four alien kinds gets half the enemy cap, rounded down by integer division.
         // For example, enemy assault (4) with WorldSize 0 gives 15 / 2 = 7 ships of each kind.
         int count = alienShips1.Count;

         // generate alien ships
         if (count < max)
         {
            for (int i = count; i < max; i++)
            {
               alienShips1.Add(new AlienShip1(TextureProvider.TexAlien1, TextureProvider.TexBulletEnemy, GenerateNewObjectPosition(), worldSize, ref bulletsEnemies));
            }
         }

         count = alienShips2.Count;
         if (count < max)
         {
            for (int i = count; i < max; i++)
            {
               alienShips2.Add(new AlienShip2(TextureProvider.TexAlien2, TextureProvider.TexBulletEnemy, GenerateNewObjectPosition(), worldSize, ref bulletsEnemies));
            }
         }
         count = alienShips3.Count;
         if (count < max)
         {
            for (int i = count; i < max; i++)
            {
               alienShips3.Add(new AlienShip3(TextureProvider.TexAlien3, TextureProvider.TexBulletEnemy, GenerateNewObjectPosition(), worldSize, ref bulletsEnemies));
            }
         }
         count = alienShips4.Count;
         if (count < max)
         {
            for (int i = count; i < max; i++)
            {
               alienShips4.Add(new AlienShip4(TextureProvider.TexAlien4, TextureProvider.TexBulletEnemy, GenerateNewObjectPosition(), worldSize, ref bulletsEnemies));
            }
         }
      }
      /// <summary>
      /// creating starship 1 on laftviewport
      /// </summary>
      private void InitPlayer1()
      {
         // The current ship1, which is null on the first call, is passed so that
         // GenerateNewShipPosition can tell by reference which player it is placing and which
         // other ship to keep away from.
         Vector2 pos = GenerateNewShipPosition(ship1);

         ship1 = new PlayerShip(
            TextureProvider.TexShipPlayer1, TextureProvider.TexShieldPlayer1, TextureProvider.TexBulletPlayer1,
            pos, worldSize, ref bulletsPlayer1,	// start position
            1, ref atomRockets, ConfigDataHelper.Lives); // player index for keyborad and number of lifes left
      }
      /// <summary>
      /// creating starship 2 on rightviewport
      /// </summary>
      private void InitPlayer2()
      {
         // By now ship1 exists. On the first game ship2 is still null and equals the parameter, so
         // the ship2 branch applies and this spawn keeps clear of ship 1.
         Vector2 pos = GenerateNewShipPosition(ship2);

         ship2 = new PlayerShip(
            TextureProvider.TexShipPlayer2, TextureProvider.TexShieldPlayer2, TextureProvider.TexBulletPlayer2,
            pos, worldSize, ref bulletsPlayer2,	// start position
            2, ref atomRockets, ConfigDataHelper.Lives); // player index for keyborad and number of lifes left
      }

      /// <summary>
      /// Split screen data structure
      /// </summary>
      private void CreateViewports()
      {
         // Takes the device viewport that already reflects the resolution applied in LoadContent.
         defaultViewport = GraphicsDevice.Viewport;

         // Create views
         leftViewport = defaultViewport;
         rightViewport = defaultViewport;

         // Split screen vertically
         leftViewport.Width = leftViewport.Width / 2;
         rightViewport.Width = rightViewport.Width / 2;
         // Integer halving: at width 1366 each half is 683 wide and the right half starts at x
         // 683. At an odd width such as 1365 both halves are 682 wide, and the last column belongs
         // to neither.
         rightViewport.X = leftViewport.Width;
      }

      /// <summary>
      /// checking spawn and distance criteria for new asteroids, mines and other enemies
      /// </summary>
      private Vector2 GenerateNewObjectPosition()
      {
//--v0.6.11-->--- Smart Spawning (not at distance to players) ---
         int x, y;

         int tries = 0;
         // The minimum distance from both players is 600, or half the screen height plus 100 if
         // that is larger; at a height of 1440 it is 820. On every 20th try (tries 19, 39, ...) it
         // drops by 50. Once it reaches 0 or below, every point passes, so the loop always ends,
         // even on a small or crowded world.
         int distance = Math.Max(600, graphics.PreferredBackBufferHeight / 2 + 100);

         do
         {
            if (tries % 20 == 19)
               distance -= 50;

            // rnd.Next(worldSize) yields 0 to worldSize - 1, so positions always lie inside the
            // world square. GetDistance measures across the wrap, so a point near one edge counts
            // as close to a ship near the opposite edge.
            x = rnd.Next(worldSize);
            y = rnd.Next(worldSize);

            tries++;
         } while ((GetDistance(ship1.Center, x, y) < distance) || (GetDistance(ship2.Center, x, y) < distance));

         return new Vector2(x, y);
      }
      /// <summary>
      /// Smart Spawning / position for respawning ships
      /// </summary>
      private Vector2 GenerateNewShipPosition(PlayerShip ship)
      {
         // check for respawning ship on the other ship (in combat area or friend ship)
         int x, y;
         int tries = 0;
         // Here the tolerance grows: every 50th try adds 50, which is subtracted from each
         // required clearance. Clearances start at 1000 from the other player, 250 from asteroids
         // and 500 from mines, turrets and aliens. After 100 tries distance is 100, so they become
         // 900, 150 and 400.
         int distance = 0;
         bool overlapping;

         do
         {
            if (tries % 50 == 49)
               distance += 50;

            // overlapping is reset on every attempt. Any one check below can set it, and the
            // attempt repeats until no check does.
            overlapping = false;

            // The player check uses reference equality: ship == ship1 measures against ship2, and
            // ship == ship2 against ship1. On the very first InitPlayer1 ship2 is null, so no
            // player check applies at all.
            x = rnd.Next(worldSize);
            y = rnd.Next(worldSize);

            // only for respawning ship1
            if ((ship2 != null) && (ship == ship1) && (GetDistance(ship2.Center, x, y) < 1000 - distance))
               overlapping = true;

            // only for respawning ship2
            if ((ship1 != null) && (ship == ship2) && (GetDistance(ship1.Center, x, y) < 1000 - distance))
               overlapping = true;

            // asteroids
            for (int i = 0; i < asteroids.Count; i++)
               if (GetDistance(asteroids[i].Center, x, y) < 250 - distance)
               {
                  // One conflict is enough, so the scan of this list stops at the first close
                  // asteroid. The later lists are still scanned but can never clear the flag.
                  overlapping = true;
                  break;
               }

            // mines
            for (int i = 0; i < mines.Count; i++)
               if (GetDistance(mines[i].Center, x, y) < 500 - distance)
               {
                  overlapping = true;
                  break;
               }

            // turrets
            for (int i = 0; i < turrets.Count; i++)
               if (GetDistance(turrets[i].Center, x, y) < 500 - distance)
               {
                  overlapping = true;
                  break;
               }

            // aliens type 1
            for (int i = 0; i < alienShips1.Count; i++)
               if (GetDistance(alienShips1[i].Center, x, y) < 500 - distance)
               {
                  overlapping = true;
                  break;
               }

            // aliens type 2
            for (int i = 0; i < alienShips2.Count; i++)
               if (GetDistance(alienShips2[i].Center, x, y) < 500 - distance)
               {
                  overlapping = true;
                  break;
               }

            // aliens type 3
            for (int i = 0; i < alienShips3.Count; i++)
               if (GetDistance(alienShips3[i].Center, x, y) < 500 - distance)
               {
                  overlapping = true;
                  break;
               }

            // aliens type 4
            for (int i = 0; i < alienShips4.Count; i++)
               if (GetDistance(alienShips4[i].Center, x, y) < 500 - distance)
               {
                  overlapping = true;
                  break;
               }

            tries++;
         } while (overlapping == true);

         return new Vector2(x, y);
      }

      /// <summary>
      /// calculate distance between two objects
      /// </summary>
      /// <param name="object1Position">with torus situation</param>
      /// <param name="object2Position">with torus situation</param>    
      private float GetDistance(Vector2 object1Position, Vector2 object2Position)
      {
         // Both overloads pass worldSize to CollisionHelper so that distances account for the
         // wrap-around. They differ only in whether the second point comes as a Vector2 or as two
         // integers.
         return CollisionHelper.GetDistance(object1Position, object2Position, worldSize);
      }
      /// <summary>
      /// calculate distance between two objects
      /// </summary>
      /// <param name="object1Position">with torus situation</param>
      /// <param name="object2X">without torus pre-calculation</param>
      /// <param name="object2Y">without torus pre-calculation</param>
      private float GetDistance(Vector2 object1Position, int object2X, int object2Y)
      {
         return CollisionHelper.GetDistance(object1Position, object2X, object2Y, worldSize);
      }

      #region Update and Draw
      /// <summary>
      /// Allows the game to run logic such as updating the world,
      /// checking for collisions, gathering input, and playing audio.
      /// </summary>
      /// <param name="gameTime">Provides a snapshot of timing values.</param>
      protected override void Update(GameTime gameTime)
      {
         // Input is read once per frame and passed down, so the exit check and every state handler
         // see the same snapshot.
         KeyboardState kbs = Keyboard.GetState();
         GamePadState gps1 = GamePad.GetState(PlayerIndex.One);
         GamePadState gps2 = GamePad.GetState(PlayerIndex.Two);

         // Allows the game to exit
         if (kbs.IsKeyDown(Keys.Escape) || gps1.IsConnected && gps1.Buttons.Back == ButtonState.Pressed
            || gps2.IsConnected && gps2.Buttons.Back == ButtonState.Pressed)
            gameState = GameStates.Exiting;

         // Escape or a connected pad's Back button sets Exiting before dispatch. Exiting has no
         // case of its own, so it falls to default and DoExitApplication runs in the same frame.
         // Because the check comes first, Escape exits instead of starting a game from the title
         // screen.
         switch (gameState)
         {
            case GameStates.Loading:
               UpdateLoading();
               break;
            case GameStates.TitleScreen:
               if (SoundProviderOgg.SfxMusicTitle.State != SoundState.Playing)
                  SoundProviderOgg.SfxMusicTitle.Play();
               // The title music is restarted whenever it is not playing, so it loops. Any pressed
               // key, even one still held, or Start on a connected pad begins a new game;
               // StartGame rebuilds the world from the current configuration.
               if (kbs.GetPressedKeys().Length > 0 || gps1.IsConnected && gps1.Buttons.Start == ButtonState.Pressed || gps2.IsConnected && gps2.Buttons.Start == ButtonState.Pressed)
               {
                  SoundProviderOgg.SfxMusicTitle.Stop();
                  StartGame();
                  gameState = GameStates.GameRunning;
               }
               break;
            case GameStates.GameRunning:
               UpdateGameRunning(gameTime, kbs, gps1, gps2);
               break;
            case GameStates.GamePaused:
               UpdateGamePaused(kbs, gps1, gps2);
               break;
            case GameStates.GameOver:
               // GameOverState receives gameTime and the back buffer height and reports when the
               // end screen is done. Control then returns to the title screen, which waits for
               // input before building a new world.
               if (GameOverState.GameOverElapsed(gameTime, graphics.PreferredBackBufferHeight))
               {
                  gameState = GameStates.TitleScreen;
               }
               break;
            default:
               DoExitApplication();
               break;
         }
      }

      protected void UpdateLoading()
      {
         // sound gets loaded one frame behind
         if (loadSound)
         {
            // Reached only after DrawLoadScreen has set the flag. The flag is cleared first, the
            // blocking sound load follows, and the title screen comes next.
            loadSound = false;
            SoundProviderOgg.InitializeData();
            gameState = GameStates.TitleScreen;
         }
      }

      protected void UpdateGameRunning(GameTime gameTime, KeyboardState kbs, GamePadState gps1, GamePadState gps2)
      {
         // ingame music
         if (SoundProviderOgg.SfxMusicIngame.State != SoundState.Playing)
            SoundProviderOgg.SfxMusicIngame.Play();

         // allow pausing by user
         if (kbs.IsKeyDown(Keys.Space) && gameIsPaused == false)
            gameState = GameStates.GamePaused;
         // This is the pause handshake with UpdateGamePaused. Pressing Space while the latch is
         // false pauses. In pause, releasing Space sets the latch; pressing it again resumes. Back
         // here, releasing Space clears the latch. A held key therefore toggles only once.
         if (kbs.IsKeyUp(Keys.Space) && gameIsPaused == true)
            gameIsPaused = false;

         //game over
         if (ship1.LifeCounter <= 0 || ship2.LifeCounter <= 0)
         {
            // One ship at zero or fewer lives ends the round. The rest of this frame's update
            // still runs; from the next frame Update takes the GameOver branch.
            if (SoundProviderOgg.SfxMusicIngame.State == SoundState.Playing)
               SoundProviderOgg.SfxMusicIngame.Stop();
            GameOverState.StartGameOver();
            gameState = GameStates.GameOver;
         }

         // framerate
         if (ConfigDataHelper.ShowFPS)
         {
            // The timer only advances while FPS display is on. The count itself is incremented in
            // DrawHUD, once per drawn frame.
            if (fpsTimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds))
            {
               framecountdisplay = framecount;
               framecount = 0;
            }
         }

         // processing AI and collision detection
         UpdateCollisionDetection();
         // Collisions above were resolved on last frame's positions, before anything moves.
         // Objects they flag are removed later in this frame by the matching Update* method. The
         // cameras follow the ships right after the ships move.
         UpdateParticles(gameTime);
         ship1.Update(kbs, gps1, ConfigDataHelper.Player1Keys, gameTime);
         ship2.Update(kbs, gps2, ConfigDataHelper.Player2Keys, gameTime);
         camera1.Update(ship1.Center, leftViewport.Width, leftViewport.Height, ship1.RotationAngle);
         camera2.Update(ship2.Center, rightViewport.Width, rightViewport.Height, ship2.RotationAngle);
         // Explosions update after the ships, so a ship that entered Warping during its own Update
         // gets its warp effect in this same frame.
         UpdateExplosions(gameTime); // warpspot and explosions
         UpdateAsteroids(gameTime);
         UpdateUpgrades();
         UpdateMines(gameTime);
         UpdateTurrets(gameTime);
         UpdateAlienShips(gameTime);
         UpdateAtomRockets(gameTime);
         UpdateBullets();
         // The radar runs last, so it lists objects after this frame's removals and spawns.
         UpdateRadar();

         base.Update(gameTime);
      }

      private void UpdateGamePaused(KeyboardState kbs, GamePadState gps1, GamePadState gps2)
      {
         // allow pausing by user
         if (kbs.IsKeyDown(Keys.Space) && gameIsPaused == true)
            gameState = GameStates.GameRunning;
         // This is the other half of the Space latch in UpdateGameRunning. Releasing Space while
         // paused arms the latch, and the next press resumes play.
         if (kbs.IsKeyUp(Keys.Space) && gameIsPaused == false)
            gameIsPaused = true;
      }
      /// <summary>
      /// updating radar with all objects
      /// </summary>
      private void UpdateRadar()
      {
         // reset list
         radar.ResetObjectList();
         // list all objects on map for radar
         for (int i = 0; i < upgrades.Count; i++)
            radar.UpdateObjectList(upgrades[i].Center, ship1.Center, ship2.Center);
         // The radar list is rebuilt from scratch every frame. Each object is offered together
         // with both ship centers.
         for (int i = 0; i < asteroids.Count; i++)
            radar.UpdateObjectList(asteroids[i].Center, ship1.Center, ship2.Center);
         for (int i = 0; i < mines.Count; i++)
            radar.UpdateObjectList(mines[i].Center, ship1.Center, ship2.Center);
         for (int i = 0; i < turrets.Count; i++)
            radar.UpdateObjectList(turrets[i].Center, ship1.Center, ship2.Center);
         for (int i = 0; i < alienShips1.Count; i++)
            radar.UpdateObjectList(alienShips1[i].Center, ship1.Center, ship2.Center);
         for (int i = 0; i < alienShips2.Count; i++)
            radar.UpdateObjectList(alienShips2[i].Center, ship1.Center, ship2.Center);
         for (int i = 0; i < alienShips3.Count; i++)
            radar.UpdateObjectList(alienShips3[i].Center, ship1.Center, ship2.Center);
         for (int i = 0; i < alienShips4.Count; i++)
            radar.UpdateObjectList(alienShips4[i].Center, ship1.Center, ship2.Center);
         for (int i = 0; i < atomRockets.Count; i++)
            radar.UpdateObjectList(atomRockets[i].Center, ship1.Center, ship2.Center);
      }
      /// <summary>
      /// updating bullets of enemies
      /// </summary>
      private void UpdateBullets()
      {
         //bullets of enemies
         for (int i = 0; i < bulletsEnemies.Count; i++)
         {
            // RemoveAt followed by i-- keeps the index on the element that slid into the freed
            // slot, so none is skipped. Every Update* loop below uses the same pattern.
            bulletsEnemies[i].Update();
            if (bulletsEnemies[i].DestroyMe)
            {
               bulletsEnemies.RemoveAt(i); // don't increase counter
               i--;
            }
         }
      }

      /// <summary>
      /// updating explosions with warp spots and shockwave of atomrocket
      /// </summary>
      private void UpdateExplosions(GameTime gameTime)
      {
         // Each flag records whether its ship already has a warp effect before anything is
         // removed. This way the check after the loop adds no second effect in the frame when one
         // warp effect finishes and hands over to the next.
         bool ship1WarpInList = false;
         bool ship2WarpInList = false;

         // update each and destroy it if it is not needed
         for (int i = 0; i < explosions.Count; i++)
         {
            if (explosions[i].Type == ExplosionType.ship1Warp)
               ship1WarpInList = true;
            if (explosions[i].Type == ExplosionType.ship2Warp)
               ship2WarpInList = true;

            explosions[i].Update(gameTime);

            if (explosions[i].DestroyMe == true)
            {
               // respawn ship follows after explosion ...
               // ... and new warp spots will be generated
               switch (explosions[i].Type)
               {
                  // When a ship's explosion animation ends, the ship respawns at a position chosen
                  // with the usual clearances from the other ship and from hazards.
                  case ExplosionType.ship1Explosion:
                     ship1.Respawn(GenerateNewShipPosition(ship1));
                     break;
                  case ExplosionType.ship2Explosion:
                     ship2.Respawn(GenerateNewShipPosition(ship2));
                     break;
                  // A warp runs as two effects. The first, with Reverse false, plays at the old
                  // spot; when it ends, the ship moves to a fresh spawn point and a reversed
                  // effect is added there. When that one ends, WarpJump(false) is called. The new
                  // effect is appended during this loop, so it is updated later in the same pass.
                  case ExplosionType.ship1Warp:
                     if (explosions[i].Reverse == true)
                        ship1.WarpJump(false);
                     else
                     {
                        ship1.Center = GenerateNewShipPosition(ship1);   //--v0.3->  new warp position
                        explosions.Add(new Explosion(TextureProvider.TexWarpPlayer1, ship1.Center, ExplosionType.ship1Warp, ship1.RotationAngle, true));
                     }
                     break;
                  case ExplosionType.ship2Warp:
                     if (explosions[i].Reverse == true)
                        ship2.WarpJump(false);
                     else
                     {
                        // Player 2 takes the same two-step warp, with its own warp texture.
                        ship2.Center = GenerateNewShipPosition(ship2);  //--v0.3->  new warp position
                        explosions.Add(new Explosion(TextureProvider.TexWarpPlayer2, ship2.Center, ExplosionType.ship2Warp, ship2.RotationAngle, true));
                     }
                     break;
                  // Atom rocket damage is applied once, when the shockwave animation finishes,
                  // from the shockwave's center to every object list and both ships.
                  case ExplosionType.atomShockwave:
                     // at the end of shockwave, asteroids and other objects get damaged
                     CollisionDetection.DistributeDamageOfAtomRocket(explosions[i].Center, asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, ship1, ship2, worldSize);
                     break;
                  default:
                     break;
               }
               // The finished effect is removed only after its case has run, because the cases
               // read its Type, Reverse and Center.
               explosions.RemoveAt(i); // don't increase counter
               i--;
            }
         }

         // special case, should only have 1 effect on list at any given time
         if (ship1.CurrentShipState == ShipState.Warping && ship1WarpInList == false)
            explosions.Add(new Explosion(TextureProvider.TexWarpPlayer1, ship1.Center, ExplosionType.ship1Warp, ship1.RotationAngle, false));
         // A warping ship without a warp effect gets a new forward effect, with Reverse false, at
         // its current center. This starts the two-step warp handled above.
         if (ship2.CurrentShipState == ShipState.Warping && ship2WarpInList == false)
            explosions.Add(new Explosion(TextureProvider.TexWarpPlayer2, ship2.Center, ExplosionType.ship2Warp, ship2.RotationAngle, false));
      }
      /// <summary>
      /// updating asteroids with childs and new asteroids
      /// </summary>
      private void UpdateAsteroids(GameTime gameTime)
      {
         for (int i = 0; i < asteroids.Count; i++)
         {
            asteroids[i].Update();
            // Splitting happens before RemoveAt because CreateAsteroidChilds needs the size and
            // center. The children are appended to this list, so they are updated later in this
            // same loop.
            if (asteroids[i].DestroyMe == true)
            {
               // only bigger asteroids can be divided into smaller childs
               if (asteroids[i].Size != AsteroidSize.small)
                  CreateAsteroidChilds(asteroids[i].Size, asteroids[i].Center);

               // delete asteroid without incrementing i
               asteroids.RemoveAt(i);
               i--;
            }
         }

         // The top-up runs after removals and splits. While children keep the count above the cap,
         // no new asteroids appear.
         SpawnNewAsteroids();
      }
      /// <summary>
      /// updating specials
      /// </summary>
      private void UpdateUpgrades()
      {
         // No refill happens here; SpawnNewUpgrades runs every frame from
         // UpdateCollisionDetection.
         for (int i = 0; i < upgrades.Count; i++)
         {
            upgrades[i].Update();
            if (upgrades[i].DestroyMe == true)
            {
               upgrades.RemoveAt(i);
               i--;
            }
         }
      }
      /// <summary>
      /// updating mines with expolsions
      /// </summary>
      private void UpdateMines(GameTime gameTime)
      {
         for (int i = 0; i < mines.Count; i++)
         {
            mines[i].Update(gameTime);
            if (mines[i].DestroyMe == true)
            {
               // The sound plays only if the mine is within viewRadius of either ship, measured
               // across the wrap. The explosion effect and the bullet ring are created in every
               // case.
               if (GetDistance(mines[i].Center, ship1.Center) <= viewRadius || GetDistance(mines[i].Center, ship2.Center) <= viewRadius)
					SoundProviderOgg.SfxEnemyExplosion.Play();

               explosions.Add(new Explosion(TextureProvider.TexExplosion, mines[i].Center, ExplosionType.general, 0, false));
               // The mine is read for its center before RemoveAt. Its 72 bullets are first updated
               // in UpdateBullets later in this frame.
               MineExplodes(mines[i].Center);
               mines.RemoveAt(i);
               i--;
            }
         }
      }
      /// <summary>
      /// updating turrets
      /// </summary>
      private void UpdateTurrets(GameTime gameTime)
      {
         for (int i = 0; i < turrets.Count; i++)
         {
            turrets[i].Update(gameTime);
            if (turrets[i].DestroyMe == true)
            {
               if (GetDistance(turrets[i].Center, ship1.Center) <= viewRadius || GetDistance(turrets[i].Center, ship2.Center) <= viewRadius)
                  SoundProviderOgg.SfxEnemyExplosion.Play();

               // A turret dies like a mine but releases no bullet ring.
               explosions.Add(new Explosion(TextureProvider.TexExplosion, turrets[i].Center, ExplosionType.general, 0, false));
               turrets.RemoveAt(i);
               i--;
            }
         }
      }
      /// <summary>
      /// updating all alien ships for simple movement and shooting
      /// </summary>
      private void UpdateAlienShips(GameTime gameTime)
      {
         for (int i = 0; i < alienShips1.Count; i++)
         {
            alienShips1[i].Update(gameTime);
            // Alien ships are removed when ShieldPower falls to zero or below, not through a
            // DestroyMe flag. The four loops differ only in which list they handle.
            if (alienShips1[i].ShieldPower <= 0)
            {
               if (GetDistance(alienShips1[i].Center, ship1.Center) <= viewRadius || GetDistance(alienShips1[i].Center, ship2.Center) <= viewRadius)
                  SoundProviderOgg.SfxEnemyExplosion.Play();

               explosions.Add(new Explosion(TextureProvider.TexExplosion, alienShips1[i].Center, ExplosionType.general, 0, false));
               alienShips1.RemoveAt(i);
               i--;
            }
         }
         for (int i = 0; i < alienShips2.Count; i++)
         {
            alienShips2[i].Update(gameTime);
            if (alienShips2[i].ShieldPower <= 0)
            {
               if (GetDistance(alienShips2[i].Center, ship1.Center) <= viewRadius || GetDistance(alienShips2[i].Center, ship2.Center) <= viewRadius)
                  SoundProviderOgg.SfxEnemyExplosion.Play();

               explosions.Add(new Explosion(TextureProvider.TexExplosion, alienShips2[i].Center, ExplosionType.general, 0, false));
               alienShips2.RemoveAt(i);
               i--;
            }
         }
         for (int i = 0; i < alienShips3.Count; i++)
         {
            alienShips3[i].Update(gameTime);
            if (alienShips3[i].ShieldPower <= 0)
            {
               if (GetDistance(alienShips3[i].Center, ship1.Center) <= viewRadius || GetDistance(alienShips3[i].Center, ship2.Center) <= viewRadius)
                  SoundProviderOgg.SfxEnemyExplosion.Play();

               explosions.Add(new Explosion(TextureProvider.TexExplosion, alienShips3[i].Center, ExplosionType.general, 0, false));
               alienShips3.RemoveAt(i);
               i--;
            }
         }
         for (int i = 0; i < alienShips4.Count; i++)
         {
            alienShips4[i].Update(gameTime);
            if (alienShips4[i].ShieldPower <= 0)
            {
               if (GetDistance(alienShips4[i].Center, ship1.Center) <= viewRadius || GetDistance(alienShips4[i].Center, ship2.Center) <= viewRadius)
                  SoundProviderOgg.SfxEnemyExplosion.Play();

               explosions.Add(new Explosion(TextureProvider.TexExplosion, alienShips4[i].Center, ExplosionType.general, 0, false));
               alienShips4.RemoveAt(i);
               i--;
            }
         }
      }
      /// <summary>
      /// updating atom rocket with stopping movement and explosion
      /// </summary>
      private void UpdateAtomRockets(GameTime gameTime)
      {
         for (int i = 0; i < atomRockets.Count; i++)
         {
            atomRockets[i].Update(gameTime);
            if (atomRockets[i].DestroyMe == true)
            {
               // Unlike other enemy deaths, the sound here plays regardless of how far the rocket
               // is from the ships.
               SoundProviderOgg.SfxEnemyExplosion.Play();
               explosions.Add(new Explosion(TextureProvider.TexShockwave, atomRockets[i].Center, ExplosionType.atomShockwave, 0, false));

               int a = 64; // explosions arranged in a circle overlap to a smooth transition
               SoundProviderOgg.SfxEnemyExplosion.Play();
               // Around the rocket center C with a = 64: four explosions at the diagonals C ± (64,
               // 64), four on the axes 80 pixels out, and one at C. That makes nine general
               // explosions next to the shockwave.
               explosions.Add(new Explosion(TextureProvider.TexExplosion, new Vector2(atomRockets[i].Center.X - a, atomRockets[i].Center.Y - a), ExplosionType.general, 0, false));
               explosions.Add(new Explosion(TextureProvider.TexExplosion, new Vector2(atomRockets[i].Center.X + a, atomRockets[i].Center.Y - a), ExplosionType.general, 0, false));
               explosions.Add(new Explosion(TextureProvider.TexExplosion, new Vector2(atomRockets[i].Center.X - a, atomRockets[i].Center.Y + a), ExplosionType.general, 0, false));

               explosions.Add(new Explosion(TextureProvider.TexExplosion, new Vector2(atomRockets[i].Center.X + a, atomRockets[i].Center.Y + a), ExplosionType.general, 0, false));

               SoundProviderOgg.SfxEnemyExplosion.Play();
               explosions.Add(new Explosion(TextureProvider.TexExplosion, new Vector2(atomRockets[i].Center.X - a - 16, atomRockets[i].Center.Y), ExplosionType.general, 0, false));
               explosions.Add(new Explosion(TextureProvider.TexExplosion, new Vector2(atomRockets[i].Center.X + a + 16, atomRockets[i].Center.Y), ExplosionType.general, 0, false));

               explosions.Add(new Explosion(TextureProvider.TexExplosion, new Vector2(atomRockets[i].Center.X, atomRockets[i].Center.Y - a - 16), ExplosionType.general, 0, false));
               explosions.Add(new Explosion(TextureProvider.TexExplosion, new Vector2(atomRockets[i].Center.X, atomRockets[i].Center.Y + a + 16), ExplosionType.general, 0, false));

               explosions.Add(new Explosion(TextureProvider.TexExplosion, atomRockets[i].Center, ExplosionType.general, 0, false));

               atomRockets.RemoveAt(i);
               i--;
            }
         }
      }
      /// <summary>
      /// updating particle (smoke / fire) from engine
      /// </summary>
      private void UpdateParticles(GameTime gameTime)
      {
         for (int i = 0; i < particles.Count; i++)
         {
            // Particles flagged by CheckForKill earlier this frame are removed here along with
            // those that have expired.
            particles[i].Update(gameTime);
            if (particles[i].DestroyMe == true)
            {
               particles.RemoveAt(i);
               i--;
            }
         }
         // Spawning right after removal keeps the particle count near the configured cap every
         // frame.
         SpawnNewParticles();
      }

      /// <summary>
      /// call final collision detection between all objects
      /// </summary>
      private void UpdateCollisionDetection()
      {
         // bullets of both playe
         CollisionDetection.Bullets(ship1, ship2, bulletsPlayer1, asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // Each bullet list, including a player's own, is checked against both ships and every
         // enemy list. Which hits count is decided inside CollisionDetection.Bullets.
         CollisionDetection.Bullets(ship1, ship2, bulletsPlayer2, asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // bullets of enemies
         CollisionDetection.Bullets(ship1, ship2, bulletsEnemies, asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // player 1
         CollisionDetection.PlayerShip(ship1, TextureProvider.ColPlayer1, upgrades, asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // player 2
         CollisionDetection.PlayerShip(ship2, TextureProvider.ColPlayer2, upgrades, asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // player vs player
         CollisionDetection.PlayerShips(ship1, ship2, worldSize);
         // alien ships 1
         CollisionDetection.AlienShips1(asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // alien ships 2
         CollisionDetection.AlienShips2(asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // alien ships 3
         CollisionDetection.AlienShips3(asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // alien ships 4
         CollisionDetection.AlienShips4(asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, worldSize);
         // turret ai and alien ai
         CollisionDetection.ProximityDetectionTurrets(ship1, ship2, turrets, worldSize);
         // atom rockets
         CollisionDetection.Atomrockets(atomRockets, asteroids, mines, turrets, alienShips1, alienShips2, alienShips3, alienShips4, ship1, ship2, worldSize);
         // check if ship died
         CheckForKill();
         // spawn new items
         SpawnNewUpgrades();
         // Objects flagged by the calls above are only removed later in this frame, so these
         // refills see the old counts; the gaps are filled on the next frame.
         SpawnNewMines();
         SpawnNewTurrets();
         SpawnNewAlienShips();
      }

      /// <summary>
      /// checks whether a player ship lost all its shield and lets it explode
      /// </summary>
      private void CheckForKill()
      {
         // update explosion effect if ship 1 is destroyed
         if (ship1.CurrentShipState == ShipState.Alive && ship1.ShieldPower <= 0)
         {
            // Requiring Alive means only a living ship with no shield is blown up here. The
            // ship1Explosion type makes UpdateExplosions respawn the ship once the effect ends.
            // That ship's engine particles are flagged and disappear in UpdateParticles later this
            // frame.
            ship1.ShipExplodes();
            explosions.Add(new Explosion(TextureProvider.TexExplosion, ship1.Center, ExplosionType.ship1Explosion, 0, false));
            for (int i = 0; i < particles.Count; i++)
               if (particles[i].Type == ParticleType.Ship1RocketEngine)
                  particles[i].DestroyMe = true;
         }
         // update explosion effect if ship 2 is destroyed
         if (ship2.CurrentShipState == ShipState.Alive && ship2.ShieldPower <= 0)
         {
            ship2.ShipExplodes();
            explosions.Add(new Explosion(TextureProvider.TexExplosion, ship2.Center, ExplosionType.ship2Explosion, 0, false));
            for (int i = 0; i < particles.Count; i++)
               if (particles[i].Type == ParticleType.Ship2RocketEngine)
                  particles[i].DestroyMe = true;
         }
      }
      /// <summary>
      /// asteroids explode into smaller asteroids
      /// </summary>
      private void CreateAsteroidChilds(AsteroidSize size, Vector2 center)
      {
         switch (size)
         {
            case AsteroidSize.big:
               // A big asteroid leaves five medium ones, each offset by -24 to 23 pixels on each
               // axis from its center.
               for (int i = 0; i < 5; i++)
               {
                  Vector2 pos = new Vector2(center.X + rnd.Next(48) - 24, center.Y + rnd.Next(48) - 24);
                  Asteroid childMedium = new Asteroid(TextureProvider.TexAsteroidMedium, pos, worldSize, AsteroidSize.medium, rnd);
                  asteroids.Add(childMedium);
               }
               break;
            case AsteroidSize.medium:
               // 20% chance for spawning a bonus
               if (rnd.Next(5) == 3)
               {
                  // rnd.Next(5) yields 0 to 4, so matching 3 is a one-in-five chance. In that case
                  // the medium asteroid leaves only an upgrade and no small ones.
                  upgrades.Add(new Upgrade(TextureProvider.TexUpgrades, center, (UpgadeTypes)rnd.Next(4)));
               }
               else // or just the childs
               {
                  // Otherwise three small asteroids appear within -12 to 11 pixels of the center
                  // on each axis. A small asteroid leaves nothing.
                  for (int i = 0; i < 3; i++)
                  {
                     Vector2 pos = new Vector2(center.X + rnd.Next(24) - 12, center.Y + rnd.Next(24) - 12);
                     Asteroid small = new Asteroid(TextureProvider.TexAsteroidSmall, pos, worldSize, AsteroidSize.small, rnd);
                     asteroids.Add(small);
                  }
               }
               break;
            default:
               break;
         }
      }
      /// <summary>
      /// mine explodes into a ring of enemy bullets
      /// </summary>
      public void MineExplodes(Vector2 center)
      {
         // The ring uses 36 directions, 0 to 350 degrees in steps of 10. Angle 0 gives (0, -1), up
         // the screen, the same convention as the ships' rotation. Each direction gets a fast
         // (6.0) and a slow (3.5) bullet, 72 in all, forming two expanding circles.
         for (int angleDegree = 0; angleDegree < 360; angleDegree = angleDegree + 10)
         {
            Vector2 dir = new Vector2((float)(Math.Sin(angleDegree * Math.PI / 180)), (float)(-Math.Cos(angleDegree * Math.PI / 180)));
            dir.Normalize();
            // front outgoing fast bullet
            Bullet outgoingFast = new Bullet(TextureProvider.TexBulletEnemy, center, worldSize, 6.0f, (float)(angleDegree * Math.PI / 180), dir, 400, 5);
            // back outgoing slow bullet
            Bullet outgoingSlow = new Bullet(TextureProvider.TexBulletEnemy, center, worldSize, 3.5f, (float)(angleDegree * Math.PI / 180), dir, 400, 5);

            bulletsEnemies.Add(outgoingFast);
            bulletsEnemies.Add(outgoingSlow);
         }
      }
      #endregion

      #region Draw
      /// <summary>
      /// This is called when the game should draw itself.
      /// </summary>
      /// <param name="gameTime">Provides a snapshot of timing values.</param>
      protected override void Draw(GameTime gameTime)
      {
         // Change backgroundcolor of viewport during loading or if worldsize not set
         if (worldSize <= 0)
            GraphicsDevice.Clear(Color.Red);
         else
            GraphicsDevice.Clear(Color.White);

         // A red clear shows only while worldSize is still 0. Each state then draws its own
         // screen, and the loading screen clears again to black.
         switch (gameState)
         {
            case GameStates.Loading:
               DrawLoadScreen();
               break;
            case GameStates.TitleScreen:
               DrawTitleScreen();
               break;
            case GameStates.GameRunning:
               DrawGameRunning();
               break;
            case GameStates.GamePaused:
               DrawGamePaused();
               break;
            case GameStates.GameOver:
               // draw game
               DrawGameRunning();
               // draw text above it

               if (ship1.LifeCounter == 0 && ship2.LifeCounter > 0) //Player 2 wins
               {
                  // The first texture goes to the left half (player 1) and the second to the
                  // right. Exactly 0 lives on one side and more on the other picks win and lose.
                  // Any other case, such as both at 0, shows the tie texture on both halves. Only
                  // "Deutsch" selects German textures; any other language uses English.
                  if (ConfigDataHelper.Language == "Deutsch") 
                     GameOverState.Draw(GraphicsDevice, TextureProvider.TexLooseTextGerman, TextureProvider.TexWinTextGerman, leftViewport.Width, rightViewport.Width);
                  else // English
                     GameOverState.Draw(GraphicsDevice, TextureProvider.TexLooseTextEnglish, TextureProvider.TexWinTextEnglish, leftViewport.Width, rightViewport.Width);
               }
               else if (ship1.LifeCounter > 0 && ship2.LifeCounter == 0) //Player 1 wins
               {
                  if (ConfigDataHelper.Language == "Deutsch")
                     GameOverState.Draw(GraphicsDevice, TextureProvider.TexWinTextGerman, TextureProvider.TexLooseTextGerman, leftViewport.Width, rightViewport.Width);
                  else // English
                     GameOverState.Draw(GraphicsDevice, TextureProvider.TexWinTextEnglish, TextureProvider.TexLooseTextEnglish, leftViewport.Width, rightViewport.Width);
               }
               else // tie match
               {
                  if (ConfigDataHelper.Language == "Deutsch")
                     GameOverState.Draw(GraphicsDevice, TextureProvider.TexTieTextGerman, TextureProvider.TexTieTextGerman, leftViewport.Width, rightViewport.Width);
                  else // English
                     GameOverState.Draw(GraphicsDevice, TextureProvider.TexTieTextEnglish, TextureProvider.TexTieTextEnglish, leftViewport.Width, rightViewport.Width);
               }


               break;
            default:
               // An unhandled state shows a plain yellow screen.
               GraphicsDevice.Clear(Color.Yellow);
               break;
         }

         base.Draw(gameTime);
      }

      private void DrawLoadScreen()
      {
         graphics.GraphicsDevice.Clear(Color.Black);

         // The text is fetched by its German key from the translation dictionary and centered on
         // the full back buffer.
         string text = Dictionary.GetTranslation("Lade Daten...", ConfigDataHelper.Language);
         Vector2 textSize = font.MeasureString(text);

         Vector2 position = new Vector2(graphics.PreferredBackBufferWidth / 2 - textSize.X / 2, graphics.PreferredBackBufferHeight / 2 - textSize.Y / 2);

         spriteBatch.Begin();
         spriteBatch.DrawString(font, text, position, Color.White);
         spriteBatch.End();

         // Setting the flag after the text has been drawn lets UpdateLoading start the blocking
         // sound load on the next Update.
         loadSound = true;
      }

      private void DrawTitleScreen()
      {
         spriteBatch.Begin();

         TextureData titleTex;
         // Screens 1600 or more pixels wide use the large title, and smaller ones the small title.
         // Both are centered using the texture's half sizes.
         if (graphics.PreferredBackBufferWidth >= 1600)
            titleTex = TextureProvider.TexTitle;
         else
            titleTex = TextureProvider.TexTitleSmall;
         Vector2 position = new Vector2(graphics.PreferredBackBufferWidth / 2 - titleTex.halfwidth, graphics.PreferredBackBufferHeight / 2 - titleTex.halfheight);
         spriteBatch.Draw(titleTex.texture, position, Color.White);

         spriteBatch.End();
      }

      private void DrawGameRunning()
      {
         // draw sprite for player 1 in leftViewport

         GraphicsDevice.Viewport = leftViewport;
         // Each half gets its own viewport before its sprites are drawn, so camera1's world view
         // is clipped to the left half and camera2's to the right.
         DrawSprites(camera1, ship1.Center, 1);
         GraphicsDevice.Viewport = rightViewport;
         // draw sprite for player 2
         DrawSprites(camera2, ship2.Center, 2);

         // The full viewport is restored before the HUD because HUD positions are whole-screen
         // coordinates; for example, player 2's text sits at rightViewport.X + 10.
         GraphicsDevice.Viewport = defaultViewport;
         DrawHUD();
      }

      private void DrawGamePaused()
      {         DrawGameRunning();

         // show word "pause"
         TextureData pauseText = TextureProvider.TexPauseTextGerman;

         // Both halves share one height, so a single y centers the word vertically in each. The
         // right copy is shifted by leftViewport.Width so it is centered in the right half.
         int y = leftViewport.Height / 2 - pauseText.halfheight;

         spriteBatch.Begin();
         spriteBatch.Draw(pauseText.texture, new Rectangle(leftViewport.Width / 2 - pauseText.halfwidth, y, pauseText.width, pauseText.height), Color.White);
         spriteBatch.Draw(pauseText.texture, new Rectangle(leftViewport.Width + rightViewport.Width / 2 - pauseText.halfwidth, y, pauseText.width, pauseText.height), Color.White);
         spriteBatch.End();
      }

      private void DrawSprites(Camera camera, Vector2 center, int player)
      {
         // camera.transform maps world coordinates into this half. With Deferred sorting, sprites
         // appear in call order, so the calls below set the layering: background at the back, then
         // objects and effects, then bullets and radar, with the ships on top.
         spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera.transform);
         DrawBackground();

         // draw other objects
         DrawAsteroids();
         DrawMines();
         DrawTurrets();
         DrawAlienShips();
         DrawAtomRockets();
         DrawUpgrades();
         DrawParticles();
         DrawExplosions();
         DrawBullets();

         // draw raydar beam
         spriteBatch.Draw(TextureProvider.TexRadarBackground.texture, new Vector2(center.X - TextureProvider.TexRadarBackground.halfwidth, center.Y - TextureProvider.TexRadarBackground.halfheight), Color.DarkSlateBlue);
         // The radar backdrop and blips are drawn in world space around the given center, so
         // through the camera they move with that player's ship. The player number of this half is
         // passed on.
         radar.Draw(spriteBatch, center, player);

         // draw ships on top
         DrawShipPlayer1();
         DrawShipPlayer2();
         spriteBatch.End();
      }

      private void DrawBullets()
      {
         // Every object is drawn nine times, shifted by -worldSize, 0 and +worldSize on each axis,
         // so an object near one edge also appears past the opposite edge where a camera near the
         // seam can see it. With worldSize 4096, a bullet at x 50 is also drawn at x 4146.
         for (int i = 0; i < bulletsEnemies.Count; i++)
         {
            bulletsEnemies[i].Draw(spriteBatch, -worldSize, -worldSize);
            bulletsEnemies[i].Draw(spriteBatch, -worldSize, 0);
            bulletsEnemies[i].Draw(spriteBatch, -worldSize, worldSize);
            bulletsEnemies[i].Draw(spriteBatch, 0, -worldSize);
            bulletsEnemies[i].Draw(spriteBatch, 0, 0);
            bulletsEnemies[i].Draw(spriteBatch, 0, worldSize);
            bulletsEnemies[i].Draw(spriteBatch, worldSize, -worldSize);
            bulletsEnemies[i].Draw(spriteBatch, worldSize, 0);
            bulletsEnemies[i].Draw(spriteBatch, worldSize, worldSize);
         }
      }
      private void DrawAsteroids()
      {
         for (int i = 0; i < asteroids.Count; i++)
         {
            asteroids[i].Draw(spriteBatch, -worldSize, -worldSize);
            asteroids[i].Draw(spriteBatch, -worldSize, 0);
            asteroids[i].Draw(spriteBatch, -worldSize, worldSize);
            asteroids[i].Draw(spriteBatch, 0, -worldSize);
            asteroids[i].Draw(spriteBatch, 0, worldSize);
            asteroids[i].Draw(spriteBatch, worldSize, -worldSize);
            asteroids[i].Draw(spriteBatch, worldSize, 0);
            asteroids[i].Draw(spriteBatch, worldSize, worldSize);

            asteroids[i].Draw(spriteBatch, 0, 0);
         }
      }
      private void DrawMines()
      {
         for (int i = 0; i < mines.Count; i++)
         {
            mines[i].Draw(spriteBatch, -worldSize, -worldSize);
            mines[i].Draw(spriteBatch, -worldSize, 0);
            mines[i].Draw(spriteBatch, -worldSize, worldSize);
            mines[i].Draw(spriteBatch, 0, -worldSize);
            mines[i].Draw(spriteBatch, 0, worldSize);
            mines[i].Draw(spriteBatch, worldSize, -worldSize);
            mines[i].Draw(spriteBatch, worldSize, 0);
            mines[i].Draw(spriteBatch, worldSize, worldSize);

            mines[i].Draw(spriteBatch, 0, 0);
         }
      }
      private void DrawTurrets()
      {
         for (int i = 0; i < turrets.Count; i++)
         {
            turrets[i].Draw(spriteBatch, -worldSize, -worldSize);
            turrets[i].Draw(spriteBatch, -worldSize, 0);
            turrets[i].Draw(spriteBatch, -worldSize, worldSize);
            turrets[i].Draw(spriteBatch, 0, -worldSize);
            turrets[i].Draw(spriteBatch, 0, worldSize);
            turrets[i].Draw(spriteBatch, worldSize, -worldSize);
            turrets[i].Draw(spriteBatch, worldSize, 0);
            turrets[i].Draw(spriteBatch, worldSize, worldSize);

            turrets[i].Draw(spriteBatch, 0, 0);
         }
      }
      private void DrawAlienShips()
      {
         for (int i = 0; i < alienShips1.Count; i++)
         {
            alienShips1[i].Draw(spriteBatch, -worldSize, -worldSize);
            alienShips1[i].Draw(spriteBatch, -worldSize, 0);
            alienShips1[i].Draw(spriteBatch, -worldSize, worldSize);
            alienShips1[i].Draw(spriteBatch, 0, -worldSize);
            alienShips1[i].Draw(spriteBatch, 0, worldSize);
            alienShips1[i].Draw(spriteBatch, worldSize, -worldSize);
            alienShips1[i].Draw(spriteBatch, worldSize, 0);
            alienShips1[i].Draw(spriteBatch, worldSize, worldSize);

            alienShips1[i].Draw(spriteBatch, 0, 0);
         }
         for (int i = 0; i < alienShips2.Count; i++)
         {
            alienShips2[i].Draw(spriteBatch, -worldSize, -worldSize);
            alienShips2[i].Draw(spriteBatch, -worldSize, 0);
            alienShips2[i].Draw(spriteBatch, -worldSize, worldSize);
            alienShips2[i].Draw(spriteBatch, 0, -worldSize);
            alienShips2[i].Draw(spriteBatch, 0, worldSize);
            alienShips2[i].Draw(spriteBatch, worldSize, -worldSize);
            alienShips2[i].Draw(spriteBatch, worldSize, 0);
            alienShips2[i].Draw(spriteBatch, worldSize, worldSize);

            alienShips2[i].Draw(spriteBatch, 0, 0);
         }
         for (int i = 0; i < alienShips3.Count; i++)
         {
            alienShips3[i].Draw(spriteBatch, -worldSize, -worldSize);
            alienShips3[i].Draw(spriteBatch, -worldSize, 0);
            alienShips3[i].Draw(spriteBatch, -worldSize, worldSize);
            alienShips3[i].Draw(spriteBatch, 0, -worldSize);
            alienShips3[i].Draw(spriteBatch, 0, worldSize);
            alienShips3[i].Draw(spriteBatch, worldSize, -worldSize);
            alienShips3[i].Draw(spriteBatch, worldSize, 0);
            alienShips3[i].Draw(spriteBatch, worldSize, worldSize);

            alienShips3[i].Draw(spriteBatch, 0, 0);
         }
         for (int i = 0; i < alienShips4.Count; i++)
         {
            alienShips4[i].Draw(spriteBatch, -worldSize, -worldSize);
            alienShips4[i].Draw(spriteBatch, -worldSize, 0);
            alienShips4[i].Draw(spriteBatch, -worldSize, worldSize);
            alienShips4[i].Draw(spriteBatch, 0, -worldSize);
            alienShips4[i].Draw(spriteBatch, 0, worldSize);
            alienShips4[i].Draw(spriteBatch, worldSize, -worldSize);
            alienShips4[i].Draw(spriteBatch, worldSize, 0);
            alienShips4[i].Draw(spriteBatch, worldSize, worldSize);

            alienShips4[i].Draw(spriteBatch, 0, 0);
         }
      }
      private void DrawAtomRockets()
      {
         for (int i = 0; i < atomRockets.Count; i++)
         {
            atomRockets[i].Draw(spriteBatch, -worldSize, -worldSize);
            atomRockets[i].Draw(spriteBatch, -worldSize, 0);
            atomRockets[i].Draw(spriteBatch, -worldSize, worldSize);
            atomRockets[i].Draw(spriteBatch, 0, -worldSize);
            atomRockets[i].Draw(spriteBatch, 0, worldSize);
            atomRockets[i].Draw(spriteBatch, worldSize, -worldSize);
            atomRockets[i].Draw(spriteBatch, worldSize, 0);
            atomRockets[i].Draw(spriteBatch, worldSize, worldSize);

            atomRockets[i].Draw(spriteBatch, 0, 0);
         }
      }
      private void DrawUpgrades()
      {
         for (int i = 0; i < upgrades.Count; i++)
         {
            upgrades[i].Draw(spriteBatch, -worldSize, -worldSize);
            upgrades[i].Draw(spriteBatch, -worldSize, 0);
            upgrades[i].Draw(spriteBatch, -worldSize, worldSize);
            upgrades[i].Draw(spriteBatch, 0, -worldSize);
            upgrades[i].Draw(spriteBatch, 0, worldSize);
            upgrades[i].Draw(spriteBatch, worldSize, -worldSize);
            upgrades[i].Draw(spriteBatch, worldSize, 0);
            upgrades[i].Draw(spriteBatch, worldSize, worldSize);

            upgrades[i].Draw(spriteBatch, 0, 0);
         }
      }
      private void DrawExplosions()
      {
         for (int i = 0; i < explosions.Count; i++)
         {
            explosions[i].Draw(spriteBatch, -worldSize, -worldSize);
            explosions[i].Draw(spriteBatch, -worldSize, 0);
            explosions[i].Draw(spriteBatch, -worldSize, worldSize);
            explosions[i].Draw(spriteBatch, 0, -worldSize);
            explosions[i].Draw(spriteBatch, 0, worldSize);
            explosions[i].Draw(spriteBatch, worldSize, -worldSize);
            explosions[i].Draw(spriteBatch, worldSize, 0);
            explosions[i].Draw(spriteBatch, worldSize, worldSize);

            explosions[i].Draw(spriteBatch, 0, 0);
         }
      }
      private void DrawParticles()
      {
         for (int i = 0; i < particles.Count; i++)
         {
            particles[i].Draw(spriteBatch, -worldSize, -worldSize);
            particles[i].Draw(spriteBatch, -worldSize, 0);
            particles[i].Draw(spriteBatch, -worldSize, worldSize);
            particles[i].Draw(spriteBatch, 0, -worldSize);
            particles[i].Draw(spriteBatch, 0, worldSize);
            particles[i].Draw(spriteBatch, worldSize, -worldSize);
            particles[i].Draw(spriteBatch, worldSize, 0);
            particles[i].Draw(spriteBatch, worldSize, worldSize);

            particles[i].Draw(spriteBatch, 0, 0);
         }
      }

      /// <summary>
      /// draw HUD including frame counter
      /// </summary>
      private void DrawHUD()
      {
         spriteBatch.Begin();

         DrawHudSplitscreenBorder();

         //HUD
         string text = Dictionary.GetTranslation("Leben: ", ConfigDataHelper.Language);
         // Player 1's lines start at x 10 and player 2's 10 pixels into the right half. The rows
         // are 30 pixels apart, starting at y 10.
         spriteBatch.DrawString(font, text + ship1.LifeCounter.ToString(), new Vector2(10, 10), Color.White);
         spriteBatch.DrawString(font, text + ship2.LifeCounter.ToString(), new Vector2(rightViewport.X + 10, 10), Color.White);

         text = Dictionary.GetTranslation("Schild: ", ConfigDataHelper.Language);
         spriteBatch.DrawString(font, text + ship1.ShieldPower.ToString() + "%", new Vector2(10, 40), Color.White);
         spriteBatch.DrawString(font, text + ship2.ShieldPower.ToString() + "%", new Vector2(rightViewport.X + 10, 40), Color.White);

         text = Dictionary.GetTranslation("Waffenlevel: ", ConfigDataHelper.Language);
         spriteBatch.DrawString(font, text + ship1.WeaponLevelDisplay + "/10", new Vector2(10, 70), Color.White);
         spriteBatch.DrawString(font, text + ship2.WeaponLevelDisplay + "/10", new Vector2(rightViewport.X + 10, 70), Color.White);

         text = Dictionary.GetTranslation("Antriebslevel: ", ConfigDataHelper.Language);
         spriteBatch.DrawString(font, text + ship1.SpeedLevelDisplay + "/10", new Vector2(10, 100), Color.White);
         spriteBatch.DrawString(font, text + ship2.SpeedLevelDisplay + "/10", new Vector2(rightViewport.X + 10, 100), Color.White);

         text = Dictionary.GetTranslation("Spezialwaffe: ", ConfigDataHelper.Language);
         spriteBatch.DrawString(font, text + ship1.SpecialWeaponDisplay, new Vector2(10, 130), Color.White);
         spriteBatch.DrawString(font, text + ship2.SpecialWeaponDisplay, new Vector2(rightViewport.X + 10, 130), Color.White);

         //Framerate (experimental)
         if (ConfigDataHelper.ShowFPS)
         {
            framecount++;
            // This shows the count from the last completed timer period, not the running count
            // just incremented.
            spriteBatch.DrawString(font, framecountdisplay.ToString() + " fps", new Vector2(10, 400), Color.White);
         }

         spriteBatch.End();
      }
      private void DrawHudSplitscreenBorder()
      {
         // A 2-pixel yellow bar starting at rightViewport.X - 1, so it straddles the split,
         // running the full screen height.
         spriteBatch.Draw(TextureProvider.TexPixel.texture, new Rectangle(rightViewport.X - 1, 0, 2, rightViewport.Height), Color.Yellow);
      }

      /// <summary>
      /// draw background
      /// </summary>
      private void DrawBackground()
      {
         // Nine copies of the tiled background, matching the nine object copies, so the area past
         // every world edge is covered too.
         DrawBackground(-worldSize, -worldSize);
         DrawBackground(-worldSize, 0);
         DrawBackground(-worldSize, worldSize);
         DrawBackground(0, -worldSize);
         DrawBackground(0, worldSize);
         DrawBackground(worldSize, -worldSize);
         DrawBackground(worldSize, 0);
         DrawBackground(worldSize, worldSize);
         DrawBackground(0, 0);
      }
      /// <summary>
      /// draw background tiled
      /// </summary>
      private void DrawBackground(int startX, int startY)
      {
         // The tile size of 2048 divides every size GetWorldSize returns, so the tiles fill the
         // world with no gap. At 6144 that is 3 x 3 tiles per copy, or 81 draws for all nine
         // copies. The source rectangle takes a 2048 square from the top-left of TexBackground.
         int spriteSize = 2048;
         int tilesX = worldSize / spriteSize;
         int tilesY = worldSize / spriteSize;

         for (int tx = 0; tx < tilesX; tx++)
         {
            for (int ty = 0; ty < tilesY; ty++)
            {
               spriteBatch.Draw(TextureProvider.TexBackground,
               new Rectangle(startX + tx * spriteSize, startY + ty * spriteSize, spriteSize, spriteSize),
               new Rectangle(0, 0, spriteSize, spriteSize), Color.White);
            }
         }
      }


      /// <summary>
      /// draw ship for player 1 in all four directions and center around torus
      /// </summary>
      private void DrawShipPlayer1()
      {
         // Called last in DrawSprites so the ship's nine copies cover every other sprite.
         ship1.Draw(spriteBatch, -worldSize, -worldSize);
         ship1.Draw(spriteBatch, -worldSize, 0);
         ship1.Draw(spriteBatch, -worldSize, worldSize);
         ship1.Draw(spriteBatch, 0, -worldSize);
         ship1.Draw(spriteBatch, 0, worldSize);
         ship1.Draw(spriteBatch, worldSize, -worldSize);
         ship1.Draw(spriteBatch, worldSize, 0);
         ship1.Draw(spriteBatch, worldSize, worldSize);

         ship1.Draw(spriteBatch, 0, 0);
      }
      private void DrawShipPlayer2()
      {
         ship2.Draw(spriteBatch, -worldSize, -worldSize);
         ship2.Draw(spriteBatch, -worldSize, 0);
         ship2.Draw(spriteBatch, -worldSize, worldSize);
         ship2.Draw(spriteBatch, 0, -worldSize);
         ship2.Draw(spriteBatch, 0, worldSize);
         ship2.Draw(spriteBatch, worldSize, -worldSize);
         ship2.Draw(spriteBatch, worldSize, 0);
         ship2.Draw(spriteBatch, worldSize, worldSize);

         ship2.Draw(spriteBatch, 0, 0);

      }
      #endregion

      #region run time


      /// <summary>
      /// exit method
      /// </summary>
      private void DoExitApplication()
      {
		  // Runs when gameState is Exiting. The texture and sound providers are shut down first,
		  // then the lists are emptied and the content is unloaded before Exit ends the game loop.
		  SoundProviderOgg.OnExit();
         TextureProvider.OnExit();

         // clear all lists to avoid memory leaks
         bulletsPlayer1.Clear();
         bulletsPlayer2.Clear();
         bulletsEnemies.Clear();
         explosions.Clear();
         upgrades.Clear();
         asteroids.Clear();
         mines.Clear();
         particles.Clear();
         turrets.Clear();
         alienShips1.Clear();
         alienShips2.Clear();
         alienShips3.Clear();
         alienShips4.Clear();
         atomRockets.Clear();

         Content.Unload();

         // MonoGame disposes the GraphicsDevice and the game itself once its loop has ended.
         Exit();
      }
      #endregion

      /// <summary>
      /// releases the resources of the game
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Adds nothing of its own; all disposal is left to the base Game class.
         base.Dispose(disposing);
      }
   }
}
