/*
 * Loads and holds every texture the game draws, plus per-pixel colour grids for a subset of them,
 * behind static read-only properties. Content and GfxDev must be assigned before InitializeData
 * runs. InitializeData loads all sheets, renders a randomized 2048 by 2048 background into an
 * off-screen render target, and then copies pixel data into two-dimensional Color arrays. The
 * order matters: the background needs the background sheet, and the colour maps need the loaded
 * textures. TexBackground rebuilds the render target whenever its contents are lost, and OnExit
 * releases the target and unloads all content.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceshipDuel
{
    public static class TextureProvider
    {
        #region private fields
        /// <summary>
        /// Shared by every background build, so each rebuild picks a new tile layout.
        /// </summary>
        private static Random rnd = new Random();
        /// <summary>
        /// Stays null until InitializeData has run, so TexBackground must not be read before that.
        /// </summary>
        private static RenderTarget2D bgBuffer = null;

        // texturen 
        private static TextureData backgroundTiles;
        private static TextureData shipPlayer1;
        private static TextureData shipPlayer2;
        private static TextureData shieldPlayer1;
        private static TextureData shieldPlayer2;
        private static TextureData explosion;
        private static TextureData bulletPlayer1;
        private static TextureData bulletPlayer2;
        private static TextureData bulletEnemy;
        private static TextureData pixel;
        private static TextureData upgrades;
        private static TextureData radarBackground;
        private static TextureData asteroidBig;
        private static TextureData asteroidMedium;
        private static TextureData asteroidSmall;
        private static TextureData mine;
        private static TextureData winTextGerman;
        private static TextureData looseTextGerman;
        private static TextureData tieTextGerman;
        private static TextureData winTextEnglish;
        private static TextureData looseTextEnglish;
        private static TextureData tieTextEnglish;
        private static TextureData pauseTextGerman;
        private static TextureData warpPlayer1;
        private static TextureData warpPlayer2;
        private static TextureData particle;
        private static TextureData title;
        private static TextureData titlesmall;
        private static TextureData turret;
        private static TextureData alien1;
        private static TextureData alien2;
        private static TextureData alien3;
        private static TextureData alien4;
        private static TextureData atomrocket;
        private static TextureData shockwave;
        private static TextureData shieldHud;
        private static TextureData radarShip;
        private static TextureData explosionBig;
        private static TextureData explosionBigger;
        private static TextureData explosion32;

        // Colordaten fuer die Texturen 
        private static Color[,] player1Colors;
        private static Color[,] player2Colors;
        private static Color[,] upgradesColors;
        private static Color[,] asteroidBigColors;
        private static Color[,] asteroidMediumColors;
        private static Color[,] asteroidSmallColors;
        private static Color[,] bulletColors;
        private static Color[,] mineColors;
        private static Color[,] alien1Colors;
        private static Color[,] alien2Colors;
        private static Color[,] alien3Colors;
        private static Color[,] alien4Colors;
        private static Color[,] atomrocketColors;
        private static Color[,] explosionBigColors;
        private static Color[,] explosionBiggerColors;
        private static Color[,] explosion32Colors;
        #endregion

        #region properties
        /// <summary>
        /// Must be set before InitializeData; LoadTexture loads through it and OnExit unloads it.
        /// </summary>
        public static ContentManager Content { get; set; }
        /// <summary>
        /// The device the background render target is created on and drawn into; it is also needed
        /// before InitializeData.
        /// </summary>
        public static GraphicsDevice GfxDev { get; set; }

        public static Texture2D TexBackground 
        { 
            get 
            {
                // Render-target contents can be lost, for instance when the graphics device is
                // reset. The rebuild then draws a fresh random layout, not the previous one.
                if(bgBuffer.IsContentLost)
                {
                    CreateBackgroundBufferTexture();
                }
                return bgBuffer; 
            } 
        }
        public static TextureData TexShipPlayer1 { get { return shipPlayer1; } }
        public static TextureData TexShipPlayer2 { get { return shipPlayer2; } }
        public static TextureData TexShieldPlayer1 { get { return shieldPlayer1; } }
        public static TextureData TexShieldPlayer2 { get { return shieldPlayer2; } }
        public static TextureData TexExplosion { get { return explosion; } }
        public static TextureData TexBulletPlayer1 { get { return bulletPlayer1; } }
        public static TextureData TexBulletPlayer2 { get { return bulletPlayer2; } }
        public static TextureData TexBulletEnemy { get { return bulletEnemy; } }
        public static TextureData TexPixel { get { return pixel; } }
        public static TextureData TexUpgrades { get { return upgrades; } }
        public static TextureData TexRadarBackground { get { return radarBackground; } }
        public static TextureData TexAsteroidBig { get { return asteroidBig; } }
        public static TextureData TexAsteroidMedium { get { return asteroidMedium; } }
        public static TextureData TexAsteroidSmall { get { return asteroidSmall; } }
        public static TextureData TexMine { get { return mine; } }
        public static TextureData TexWinTextGerman { get { return winTextGerman; } }
        public static TextureData TexLooseTextGerman { get { return looseTextGerman; } }
        public static TextureData TexTieTextGerman { get { return tieTextGerman; } }
        public static TextureData TexWinTextEnglish { get { return winTextEnglish; } }
        public static TextureData TexLooseTextEnglish { get { return looseTextEnglish; } }
        public static TextureData TexTieTextEnglish { get { return tieTextEnglish; } }
        public static TextureData TexPauseTextGerman { get { return pauseTextGerman; } }
        public static TextureData TexWarpPlayer1 { get { return warpPlayer1; } }
        public static TextureData TexWarpPlayer2 { get { return warpPlayer2; } }
        public static TextureData TexParticle { get { return particle; } }
        public static TextureData TexTitle { get { return title; } }
        public static TextureData TexTitleSmall { get { return titlesmall; } }
        public static TextureData TexTurret { get { return turret; } }

        public static TextureData TexAlien1 { get { return alien1; } }
        public static TextureData TexAlien2 { get { return alien2; } }
        public static TextureData TexAlien3 { get { return alien3; } }
        public static TextureData TexAlien4 { get { return alien4; } }
        public static TextureData TexAtomRocket { get { return atomrocket; } }
        public static TextureData TexShockwave { get { return shockwave; } }
        public static TextureData TexShieldHud { get { return shieldHud; } }
        public static TextureData TexRadarShip { get { return radarShip; } }

        /// <summary>
        /// Colour grids are indexed [x, y] and cover whole textures, except ColUpgrades and
        /// ColMine, which cover only the top-left tile.
        /// </summary>
        public static Color[,] ColPlayer1 { get { return player1Colors; } }
        public static Color[,] ColPlayer2 { get { return player2Colors; } }
        public static Color[,] ColUpgrades { get { return upgradesColors; } }
        public static Color[,] ColAsteroidBig { get { return asteroidBigColors; } }
        public static Color[,] ColAsteroidMedium { get { return asteroidMediumColors; } }
        public static Color[,] ColAsteroidSmall { get { return asteroidSmallColors; } }
        public static Color[,] ColBullet { get { return bulletColors; } }
        public static Color[,] ColMine { get { return mineColors; } }

        public static Color[,] ColAlien1 { get { return alien1Colors; } }
        public static Color[,] ColAlien2 { get { return alien2Colors; } }
        public static Color[,] ColAlien3 { get { return alien3Colors; } }
        public static Color[,] ColAlien4 { get { return alien4Colors; } }
        public static Color[,] ColAtomRocket { get { return atomrocketColors; } }
        public static Color[,] ColExplosionBig { get { return explosionBigColors; } }
        public static Color[,] ColExplosionBigger { get { return explosionBiggerColors; } }
        public static Color[,] ColExplosion32 { get { return explosion32Colors; } }

        #endregion

        #region public functions

         // initialisierung und befüllen der TextureData-Strukturen
        public static void InitializeData()
        {
            LoadTextures();
            CreateBackgroundBufferTexture();

            // farbdaten erstellen
            CreateColorMaps();
        }

        /// <summary>
        /// Disposes the background target and unloads everything loaded through Content, which
        /// includes every texture held here.
        /// </summary>
        public static void OnExit()
        {
            bgBuffer.Dispose();
            Content.Unload();
        }

        #endregion

        #region private functions

        private static void LoadTextures()
        {
            // The background sheet is split into 10 by 10 tiles, which
            // CreateBackgroundBufferTexture samples from.
            LoadTexture(ref backgroundTiles, "Textures/background", 10, 10);
            LoadTexture(ref shipPlayer1, "Textures/player1ship");
            LoadTexture(ref shipPlayer2, "Textures/player2ship");
            LoadTexture(ref shieldPlayer1, "Textures/shield1");
            LoadTexture(ref shieldPlayer2, "Textures/shield2");

            LoadTexture(ref explosion, "Textures/explosion64", 8, 8);

            LoadTexture(ref bulletPlayer1, "Textures/shot1");
            LoadTexture(ref bulletPlayer2, "Textures/shot2");
            LoadTexture(ref bulletEnemy, "Textures/shot3");

            LoadTexture(ref pixel, "Textures/pixel");

            LoadTexture(ref upgrades, "Textures/upgradeset", 4, 1);

            LoadTexture(ref radarBackground, "Textures/radar");

            LoadTexture(ref asteroidBig, "Textures/asteroid1");
            LoadTexture(ref asteroidMedium, "Textures/asteroid1_klein");
            LoadTexture(ref asteroidSmall, "Textures/asteroid1_sehrklein");

            // 10 by 5 tiles give the mine 50 frames, which Mine steps through while detonating.
            LoadTexture(ref mine, "Textures/mine", 10, 5);

            LoadTexture(ref winTextGerman, "Textures/text_sieg");
            LoadTexture(ref looseTextGerman, "Textures/text_niederlage");
            LoadTexture(ref tieTextGerman, "Textures/text_unentschieden");

            LoadTexture(ref winTextEnglish, "Textures/text_victory");
            LoadTexture(ref looseTextEnglish, "Textures/text_defeat");
            LoadTexture(ref tieTextEnglish, "Textures/text_tie");

            LoadTexture(ref pauseTextGerman, "Textures/text_pause");

            LoadTexture(ref warpPlayer1, "Textures/player1warp", 16, 2);
            LoadTexture(ref warpPlayer2, "Textures/player2warp", 16, 2);

            LoadTexture(ref particle, "Textures/particle");

            LoadTexture(ref title, "Textures/titel");
            LoadTexture(ref titlesmall, "Textures/titel_klein");

            // 10 columns and the default single row give 10 frames, matching Turret's frame range
            // 0..9.
            LoadTexture(ref turret, "Textures/turm", 10);

            LoadTexture(ref alien1, "Textures/alien1");
            LoadTexture(ref alien2, "Textures/alien2");
            LoadTexture(ref alien3, "Textures/alien3");
            LoadTexture(ref alien4, "Textures/alien4");

            LoadTexture(ref atomrocket, "Textures/atomrocket");

            LoadTexture(ref shockwave, "Textures/shockwave");

            LoadTexture(ref shieldHud, "Textures/shieldHud", 10, 3);

            LoadTexture(ref radarShip, "Textures/radar_ship");

            LoadTexture(ref explosionBig, "Animation/00_Explosion_1_128px/Explosion_ 01");
            LoadTexture(ref explosionBigger, "Animation/0_Animation_Explosion_SS_128px/Explosion_ 00");
            LoadTexture(ref explosion32, "Animation/02_Explosion_Particles_32px/Explosion_ 01");
        }

        /// <summary>
        /// Fills the given static field through ref. Width and height come from the loaded texture,
        /// the halves use integer division, and the tile size is the dimension divided by the tile
        /// count. For example, a 640 by 320 sheet with 10 by 5 tiles gives 64 by 64 tiles. Tile
        /// counts default to 1, which makes the tile the whole texture; counts that don't divide
        /// the size drop the remainder pixels.
        /// </summary>
        private static void LoadTexture(ref TextureData texdat, string assetName, int tileCountX = 1, int tileCountY = 1)
        {
            texdat.texture = Content.Load<Texture2D>(assetName);
            texdat.width = texdat.texture.Width;
            texdat.height = texdat.texture.Height;
            texdat.halfwidth = texdat.texture.Width / 2;
            texdat.halfheight = texdat.texture.Height / 2;
            texdat.tileCountX = tileCountX;
            texdat.tileCountY = tileCountY;
            texdat.tileWidth = texdat.width / texdat.tileCountX;
            texdat.tileHeight = texdat.height / texdat.tileCountY;
        }

        /// <summary>
        /// Rebuilds bgBuffer from scratch, disposing any previous target first. It paints a square
        /// grid of randomly chosen background tiles onto a 2048 by 2048 render target cleared to
        /// dark blue. It then sets the render target to null to restore the back buffer; without
        /// that reset, later drawing would keep going into bgBuffer.
        /// </summary>
        private static void CreateBackgroundBufferTexture()
        {
            if (bgBuffer != null)
                bgBuffer.Dispose();
            bgBuffer = new RenderTarget2D(GfxDev, 2048, 2048);
            GfxDev.SetRenderTarget(bgBuffer);
            GfxDev.Clear(Color.DarkBlue);

            // tilewidth is used for both axes below, so tiles are treated as square. With 64-pixel
            // tiles, count is 32, giving a 32 by 32 grid of 1024 draws. If tilewidth does not
            // divide 2048, the leftover strip on the right and bottom keeps the clear colour.
            int tilewidth = backgroundTiles.width / backgroundTiles.tileCountX;
            int count = 2048 / tilewidth;
            int srcX, srcY;
            SpriteBatch spritebatch = new SpriteBatch(GfxDev);
            spritebatch.Begin();
            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < count; j++)
                {
                    // The source column and row are picked independently from the sheet's tile
                    // grid, so any tile can land in any cell.
                    srcX = rnd.Next(backgroundTiles.tileCountX) * tilewidth;
                    srcY = rnd.Next(backgroundTiles.tileCountY) * tilewidth;
                    Rectangle dest = new Rectangle(i * tilewidth, j * tilewidth, tilewidth, tilewidth);
                    Rectangle source = new Rectangle(srcX, srcY, tilewidth, tilewidth);
                    spritebatch.Draw(backgroundTiles.texture, dest, source, Color.White);
                }
            }
            spritebatch.End();
            spritebatch.Dispose();
            GfxDev.SetRenderTarget(null);
        }

        /// <summary>
        /// Copies pixel data for the textures exposed through the Col properties into [x, y] grids.
        /// It must run after LoadTextures, since it reads each loaded Texture2D.
        /// </summary>
        private static void CreateColorMaps()
        {
            player1Colors = TextureToColorArray(shipPlayer1.texture);
            player2Colors = TextureToColorArray(shipPlayer2.texture);
            asteroidBigColors = TextureToColorArray(asteroidBig.texture);
            asteroidMediumColors = TextureToColorArray(asteroidMedium.texture);
            asteroidSmallColors = TextureToColorArray(asteroidSmall.texture);
            // One grid, taken from the first player's shot, serves as ColBullet.
            bulletColors = TextureToColorArray(bulletPlayer1.texture);
            // Passing one tile's width keeps only the top-left square. For the 4-column upgrade
            // sheet that is the first upgrade tile; for the 10 by 5 mine sheet it is the first
            // mine frame, with its height taken as equal to its width.
            upgradesColors = TextureToColorArray(upgrades.texture, upgrades.width / upgrades.tileCountX);
            mineColors = TextureToColorArray(mine.texture, mine.width / mine.tileCountX);
            alien1Colors = TextureToColorArray(alien1.texture);
            alien2Colors = TextureToColorArray(alien2.texture);
            alien3Colors = TextureToColorArray(alien3.texture);
            alien4Colors = TextureToColorArray(alien4.texture);
            atomrocketColors = TextureToColorArray(atomrocket.texture);
            // The explosion sheets were loaded with 1 by 1 tiling, so their grids cover the full
            // image.
            explosionBigColors = TextureToColorArray(explosionBig.texture);
            explosionBiggerColors = TextureToColorArray(explosionBigger.texture);
            explosion32Colors = TextureToColorArray(explosion32.texture);
        }

        /// <summary>
        /// GetData returns pixels row by row, so pixel (x, y) sits at x + y * Width; in a
        /// 4-pixel-wide texture, (1, 2) is at index 9. The result is indexed [x, y], column first.
        /// </summary>
        private static Color[,] TextureToColorArray(Texture2D texture)
        {
            Color[] rawtexcolors = new Color[texture.Width * texture.Height];
            texture.GetData(rawtexcolors);
            Color[,] texcolors = new Color[texture.Width, texture.Height];
            for (int x = 0; x < texture.Width; x++)
            {
                for (int y = 0; y < texture.Height; y++)
                {
                    texcolors[x, y] = rawtexcolors[x + y * texture.Width];
                }
            }

            return texcolors;
        }

        /// <summary>
        /// The same copy, restricted to a width by width square at the top-left. The loops still
        /// visit the whole texture but skip pixels outside that square. If the texture is narrower
        /// or shorter than width, the uncovered entries keep the default Color value.
        /// </summary>
        private static Color[,] TextureToColorArray(Texture2D texture, int width)
        {
            Color[] rawtexcolors = new Color[texture.Width * texture.Height];
            texture.GetData(rawtexcolors);
            Color[,] texcolors = new Color[width, width];

            for (int x = 0; x < texture.Width; x++)
            {
                for (int y = 0; y < texture.Height; y++)
                {
                    if (x < width && y < width)
                    {
                        texcolors[x, y] = rawtexcolors[x + y * texture.Width];
                    }
                }
            }

            return texcolors;
        }

        #endregion
    }
}
