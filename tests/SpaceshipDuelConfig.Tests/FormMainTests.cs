/*
 * Each test writes config.xml beside the test host, creates and shows FormMain, and pumps
 * messages. It then reads controls by their designer names. A Windows Forms timer running for the
 * whole test closes every other form, such as message boxes, and keeps its text in message.
 * Dispose stops the timer and deletes the config file, so no test sees another's file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SpaceshipDuelConfig.Tests
{
	/// <summary>
	/// Drives FormMain as Program.Main creates it; needs a display (xvfb-run) and MONO_IOMAP=all.
	/// FormMain reads and writes config.xml beside the entry program, here the test host; it
	/// starts the game from the working folder, here the built one in bin/.
	/// </summary>
	public class FormMainTests : IDisposable
	{
		static readonly string ConfigPath = Path.Combine(Application.StartupPath, "config.xml");
		/// <summary>
		/// This is the Windows Forms timer, so it ticks on the UI thread. It also ticks while a
		/// modal message box pumps its own messages, which lets it close the box.
		/// </summary>
		readonly Timer timer = new Timer();
		/// <summary>
		/// Null means no message box appeared since the last reset.
		/// </summary>
		string message;

		/// <summary>
		/// Only the five parameters vary; every other element is fixed, for example WorldSize 1 and
		/// Enemies 4.
		/// </summary>
		static string Config(string window, string music, string fire, string lives, string language)
		{
			return "<?xml version=\"1.0\"?><ConfigData>" +
				"<ResolutionWidth>1024</ResolutionWidth><ResolutionHeight>768</ResolutionHeight>" +
				"<FullscreenMode>" + window + "</FullscreenMode><VolumeMusic>" + music + "</VolumeMusic><VolumeSfx>100</VolumeSfx>" +
				"<Player1KeyUp>W</Player1KeyUp><Player1KeyDown>S</Player1KeyDown><Player1KeyLeft>A</Player1KeyLeft>" +
				"<Player1KeyRight>D</Player1KeyRight><Player1KeyFire>" + fire + "</Player1KeyFire><Player1KeySpecial>Shift links</Player1KeySpecial>" +
				"<Player2KeyUp>Cursor hoch</Player2KeyUp><Player2KeyDown>Cursor runter</Player2KeyDown><Player2KeyLeft>Cursor links</Player2KeyLeft>" +
				"<Player2KeyRight>Cursor rechts</Player2KeyRight><Player2KeyFire>Strg rechts</Player2KeyFire><Player2KeySpecial>Shift rechts</Player2KeySpecial>" +
				"<Particles>1</Particles><FPS>true</FPS><WorldSize>1</WorldSize><Asteroids>3</Asteroids><Enemies>4</Enemies>" +
				"<Lives>" + lives + "</Lives><Language>" + language + "</Language></ConfigData>";
		}

		/// <summary>
		/// Closes any message box the form shows, keeping its text (Mono's message box form
		/// holds it in msgbox_text).
		/// </summary>
		public FormMainTests()
		{
			timer.Interval = 200;
			timer.Tick += delegate {
				// OpenForms is copied first because closing a form changes the collection while it
				// is being enumerated.
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
					if (!(f is FormMain)) {
						message = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
						f.Close();
					}
			};
			timer.Start();
		}

		/// <summary>
		/// Writes config.xml and opens the form.
		/// </summary>
		FormMain Open(string xml)
		{
			File.WriteAllText(ConfigPath, xml);

			// Reset so that only a message box from this opening counts.
			message = null;
			FormMain form = new FormMain();
			form.Show();
			// Twenty rounds of about 20 ms let the form finish loading and let the timer close any
			// message box.
			for (int i = 0; i < 20; i++) {
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return form;
		}

		public void Dispose()
		{
			timer.Dispose();
			File.Delete(ConfigPath);
		}

		static T Get<T>(Form form, string name) where T : Control
		{
			// Searches nested containers too. Indexing [0] throws if no control has that name.
			return (T)form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void OpeningShowsTheValuesOfConfigXml()
		{
			FormMain form = Open(Config("false", "30", "F5", "3", "English"));

			Assert.Null(message);
			Assert.True(Get<RadioButton>(form, "radioButtonWindowMode").Checked);
			Assert.Equal("1024x768", Get<ComboBox>(form, "comboBoxResolution").Text);
			Assert.Equal(30, Get<TrackBar>(form, "trackBarVolumeMusic").Value);
			Assert.Equal(3, Get<NumericUpDown>(form, "numericUpDownLife").Value);
			Assert.Equal("F5", Get<ComboBox>(form, "cbPlayer1Fire").Text);
			// The stored name "Strg rechts" is shown in English as "Ctrl right".
			Assert.Equal("Ctrl right", Get<ComboBox>(form, "cbPlayer2Fire").Text);
			// Enemies 4 shows as "a lot".
			Assert.Equal("a lot", Get<ComboBox>(form, "comboBoxEnemies").Text);
			Assert.Equal("Save configuration", Get<Button>(form, "buttonSaveConfig").Text);
			form.Close();
		}

		[Fact]
		public void SwitchingLanguageKeepsKeysAndSaveWritesReferenceNames()
		{
			FormMain form = Open(Config("true", "50", "Strg links", "5", "Deutsch"));
			// This is set before the language switch to check that the selection survives it.
			Get<ComboBox>(form, "cbPlayer2Special").SelectedItem = "F12";
			// Index 1 is English, as the label texts asserted below show.
			Get<ComboBox>(form, "comboBoxLanguage").SelectedIndex = 1;

			Assert.Equal("Number of lives:", Get<Label>(form, "labelLives").Text);
			Assert.Equal("Controls", Get<TabControl>(form, "tabControl1").TabPages[2].Text);
			Assert.Equal("Ctrl left", Get<ComboBox>(form, "cbPlayer1Fire").Text);
			Assert.Equal("F12", Get<ComboBox>(form, "cbPlayer2Special").Text);

			Get<NumericUpDown>(form, "numericUpDownLife").Value = 7;
			Get<Button>(form, "buttonSaveConfig").PerformClick();
			string saved = File.ReadAllText(ConfigPath);
			form.Close();

			Assert.Null(message);
			// Whatever the display language, the file stores the German reference names that
			// ConfigDataHelper looks up.
			Assert.Contains("<Player1KeyFire>Strg links</Player1KeyFire>", saved);
			Assert.Contains("<Player2KeyUp>Cursor hoch</Player2KeyUp>", saved);
			Assert.Contains("<Player2KeySpecial>F12</Player2KeySpecial>", saved);
			Assert.Contains("<Lives>7</Lives>", saved);
			Assert.Contains("<Language>English</Language>", saved);
		}

		[Fact]
		public void BrokenOrOutOfRangeConfigFallsBackToDefaults()
		{
			// Music 300 and lives 0 are out of range, so the form shows 100 and 5 with no message.
			FormMain form = Open(Config("false", "300", "W", "0", "Deutsch"));
			Assert.Null(message);
			Assert.Equal(100, Get<TrackBar>(form, "trackBarVolumeMusic").Value);
			Assert.Equal(5, Get<NumericUpDown>(form, "numericUpDownLife").Value);
			form.Close();

			// The truncated XML fails to parse. The form reports the error and shows the defaults:
			// fullscreen, resolution "auto", 5 lives and German labels.
			form = Open("<ConfigData><Lives>3");
			Assert.StartsWith("Fehler beim Einlesen der Konfigurationsdatei", message);
			Assert.True(Get<RadioButton>(form, "radioButtonFullscreenMode").Checked);
			Assert.Equal("auto", Get<ComboBox>(form, "comboBoxResolution").Text);
			Assert.Equal(5, Get<NumericUpDown>(form, "numericUpDownLife").Value);
			Assert.Equal("Anzahl Leben:", Get<Label>(form, "labelLives").Text);
			form.Close();
		}

		[Fact]
		public void StartGameSavesClosesTheFormAndStartsTheGameFromTheWorkingFolder()
		{
			// The working folder is saved so the finally block can restore it for other tests.
			string folder = Environment.CurrentDirectory;
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(bin, "SpaceshipDuel.sln")))
				bin = Path.GetDirectoryName(bin.TrimEnd(Path.DirectorySeparatorChar));
			FormMain form = Open(Config("false", "30", "F5", "3", "English"));
			Get<NumericUpDown>(form, "numericUpDownLife").Value = 7;
			// The IDs of game processes already running are recorded so the one started here can
			// be singled out.
			int[] running = Process.GetProcessesByName("SpaceshipDuel").Select(p => p.Id).ToArray();
			try {
				// No game exists in the test host folder, so starting fails, a message appears and
				// the form stays open.
				Environment.CurrentDirectory = Application.StartupPath;
				Get<Button>(form, "buttonStartGame").PerformClick();
				Assert.StartsWith("Das Spiel SpaceshipDuel konnte nicht gestartet werden", message);
				Assert.False(form.IsDisposed);

				message = null;
				// The start works only from the bin folder that holds the built game.
				Environment.CurrentDirectory = Path.Combine(bin, "bin");
				Get<Button>(form, "buttonStartGame").PerformClick();
			} finally {
				Environment.CurrentDirectory = folder;
			}
			// Single throws unless exactly one new SpaceshipDuel process appeared.
			Process game = Process.GetProcessesByName("SpaceshipDuel").Single(p => !running.Contains(p.Id));
			Assert.False(game.HasExited);
			game.Kill();

			Assert.Null(message);
			Assert.True(form.IsDisposed);
			// The lives changed before the click were saved before the form closed.
			Assert.Contains("<Lives>7</Lives>", File.ReadAllText(ConfigPath));
		}
	}
}
