/*
 * These tests start the built game as a separate process and type into it through xdotool. They
 * judge whether it is running or paused by comparing two root-window screenshots taken with
 * ImageMagick's import.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace SpaceshipDuel.Tests
{
    /// <summary>
    /// Starts the built game from bin/ as its start command does; needs a display (xvfb-run),
    /// xdotool and ALSOFT_CONF pointing at the sound stand-in.
    /// </summary>
    public class GameRunTests
    {
        /// <summary>
        /// Waits for xdotool to exit so that key events reach the display in the order they are
        /// sent.
        /// </summary>
        static void Xdotool(string arguments)
        {
            using (Process p = Process.Start("xdotool", arguments))
                p.WaitForExit();
        }

        static void Press(string key)
        {
            // The key is held down for 300 ms before release, so the game has time to see it
            // pressed.
            Xdotool("keydown " + key);
            Thread.Sleep(300);
            Xdotool("keyup " + key);
        }

        /// <summary>
        /// Whether two screenshots of the whole display, taken a second apart, are the same.
        /// </summary>
        static bool ScreenStaysStill()
        {
            // Each shot is the raw PNG output of the whole screen. Any changed pixel between the
            // two makes the byte sequences differ.
            byte[][] shots = new byte[2][];
            for (int i = 0; i < 2; i++)
            {
                Thread.Sleep(1000);
                using (Process p = Process.Start(new ProcessStartInfo("import", "-window root png:-") { RedirectStandardOutput = true }))
                using (MemoryStream png = new MemoryStream())
                {
                    p.StandardOutput.BaseStream.CopyTo(png);
                    p.WaitForExit();
                    shots[i] = png.ToArray();
                }
            }
            return shots[0].AsSpan().SequenceEqual(shots[1]);
        }

        [Fact]
        public void AKeyStartsAMatchSpacePausesItAndEscapeEndsTheGameCleanly()
        {
            string root = AppContext.BaseDirectory;
            // Walks up from the test output folder to the folder that holds the solution file.
            while (!File.Exists(Path.Combine(root, "SpaceshipDuel.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string bin = Path.Combine(root, "bin");

            // The working folder is set to bin so the game finds its relative content and config.
            using (Process game = Process.Start(new ProcessStartInfo(Path.Combine(bin, "SpaceshipDuel.exe")) { WorkingDirectory = bin }))
            {
                // Gives the game 8 s to reach its title screen before any key is sent.
                Thread.Sleep(8000);
                Press("a");
                Thread.Sleep(3000);
                Assert.False(game.HasExited, "the game ended after a key on the title screen");

                Press("space");
                // Pressing Space once should freeze the picture.
                Assert.True(ScreenStaysStill(), "the match went on while paused");
                Press("space");
                // Pressing Space a second time must bring motion back.
                Assert.False(ScreenStaysStill(), "the match stood still after Space again");

                Press("Escape");
                Assert.True(game.WaitForExit(20000), "Escape did not end the game");
                Assert.Equal(0, game.ExitCode);
            }
        }
    }
}
