/*
 * A static constructor first fills a table from key names to XNA keys, then calls Load on
 * config.xml in the application's base folder. Load deserializes ConfigData with XmlSerializer, or
 * builds fixed defaults when any exception occurs. It then turns both players' six key names into
 * PlayerKeys through that table. All properties read the shared static configData that Load
 * replaced last. Calling Load again, as the tests do, swaps in the whole state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SpaceshipDuel
{
    /// <summary>
    /// Reads config.xml, written by the settings program, from the game's own folder once and
    /// hands its settings to the game. Without a readable file the settings program's defaults
    /// apply.
    /// </summary>
    public static class ConfigDataHelper
    {
        private static ConfigData configData;
        /// <summary>
        /// Set to true only after deserializing succeeds, so GetResolution can tell a read file
        /// from the defaults.
        /// </summary>
        private static bool configRead;
        private static PlayerKeys player1Keys;
        private static PlayerKeys player2Keys;

        // Referenznamen der Tasten, wie sie das Konfigurationsprogramm speichert
        private static readonly Dictionary<string, Keys> keyNames = new Dictionary<string, Keys>
        {
            { "Alt links", Keys.LeftAlt },
            { "Alt rechts", Keys.RightAlt },
            { "Cursor hoch", Keys.Up },
            { "Cursor runter", Keys.Down },
            { "Cursor links", Keys.Left },
            { "Cursor rechts", Keys.Right },
            { "Shift links", Keys.LeftShift },
            { "Shift rechts", Keys.RightShift },
            { "Strg links", Keys.LeftControl },
            { "Strg rechts", Keys.RightControl }
        };

        /// <summary>
        /// Static field initializers run before this body, so keyNames already holds the ten named
        /// keys when the loops add more. Load must come last because GetKey looks names up in the
        /// finished table.
        /// </summary>
        static ConfigDataHelper()
        {
            for (int i = 0; i <= 9; i++)
            {
                // This relies on Keys values being consecutive: "7" maps to Keys.D0 + 7 = D7, and
                // "Num 7" maps to NumPad7. Add throws on a duplicate name, so no generated name
                // may match a table entry.
                keyNames.Add(i.ToString(), Keys.D0 + i);
                keyNames.Add("Num " + i, Keys.NumPad0 + i);
            }
            for (char c = 'A'; c <= 'Z'; c++)
                keyNames.Add(c.ToString(), Keys.A + (c - 'A'));
            for (int i = 1; i <= 12; i++)
                keyNames.Add("F" + i, Keys.F1 + (i - 1));

            Load(Path.Combine(AppContext.BaseDirectory, "config.xml"));
        }

        #region properties
        public static int WorldSize { get { return configData.WorldSize; } }
        public static int Asteroids { get { return configData.Asteroids; } }
        public static int Enemies { get { return configData.Enemies; } }
        public static int Particles { get { return configData.Particles; } }
        public static int Lives { get { return configData.Lives; } }
        public static bool ShowFPS { get { return configData.FPS; } }
        public static string Language { get { return configData.Language; } }

        // config.xml holds 0..100, SoundEffectInstance.Volume takes 0..1
        public static float MusicVolume { get { return MathHelper.Clamp(configData.VolumeMusic / 100f, 0f, 1f); } }
        /// <summary>
        /// For example 30 gives 0.3, 300 is clamped to 1, and a negative value gives 0.
        /// </summary>
        public static float SfxVolume { get { return MathHelper.Clamp(configData.VolumeSfx / 100f, 0f, 1f); } }

        public static PlayerKeys Player1Keys { get { return player1Keys; } }
        public static PlayerKeys Player2Keys { get { return player2Keys; } }
        #endregion

        /// <summary>
        /// Gives the stored window size and mode; false when no config could be read.
        /// </summary>
        public static bool GetResolution(ref int x, ref int y, ref bool fullscreen)
        {
            // The defaults store -1 for width and height, so without this check a caller would get
            // -1 x -1.
            if (!configRead)
                return false;

            x = configData.ResolutionWidth;
            y = configData.ResolutionHeight;
            fullscreen = configData.FullscreenMode;
            return true;
        }

        internal static void Load(string fileName)
        {
            try
            {
                // FileMode.Open throws for a missing file, and the catch below turns that into
                // defaults.
                using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // Malformed XML makes Deserialize throw, which is caught the same way as a
                    // missing file.
                    configData = (ConfigData)new XmlSerializer(typeof(ConfigData)).Deserialize(file);
                }
                configRead = true;
            }
            catch (Exception)
            {
                // Standardwerte des Konfigurationsprogramms
                configData = new ConfigData(-1, -1, true, 50, 100,
                                            "W", "S", "A", "D", "Strg links", "Shift links",
                                            "Cursor hoch", "Cursor runter", "Cursor links", "Cursor rechts", "Strg rechts", "Shift rechts",
                                            0, false, 2, 2, 2, 5, "Deutsch");
                // Also reset on a repeated Load, so a failed reload does not keep the earlier
                // file's flag.
                configRead = false;
            }

            // This runs after either branch, so with defaults player 1 fires on "Strg links"
            // (LeftControl).
            player1Keys = GetPlayerKeys(configData.Player1KeyUp, configData.Player1KeyDown, configData.Player1KeyLeft,
                                        configData.Player1KeyRight, configData.Player1KeyFire, configData.Player1KeySpecial);
            player2Keys = GetPlayerKeys(configData.Player2KeyUp, configData.Player2KeyDown, configData.Player2KeyLeft,
                                        configData.Player2KeyRight, configData.Player2KeyFire, configData.Player2KeySpecial);
        }

        private static PlayerKeys GetPlayerKeys(string up, string down, string left, string right, string fire, string special)
        {
            // pk is assigned field by field without new, which compiles only because PlayerKeys is
            // a struct and all six fields are set before the return.
            PlayerKeys pk;
            pk.upKey = GetKey(up);
            pk.downKey = GetKey(down);
            pk.leftKey = GetKey(left);
            pk.rightKey = GetKey(right);
            pk.fireKey = GetKey(fire);
            pk.specialKey = GetKey(special);
            return pk;
        }

        /// <summary>
        /// An unknown name gives Keys.None, which is never pressed.
        /// </summary>
        private static Keys GetKey(string name)
        {
            Keys key;
            // The null check matters because TryGetValue throws on a null key, and an element
            // missing from config.xml deserializes to null.
            if (name != null && keyNames.TryGetValue(name, out key))
                return key;
            return Keys.None;
        }
    }
}
