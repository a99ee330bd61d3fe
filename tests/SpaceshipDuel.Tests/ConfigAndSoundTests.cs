/*
 * These tests load a saved config fixture and check every property and both key sets. They then
 * load an absent file and check that the defaults come through. A last test decodes a short Ogg
 * file and checks its length. The "game" collection makes these tests run one after another with
 * MatchRulesTests, because all of them share ConfigDataHelper's static state.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SpaceshipDuel.Tests
{
    /// <summary>
    /// data/config.xml was saved by the settings program (English, window 1024x768, music 30 %,
    /// lives 3, player 1 fire on F5); Player1KeySpecial was then set by hand to a name it never
    /// writes.
    /// </summary>
    [Collection("game")]
    public class ConfigAndSoundTests
    {
        [Fact]
        public void ConfigDataHelperReadsWhatTheSettingsProgramSaved()
        {
            // Load replaces whatever the static constructor or an earlier test loaded.
            ConfigDataHelper.Load(Path.Combine(AppContext.BaseDirectory, "data", "config.xml"));
            int x = 0, y = 0;
            // Starts true so that Assert.False proves GetResolution wrote the value.
            bool fullscreen = true;

            Assert.True(ConfigDataHelper.GetResolution(ref x, ref y, ref fullscreen));
            Assert.Equal(new[] { 1024, 768 }, new[] { x, y });
            Assert.False(fullscreen);
            // VolumeMusic 30 / 100 = 0.3, compared to 3 decimal places.
            Assert.Equal(0.3f, ConfigDataHelper.MusicVolume, 3);
            Assert.Equal(0.8f, ConfigDataHelper.SfxVolume, 3);
            Assert.Equal(3, ConfigDataHelper.Lives);
            Assert.Equal("English", ConfigDataHelper.Language);
            Assert.Equal(new[] { 1, 3, 1, 2 }, new[] { ConfigDataHelper.WorldSize, ConfigDataHelper.Asteroids, ConfigDataHelper.Enemies, ConfigDataHelper.Particles });
            Assert.True(ConfigDataHelper.ShowFPS);

            PlayerKeys p1 = ConfigDataHelper.Player1Keys, p2 = ConfigDataHelper.Player2Keys;
            // The hand-edited special key has no entry in keyNames, so GetKey returns Keys.None.
            Assert.Equal(new[] { Keys.W, Keys.S, Keys.A, Keys.D, Keys.F5, Keys.None },
                         new[] { p1.upKey, p1.downKey, p1.leftKey, p1.rightKey, p1.fireKey, p1.specialKey });
            // The fixture's "Num 0" resolves to NumPad0.
            Assert.Equal(new[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.RightControl, Keys.NumPad0 },
                         new[] { p2.upKey, p2.downKey, p2.leftKey, p2.rightKey, p2.fireKey, p2.specialKey });
        }

        [Fact]
        public void WithoutConfigTheSettingsProgramsDefaultsApply()
        {
            ConfigDataHelper.Load(Path.Combine(AppContext.BaseDirectory, "data", "missing.xml"));
            int x = 0, y = 0;
            bool fullscreen = false;

            // The file does not exist, so configRead stays false.
            Assert.False(ConfigDataHelper.GetResolution(ref x, ref y, ref fullscreen));
            Assert.Equal(5, ConfigDataHelper.Lives);
            Assert.Equal("Deutsch", ConfigDataHelper.Language);
            // The default volume is 50, and 50 / 100 = 0.5.
            Assert.Equal(0.5f, ConfigDataHelper.MusicVolume, 3);
            Assert.Equal(Keys.LeftControl, ConfigDataHelper.Player1Keys.fireKey);
            Assert.Equal(Keys.RightShift, ConfigDataHelper.Player2Keys.specialKey);
        }

        /// <summary>
        /// tone.ogg: 0.25 s, 16000 Hz, stereo; a wrong rate or channel count changes the length.
        /// The path is written the way SoundProviderOgg writes its paths.
        /// </summary>
        [Fact]
        public void OggSongDecodesTheWholeFile()
        {
            // The relative path below resolves against the current directory.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            OggSong song = new OggSong(@".\data\tone.ogg");

            // At 16000 Hz stereo, 0.25 s is 4000 frames, which is 8000 samples or 16000 PCM bytes.
            // A wrong rate or channel count would give a different duration.
            Assert.Equal(250, song.Effect.Duration.TotalMilliseconds, 0);
        }
    }
}
