/*
 * A Windows Forms dialog that edits the game settings kept in config.xml next to the executable,
 * and can also start the game. On Shown it fills the resolution list and loads the XML into a
 * ConfigData through XmlSerializer. It then pushes each value into its control, falling back to
 * defaults for values outside the ranges it checks. Saving runs the other way: control states are
 * copied into the same ConfigData, key names pass through Dictionary.GetRefString with the current
 * language, and the object is written back. A language switch rewrites captions and rebuilds the
 * translated list boxes while keeping each box's selected index, so the indices keep their saved
 * meaning.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SpaceshipDuelConfig
{
	/// <summary>
	/// Holds the working ConfigData and the current language between the load, language-switch and
	/// save handlers.
	/// </summary>
	public class FormMain : Form
	{
		/// <summary>
		/// Parallel to comboBoxResolution: item i of the box is resolutions[i].name, so the save
		/// handler turns the selected index straight back into width and height.
		/// </summary>
		private List<Resolution> resolutions;
		/// <summary>
		/// Working settings object. It starts with the constructor defaults, is replaced by a
		/// successful read, and is overwritten field by field on each save.
		/// </summary>
		private ConfigData confData;
		/// <summary>
		/// Language whose texts the key boxes currently show. The save passes it to
		/// Dictionary.GetRefString so the displayed key names can be mapped back.
		/// </summary>
		private string language;
		
		/// <summary>
		/// The defaults are built before InitializeComponent, so confData exists before any handler
		/// can run. The resolution entries are added later, in FormMain_Shown.
		/// </summary>
		public FormMain()
		{
			resolutions = new List<Resolution>();
			confData = new ConfigData(-1, -1, true, 50, 100,
			                          "W", "S", "A", "D", "Strg links", "Shift links",
			                          "Cursor hoch", "Cursor runter", "Cursor links", "Cursor rechts", "Strg rechts", "Shift rechts",
			                          0, false, 2, 2, 2, 5, "Deutsch");
			
			InitializeComponent();
		}
		
		/// <summary>
		/// Order matters here. The resolution names must be in the box before ReadConfig looks them
		/// up. The language box gets index 0 and "Deutsch" first, so a failed read still leaves a
		/// valid selection. The closing SetLanguage applies whichever language ReadConfig selected.
		/// </summary>
		void FormMain_Shown(object sender, EventArgs e)
		{
			resolutions.Add(new Resolution(-1, -1, "auto"));
			resolutions.Add(new Resolution(800, 600, "800x600"));
			resolutions.Add(new Resolution(1024, 768, "1024x768"));
			resolutions.Add(new Resolution(1280, 720, "1280x720"));
			resolutions.Add(new Resolution(1280, 800, "1280x800"));
			resolutions.Add(new Resolution(1280, 960, "1280x960"));
			resolutions.Add(new Resolution(1400, 1050, "1400x1050"));
			resolutions.Add(new Resolution(1440, 900, "1440x900"));
			resolutions.Add(new Resolution(1600, 900, "1600x900"));
			resolutions.Add(new Resolution(1600, 1200, "1600x1200"));
			resolutions.Add(new Resolution(1680, 1050, "1680x1050"));
			resolutions.Add(new Resolution(1920, 1080, "1920x1080"));
			resolutions.Add(new Resolution(1920, 1200, "1920x1200"));
			resolutions.Add(new Resolution(1920, 1440, "1920x1440"));
			
			// Fills the box in list order, so the "auto" entry with width and height -1 is index
			// 0.
			for (int i = 0; i < resolutions.Count; i++)
			{
				comboBoxResolution.Items.Add(resolutions[i].name);
			}
			comboBoxResolution.SelectedIndex = 0;
			comboBoxLanguage.SelectedIndex = 0;
			language = "Deutsch";
			ReadConfig();
			// Guards against an index of -1, which Items[] would reject.
			if (comboBoxLanguage.SelectedIndex > -1)
				this.SetLanguage(this.comboBoxLanguage.Items[this.comboBoxLanguage.SelectedIndex].ToString());
		}
		
		/// <summary>
		/// Loads config.xml and copies each value into its control. Any exception, including a
		/// missing file, stops the method at that point and shows one message box. Controls set
		/// before the failure keep their new values, the rest keep theirs, and confData keeps its
		/// earlier value when the read itself throws.
		/// </summary>
		private void ReadConfig()
		{
			try
			{
				confData = DeserializeFromXml();
				String resolution;
				if (confData.FullscreenMode)
					radioButtonFullscreenMode.Checked = true;
				else
					radioButtonWindowMode.Checked = true;
				// The file stores width and height, so the box name is rebuilt from them: 1280 and
				// 720 give "1280x720", which is index 3. The auto entry's -1 and -1 give "-1x-1",
				// which is not an item, so the fallback picks index 0, "auto".
				resolution = confData.ResolutionWidth.ToString() + "x" + confData.ResolutionHeight.ToString();
				if (comboBoxResolution.Items.Contains(resolution))
					comboBoxResolution.SelectedIndex = comboBoxResolution.Items.IndexOf(resolution);
				else
					comboBoxResolution.SelectedIndex = 0;
				// The track bars span 0..100. Other values fall back to 100 instead of being
				// handed to Value.
				if (confData.VolumeMusic >= 0 && confData.VolumeMusic <= 100)
					trackBarVolumeMusic.Value = confData.VolumeMusic;
				else
					trackBarVolumeMusic.Value = 100;
				if (confData.VolumeSfx >= 0 && confData.VolumeSfx <= 100)
					trackBarVolumeSfx.Value = confData.VolumeSfx;
				else
					trackBarVolumeSfx.Value = 100;
				// Key names are matched as text against the current items. A name that is not
				// found selects index 0, the key "1". All twelve key boxes share the same list, so
				// this rule holds for each of them.
				if (cbPlayer1Up.Items.Contains(confData.Player1KeyUp))
					cbPlayer1Up.SelectedIndex = cbPlayer1Up.Items.IndexOf(confData.Player1KeyUp);
				else
					cbPlayer1Up.SelectedIndex = 0;
				if (cbPlayer1Down.Items.Contains(confData.Player1KeyDown))
					cbPlayer1Down.SelectedIndex = cbPlayer1Down.Items.IndexOf(confData.Player1KeyDown);
				else
					cbPlayer1Down.SelectedIndex = 0;
				if (cbPlayer1Left.Items.Contains(confData.Player1KeyLeft))
					cbPlayer1Left.SelectedIndex = cbPlayer1Left.Items.IndexOf(confData.Player1KeyLeft);
				else
					cbPlayer1Left.SelectedIndex = 0;
				if (cbPlayer1Right.Items.Contains(confData.Player1KeyRight))
					cbPlayer1Right.SelectedIndex = cbPlayer1Right.Items.IndexOf(confData.Player1KeyRight);
				else
					cbPlayer1Right.SelectedIndex = 0;
				if (cbPlayer1Fire.Items.Contains(confData.Player1KeyFire))
					cbPlayer1Fire.SelectedIndex = cbPlayer1Fire.Items.IndexOf(confData.Player1KeyFire);
				else
					cbPlayer1Fire.SelectedIndex = 0;
				if (cbPlayer1Special.Items.Contains(confData.Player1KeySpecial))
					cbPlayer1Special.SelectedIndex = cbPlayer1Special.Items.IndexOf(confData.Player1KeySpecial);
				else
					cbPlayer1Special.SelectedIndex = 0;
				if (cbPlayer2Up.Items.Contains(confData.Player2KeyUp))
					cbPlayer2Up.SelectedIndex = cbPlayer2Up.Items.IndexOf(confData.Player2KeyUp);
				else
					cbPlayer2Up.SelectedIndex = 0;
				if (cbPlayer2Down.Items.Contains(confData.Player2KeyDown))
					cbPlayer2Down.SelectedIndex = cbPlayer2Down.Items.IndexOf(confData.Player2KeyDown);
				else
					cbPlayer2Down.SelectedIndex = 0;
				if (cbPlayer2Left.Items.Contains(confData.Player2KeyLeft))
					cbPlayer2Left.SelectedIndex = cbPlayer2Left.Items.IndexOf(confData.Player2KeyLeft);
				else
					cbPlayer2Left.SelectedIndex = 0;
				if (cbPlayer2Right.Items.Contains(confData.Player2KeyRight))
					cbPlayer2Right.SelectedIndex = cbPlayer2Right.Items.IndexOf(confData.Player2KeyRight);
				else
					cbPlayer2Right.SelectedIndex = 0;
				if (cbPlayer2Fire.Items.Contains(confData.Player2KeyFire))
					cbPlayer2Fire.SelectedIndex = cbPlayer2Fire.Items.IndexOf(confData.Player2KeyFire);
				else
					cbPlayer2Fire.SelectedIndex = 0;
				if (cbPlayer2Special.Items.Contains(confData.Player2KeySpecial))
					cbPlayer2Special.SelectedIndex = cbPlayer2Special.Items.IndexOf(confData.Player2KeySpecial);
				else
					cbPlayer2Special.SelectedIndex = 0;
				// The checked ranges match the item counts of the boxes: five entries for
				// asteroids and enemies (0..4, fallback 2), and six for world size (0..5, fallback
				// 0).
				if (confData.Asteroids >= 0 && confData.Asteroids <= 4)
					comboBoxAsteroids.SelectedIndex = confData.Asteroids;
				else
					comboBoxAsteroids.SelectedIndex = 2;
				if (confData.Enemies >= 0 && confData.Enemies <= 4)
					comboBoxEnemies.SelectedIndex = confData.Enemies;
				else
					comboBoxEnemies.SelectedIndex = 2;
				if (confData.WorldSize >= 0 && confData.WorldSize <= 5)
					comboBoxWorldSize.SelectedIndex = confData.WorldSize;
				else
					comboBoxWorldSize.SelectedIndex = 0;
				checkBoxFPS.Checked = confData.FPS;
				comboBoxPartikel.SelectedIndex = confData.Particles;
				// Zero or negative lives fall back to 5; the control itself is limited to 1..20.
				if (confData.Lives > 0)
					numericUpDownLife.Value = confData.Lives;
				else
					numericUpDownLife.Value = 5;
				// Only the exact text "English" selects index 1. Everything else, including null,
				// selects index 0.
				if (confData.Language == "English")
					comboBoxLanguage.SelectedIndex = 1;
				else
					comboBoxLanguage.SelectedIndex = 0;
			}
			catch (Exception e)
			{
				MessageBox.Show("Fehler beim Einlesen der Konfigurationsdatei: " + e.Message,
				                "Fehler");
			}
		}
		
		/// <summary>
		/// Copies every control state into confData and writes it to disk. Controls are disabled
		/// for the duration and re-enabled in finally, also after an error. An error shows a
		/// message and is not rethrown, so buttonStartGame_Click carries on after a failed save.
		/// </summary>
		void buttonSaveConfig_Click(object sender, EventArgs e)
		{
			DisableGUI(true);
			try
			{
				confData.FullscreenMode = radioButtonFullscreenMode.Checked;
				// Relies on resolutions and the box sharing one order. A selected index of -1
				// throws here and is reported by the catch below.
				confData.ResolutionWidth = resolutions[comboBoxResolution.SelectedIndex].width;
				confData.ResolutionHeight = resolutions[comboBoxResolution.SelectedIndex].height;
				confData.VolumeMusic = trackBarVolumeMusic.Value;
				confData.VolumeSfx = trackBarVolumeSfx.Value;
				// The key boxes show names in the current language. GetRefString with
				// this.language converts the shown text back before it is stored, and ReadConfig
				// later matches the stored text against the item texts.
				confData.Player1KeyDown = Dictionary.GetRefString(cbPlayer1Down.Items[cbPlayer1Down.SelectedIndex].ToString(), this.language);
				confData.Player1KeyFire = Dictionary.GetRefString(cbPlayer1Fire.Items[cbPlayer1Fire.SelectedIndex].ToString(), this.language);
				confData.Player1KeyLeft = Dictionary.GetRefString(cbPlayer1Left.Items[cbPlayer1Left.SelectedIndex].ToString(), this.language);
				confData.Player1KeyRight = Dictionary.GetRefString(cbPlayer1Right.Items[cbPlayer1Right.SelectedIndex].ToString(), this.language);
				confData.Player1KeySpecial = Dictionary.GetRefString(cbPlayer1Special.Items[cbPlayer1Special.SelectedIndex].ToString(), this.language);
				confData.Player1KeyUp = Dictionary.GetRefString(cbPlayer1Up.Items[cbPlayer1Up.SelectedIndex].ToString(), this.language);
				confData.Player2KeyDown = Dictionary.GetRefString(cbPlayer2Down.Items[cbPlayer2Down.SelectedIndex].ToString(), this.language);
				confData.Player2KeyFire = Dictionary.GetRefString(cbPlayer2Fire.Items[cbPlayer2Fire.SelectedIndex].ToString(), this.language);
				confData.Player2KeyLeft = Dictionary.GetRefString(cbPlayer2Left.Items[cbPlayer2Left.SelectedIndex].ToString(), this.language);
				confData.Player2KeyRight = Dictionary.GetRefString(cbPlayer2Right.Items[cbPlayer2Right.SelectedIndex].ToString(), this.language);
				confData.Player2KeySpecial = Dictionary.GetRefString(cbPlayer2Special.Items[cbPlayer2Special.SelectedIndex].ToString(), this.language);
				confData.Player2KeyUp = Dictionary.GetRefString(cbPlayer2Up.Items[cbPlayer2Up.SelectedIndex].ToString(), this.language);
				// List settings are stored as indices, which the SetCombobox methods keep across
				// language changes.
				confData.Particles = comboBoxPartikel.SelectedIndex;
				confData.FPS = checkBoxFPS.Checked;
				confData.WorldSize = comboBoxWorldSize.SelectedIndex;
				confData.Asteroids = comboBoxAsteroids.SelectedIndex;
				confData.Enemies = comboBoxEnemies.SelectedIndex;
				confData.Lives = (int)numericUpDownLife.Value;
				// The language is saved as the item text, "Deutsch" or "English", which is the
				// value ReadConfig compares against.
				confData.Language = comboBoxLanguage.Items[comboBoxLanguage.SelectedIndex].ToString();
				SerializeToXML(confData);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Fehler beim Speichern der Konfigurationsdatei: " + ex.Message,
				                "Fehler");
			}
			finally
			{
				DisableGUI(false);
			}
		}		
		
		/// <summary>
		/// Writes to Application.StartupPath plus config.xml, the same path DeserializeFromXml
		/// reads. FileMode.Create replaces any existing file.
		/// </summary>
		private void SerializeToXML(ConfigData dataObj)
        {
        	System.Xml.Serialization.XmlSerializer writer =
		    new System.Xml.Serialization.XmlSerializer(typeof(ConfigData));
        	System.IO.FileStream file = new System.IO.FileStream(Application.StartupPath + "\\config.xml", System.IO.FileMode.Create);
        	writer.Serialize(file, dataObj);
        	file.Close();
        }
		
		private ConfigData DeserializeFromXml()
		{
			XmlSerializer deserializer = 
                new XmlSerializer(typeof (ConfigData));
			// Reads from the same path the save writes to. A missing file throws, and ReadConfig
			// reports it.
			// using closes the file also when a broken file throws, so a later save can write it.
			using (FileStream file = new FileStream(Application.StartupPath + "\\config.xml", FileMode.Open))
	  			return deserializer.Deserialize(file) as ConfigData;
		}
		
		/// <summary>
		/// Sets Enabled to the opposite of disable on both buttons and every input control; labels
		/// and tabs are left as they are.
		/// </summary>
		private void DisableGUI(Boolean disable)
		{
			buttonSaveConfig.Enabled = !disable;
			buttonStartGame.Enabled = !disable;
			comboBoxResolution.Enabled = !disable;
			radioButtonFullscreenMode.Enabled = !disable;
			radioButtonWindowMode.Enabled = !disable;
			trackBarVolumeMusic.Enabled = !disable;
			trackBarVolumeSfx.Enabled = !disable;
			cbPlayer1Down.Enabled = !disable;
			cbPlayer1Fire.Enabled = !disable;
			cbPlayer1Left.Enabled = !disable;
			cbPlayer1Right.Enabled = !disable;
			cbPlayer1Special.Enabled = !disable;
			cbPlayer1Up.Enabled = !disable;
			cbPlayer2Down.Enabled = !disable;
			cbPlayer2Fire.Enabled = !disable;
			cbPlayer2Left.Enabled = !disable;
			cbPlayer2Right.Enabled = !disable;
			cbPlayer2Special.Enabled = !disable;
			cbPlayer2Up.Enabled = !disable;
			comboBoxPartikel.Enabled = !disable;
			checkBoxFPS.Enabled = !disable;
			comboBoxAsteroids.Enabled = !disable;
			comboBoxEnemies.Enabled = !disable;
			comboBoxWorldSize.Enabled = !disable;
			numericUpDownLife.Enabled = !disable;
			comboBoxLanguage.Enabled = !disable;
		}
		
		/// <summary>
		/// Keeps the percentage label in step with the slider, also when ReadConfig sets Value.
		/// </summary>
		void trackBarVolumeMusic_ValueChanged(object sender, EventArgs e)
		{
			labelVolumeMusic.Text = String.Format("{0}%", trackBarVolumeMusic.Value);
		}
		
		void trackBarVolumeSfx_ValueChanged(object sender, EventArgs e)
		{
			labelVolumeSfx.Text = String.Format("{0}%", trackBarVolumeSfx.Value);
		}

		/// <summary>
		/// Saves first, then starts the game by the relative name SpaceshipDuel.exe. Unlike the
		/// config path, that name is not joined to Application.StartupPath. The form closes only
		/// when Process.Start returns without throwing; a failed start leaves it open with a
		/// message.
		/// </summary>
		void buttonStartGame_Click(object sender, EventArgs e)
		{
			try
			{
				// The save handler catches its own errors, so a failed save still leads on to the
				// launch.
				buttonSaveConfig_Click(sender, null);
				Process.Start("SpaceshipDuel.exe"); 
				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Das Spiel SpaceshipDuel konnte nicht gestartet werden. (" + ex.Message + ")",
				                "Fehler");
			}
		}
		
		/// <summary>
		/// Passes the text of the selected item, "Deutsch" or "English", to SetLanguage.
		/// </summary>
		void comboBoxLanguage_SelectedValueChanged(object sender, EventArgs e)
		{
			SetLanguage(this.comboBoxLanguage.Items[this.comboBoxLanguage.SelectedIndex].ToString());
		}
		
		
		/// <summary>
		/// Stores the language first, so a later save maps key names with the same language the
		/// boxes were built with. Captions are looked up by their German text. Tab pages are
		/// addressed by position 0..3, so reordering the tabs changes which caption each page gets.
		/// The list boxes are rebuilt through helpers that keep the selected index.
		/// </summary>
		private void SetLanguage(string language)
		{
			this.language = language;
			this.Text = Dictionary.GetTranslation("Spaceship Duel Konfiguration", language);
			this.buttonSaveConfig.Text = Dictionary.GetTranslation("Speichere Konfiguration", language);
			this.buttonStartGame.Text = Dictionary.GetTranslation("Starte Spiel", language);
			tabControl1.TabPages[0].Text = Dictionary.GetTranslation("Grafik", language);
			tabControl1.TabPages[1].Text = Dictionary.GetTranslation("Sound", language);
			tabControl1.TabPages[2].Text = Dictionary.GetTranslation("Steuerung", language);
			tabControl1.TabPages[3].Text = Dictionary.GetTranslation("Spiel", language);
			SetComboboxPartikel(language);
			labelResolution.Text = Dictionary.GetTranslation("Bildschirmauflösung:", language);
			radioButtonFullscreenMode.Text = Dictionary.GetTranslation("Vollbildmodus", language);
			radioButtonWindowMode.Text = Dictionary.GetTranslation("Fenster", language);
			labelPartikel.Text = Dictionary.GetTranslation("Partikeleffekte:", language);
			checkBoxFPS.Text = Dictionary.GetTranslation("Anzahl der Frames pro Sekunde (FPS) einblenden", language);
			labelMusic.Text = Dictionary.GetTranslation("Lautstärke Musik:", language);
			labelSfx.Text = Dictionary.GetTranslation("Lautstärke Soundeffekte:", language);
			groupBox1.Text = Dictionary.GetTranslation("Spieler 1", language);
			groupBox2.Text = Dictionary.GetTranslation("Spieler 2", language);
			labelS1Vor.Text = Dictionary.GetTranslation("Vorwärts", language);
			labelS2Vor.Text = Dictionary.GetTranslation("Vorwärts", language);
			labelS1Zurück.Text = Dictionary.GetTranslation("Rückwärts", language);
			labelS2Zurück.Text = Dictionary.GetTranslation("Rückwärts", language);
			labelS1Links.Text = Dictionary.GetTranslation("Links drehen", language);
			labelS2Links.Text = Dictionary.GetTranslation("Links drehen", language);
			labelS1Rechts.Text = Dictionary.GetTranslation("Rechts drehen", language);
			labelS2Rechts.Text = Dictionary.GetTranslation("Rechts drehen", language);
			labelS1Feuer.Text = Dictionary.GetTranslation("Feuer", language);
			labelS2Feuer.Text = Dictionary.GetTranslation("Feuer", language);
			labelS1Spezial.Text = Dictionary.GetTranslation("Spezial", language);
			labelS2Spezial.Text = Dictionary.GetTranslation("Spezial", language);
			SetComboboxSteuerung(language, ref this.cbPlayer1Down);
			SetComboboxSteuerung(language, ref this.cbPlayer1Fire);
			SetComboboxSteuerung(language, ref this.cbPlayer1Left);
			SetComboboxSteuerung(language, ref this.cbPlayer1Right);
			SetComboboxSteuerung(language, ref this.cbPlayer1Special);
			SetComboboxSteuerung(language, ref this.cbPlayer1Up);
			SetComboboxSteuerung(language, ref this.cbPlayer2Down);
			SetComboboxSteuerung(language, ref this.cbPlayer2Fire);
			SetComboboxSteuerung(language, ref this.cbPlayer2Left);
			SetComboboxSteuerung(language, ref this.cbPlayer2Right);
			SetComboboxSteuerung(language, ref this.cbPlayer2Special);
			SetComboboxSteuerung(language, ref this.cbPlayer2Up);
			labelWorldSize.Text = Dictionary.GetTranslation("Spielfeldgröße:", language);
			labelAsteroids.Text = Dictionary.GetTranslation("Anzahl Asteroiden:", language);
			labelEnemies.Text = Dictionary.GetTranslation("Anzahl Gegner:", language);
			labelLives.Text = Dictionary.GetTranslation("Anzahl Leben:", language);
			this.SetComboboxWorldsize(language);
			this.SetComboboxAsteroids(language);
			this.SetComboboxEnemies(language);
		}
		
		/// <summary>
		/// Clearing the items resets SelectedIndex to -1, so the index is saved first and restored
		/// after the five entries are added. A saved -1 comes back as no selection. The stored
		/// Particles value is this index, so the entries must keep their order.
		/// </summary>
		private void SetComboboxPartikel(string language)
		{
			int index = this.comboBoxPartikel.SelectedIndex;
			this.comboBoxPartikel.Items.Clear();
			this.comboBoxPartikel.Items.Add(Dictionary.GetTranslation("keine", language));
			this.comboBoxPartikel.Items.Add(Dictionary.GetTranslation("wenig", language));
			this.comboBoxPartikel.Items.Add(Dictionary.GetTranslation("normal", language));
			this.comboBoxPartikel.Items.Add(Dictionary.GetTranslation("viele", language));
			this.comboBoxPartikel.Items.Add(Dictionary.GetTranslation("sehr viele", language));
			this.comboBoxPartikel.SelectedIndex = index;
		}
		
		/// <summary>
		/// The first 36 entries (digits and letters) and the closing F1..F12 are not translated. The
		/// names from "Alt links" to "Num 9" go through the dictionary, so their displayed text
		/// depends on the language.
		/// </summary>
		private void SetComboboxSteuerung(string language, ref ComboBox cb)
		{
			// The rebuild adds the same 68 entries in the same order as keyItems in
			// InitializeComponent. Restoring the saved index therefore keeps the same key selected
			// in the new language. Any entry added, removed or moved must be changed in both
			// places.
			int index = cb.SelectedIndex;
			cb.Items.Clear();
			cb.Items.Add("1");
			cb.Items.Add("2");
			cb.Items.Add("3");
			cb.Items.Add("4");
			cb.Items.Add("5");
			cb.Items.Add("6");
			cb.Items.Add("7");
			cb.Items.Add("8");
			cb.Items.Add("9");
			cb.Items.Add("0");
			cb.Items.Add("A");
			cb.Items.Add("B");
			cb.Items.Add("C");
			cb.Items.Add("D");
			cb.Items.Add("E");
			cb.Items.Add("F");
			cb.Items.Add("G");
			cb.Items.Add("H");
			cb.Items.Add("I");
			cb.Items.Add("J");
			cb.Items.Add("K");
			cb.Items.Add("L");
			cb.Items.Add("M");
			cb.Items.Add("N");
			cb.Items.Add("O");
			cb.Items.Add("P");
			cb.Items.Add("Q");
			cb.Items.Add("R");
			cb.Items.Add("S");
			cb.Items.Add("T");
			cb.Items.Add("U");
			cb.Items.Add("V");
			cb.Items.Add("W");
			cb.Items.Add("X");
			cb.Items.Add("Y");
			cb.Items.Add("Z");
			cb.Items.Add(Dictionary.GetTranslation("Alt links", language));
			cb.Items.Add(Dictionary.GetTranslation("Alt rechts", language));
			cb.Items.Add(Dictionary.GetTranslation("Cursor hoch", language));
			cb.Items.Add(Dictionary.GetTranslation("Cursor runter", language));
			cb.Items.Add(Dictionary.GetTranslation("Cursor links", language));
			cb.Items.Add(Dictionary.GetTranslation("Cursor rechts", language));
			cb.Items.Add(Dictionary.GetTranslation("Shift links", language));
			cb.Items.Add(Dictionary.GetTranslation("Shift rechts", language));
			cb.Items.Add(Dictionary.GetTranslation("Strg links", language));
			cb.Items.Add(Dictionary.GetTranslation("Strg rechts", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 0", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 1", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 2", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 3", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 4", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 5", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 6", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 7", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 8", language));
			cb.Items.Add(Dictionary.GetTranslation("Num 9", language));
			for (int i = 1; i <= 12; i++)
				cb.Items.Add("F" + i);
			cb.SelectedIndex = index;
		}
		
		/// <summary>
		/// Six entries, matching the 0..5 check in ReadConfig. The index is kept across the
		/// rebuild, as in SetComboboxPartikel.
		/// </summary>
		private void SetComboboxWorldsize(string language)
		{
			int index = this.comboBoxWorldSize.SelectedIndex;
			this.comboBoxWorldSize.Items.Clear();
			this.comboBoxWorldSize.Items.Add(Dictionary.GetTranslation("Zufall", language));
			this.comboBoxWorldSize.Items.Add(Dictionary.GetTranslation("sehr klein", language));
			this.comboBoxWorldSize.Items.Add(Dictionary.GetTranslation("klein", language));
			this.comboBoxWorldSize.Items.Add(Dictionary.GetTranslation("mittel", language));
			this.comboBoxWorldSize.Items.Add(Dictionary.GetTranslation("groß", language));
			this.comboBoxWorldSize.Items.Add(Dictionary.GetTranslation("riesig", language));
			this.comboBoxWorldSize.SelectedIndex = index;
		}
		
		/// <summary>
		/// Same five entries and index handling as SetComboboxPartikel; ReadConfig accepts 0..4 for
		/// this box.
		/// </summary>
		private void SetComboboxAsteroids(string language)
		{
			int index = this.comboBoxAsteroids.SelectedIndex;
			this.comboBoxAsteroids.Items.Clear();
			this.comboBoxAsteroids.Items.Add(Dictionary.GetTranslation("keine", language));
			this.comboBoxAsteroids.Items.Add(Dictionary.GetTranslation("wenig", language));
			this.comboBoxAsteroids.Items.Add(Dictionary.GetTranslation("normal", language));
			this.comboBoxAsteroids.Items.Add(Dictionary.GetTranslation("viele", language));
			this.comboBoxAsteroids.Items.Add(Dictionary.GetTranslation("sehr viele", language));
			this.comboBoxAsteroids.SelectedIndex = index;
		}
		
		/// <summary>
		/// Same five entries and index handling as SetComboboxAsteroids; the index is saved as
		/// Enemies.
		/// </summary>
		private void SetComboboxEnemies(string language)
		{
			int index = this.comboBoxEnemies.SelectedIndex;
			this.comboBoxEnemies.Items.Clear();
			this.comboBoxEnemies.Items.Add(Dictionary.GetTranslation("keine", language));
			this.comboBoxEnemies.Items.Add(Dictionary.GetTranslation("wenig", language));
			this.comboBoxEnemies.Items.Add(Dictionary.GetTranslation("normal", language));
			this.comboBoxEnemies.Items.Add(Dictionary.GetTranslation("viele", language));
			this.comboBoxEnemies.Items.Add(Dictionary.GetTranslation("sehr viele", language));
			this.comboBoxEnemies.SelectedIndex = index;
		}
		
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// InitializeComponent never assigns components, so it stays null and only base.Dispose
		/// does work here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing &&
			    (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Creates and lays out all controls and wires the event handlers, including Shown, which
		/// starts the load. The twelve key boxes all take their items from the one keyItems array,
		/// whose order must match SetComboboxSteuerung. Captions and list texts start out German
		/// and are replaced once SetLanguage runs. The sliders span 0..100, and the lives box spans
		/// 1..20 with 5 preset.
		/// </summary>
		private void InitializeComponent()
		{
			object[] keyItems = new object[] {
				"1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
				"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
				"N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z",
				"Alt links", "Alt rechts",
				"Cursor hoch", "Cursor runter", "Cursor links", "Cursor rechts",
				"Shift links", "Shift rechts", "Strg links", "Strg rechts",
				"Num 0", "Num 1", "Num 2", "Num 3", "Num 4",
				"Num 5", "Num 6", "Num 7", "Num 8", "Num 9",
				"F1", "F2", "F3", "F4", "F5", "F6",
				"F7", "F8", "F9", "F10", "F11", "F12"};
			this.buttonSaveConfig = new System.Windows.Forms.Button();
			this.buttonStartGame = new System.Windows.Forms.Button();
			this.radioButtonFullscreenMode = new System.Windows.Forms.RadioButton();
			this.radioButtonWindowMode = new System.Windows.Forms.RadioButton();
			this.comboBoxResolution = new System.Windows.Forms.ComboBox();
			this.labelResolution = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.checkBoxFPS = new System.Windows.Forms.CheckBox();
			this.comboBoxPartikel = new System.Windows.Forms.ComboBox();
			this.labelPartikel = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.trackBarVolumeSfx = new System.Windows.Forms.TrackBar();
			this.labelVolumeSfx = new System.Windows.Forms.Label();
			this.labelSfx = new System.Windows.Forms.Label();
			this.trackBarVolumeMusic = new System.Windows.Forms.TrackBar();
			this.labelVolumeMusic = new System.Windows.Forms.Label();
			this.labelMusic = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbPlayer2Special = new System.Windows.Forms.ComboBox();
			this.labelS2Vor = new System.Windows.Forms.Label();
			this.cbPlayer2Fire = new System.Windows.Forms.ComboBox();
			this.labelS2Spezial = new System.Windows.Forms.Label();
			this.cbPlayer2Right = new System.Windows.Forms.ComboBox();
			this.labelS2Zurück = new System.Windows.Forms.Label();
			this.cbPlayer2Left = new System.Windows.Forms.ComboBox();
			this.labelS2Feuer = new System.Windows.Forms.Label();
			this.cbPlayer2Down = new System.Windows.Forms.ComboBox();
			this.labelS2Links = new System.Windows.Forms.Label();
			this.cbPlayer2Up = new System.Windows.Forms.ComboBox();
			this.labelS2Rechts = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbPlayer1Special = new System.Windows.Forms.ComboBox();
			this.cbPlayer1Fire = new System.Windows.Forms.ComboBox();
			this.cbPlayer1Right = new System.Windows.Forms.ComboBox();
			this.cbPlayer1Left = new System.Windows.Forms.ComboBox();
			this.cbPlayer1Down = new System.Windows.Forms.ComboBox();
			this.cbPlayer1Up = new System.Windows.Forms.ComboBox();
			this.labelS1Spezial = new System.Windows.Forms.Label();
			this.labelS1Feuer = new System.Windows.Forms.Label();
			this.labelS1Rechts = new System.Windows.Forms.Label();
			this.labelS1Links = new System.Windows.Forms.Label();
			this.labelS1Zurück = new System.Windows.Forms.Label();
			this.labelS1Vor = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.labelWorldSize = new System.Windows.Forms.Label();
			this.comboBoxWorldSize = new System.Windows.Forms.ComboBox();
			this.labelAsteroids = new System.Windows.Forms.Label();
			this.comboBoxAsteroids = new System.Windows.Forms.ComboBox();
			this.labelEnemies = new System.Windows.Forms.Label();
			this.comboBoxEnemies = new System.Windows.Forms.ComboBox();
			this.labelLives = new System.Windows.Forms.Label();
			this.numericUpDownLife = new System.Windows.Forms.NumericUpDown();
			this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeSfx)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeMusic)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLife)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonSaveConfig
			// 
			this.buttonSaveConfig.Location = new System.Drawing.Point(558, 170);
			this.buttonSaveConfig.Name = "buttonSaveConfig";
			this.buttonSaveConfig.Size = new System.Drawing.Size(164, 46);
			this.buttonSaveConfig.TabIndex = 0;
			this.buttonSaveConfig.Text = "Speichere Konfiguration";
			this.buttonSaveConfig.UseVisualStyleBackColor = true;
			this.buttonSaveConfig.Click += new System.EventHandler(this.buttonSaveConfig_Click);
			// 
			// buttonStartGame
			// 
			this.buttonStartGame.Location = new System.Drawing.Point(558, 222);
			this.buttonStartGame.Name = "buttonStartGame";
			this.buttonStartGame.Size = new System.Drawing.Size(164, 46);
			this.buttonStartGame.TabIndex = 1;
			this.buttonStartGame.Text = "Starte Spiel";
			this.buttonStartGame.UseVisualStyleBackColor = true;
			this.buttonStartGame.Click += new System.EventHandler(this.buttonStartGame_Click);
			// 
			// radioButtonFullscreenMode
			// 
			this.radioButtonFullscreenMode.AutoSize = true;
			this.radioButtonFullscreenMode.Checked = true;
			this.radioButtonFullscreenMode.Location = new System.Drawing.Point(140, 71);
			this.radioButtonFullscreenMode.Name = "radioButtonFullscreenMode";
			this.radioButtonFullscreenMode.Size = new System.Drawing.Size(89, 17);
			this.radioButtonFullscreenMode.TabIndex = 2;
			this.radioButtonFullscreenMode.TabStop = true;
			this.radioButtonFullscreenMode.Text = "Vollbildmodus";
			this.radioButtonFullscreenMode.UseVisualStyleBackColor = true;
			// 
			// radioButtonWindowMode
			// 
			this.radioButtonWindowMode.AutoSize = true;
			this.radioButtonWindowMode.Location = new System.Drawing.Point(140, 94);
			this.radioButtonWindowMode.Name = "radioButtonWindowMode";
			this.radioButtonWindowMode.Size = new System.Drawing.Size(60, 17);
			this.radioButtonWindowMode.TabIndex = 3;
			this.radioButtonWindowMode.Text = "Fenster";
			this.radioButtonWindowMode.UseVisualStyleBackColor = true;
			// 
			// comboBoxResolution
			// 
			this.comboBoxResolution.FormattingEnabled = true;
			this.comboBoxResolution.Location = new System.Drawing.Point(246, 34);
			this.comboBoxResolution.Name = "comboBoxResolution";
			this.comboBoxResolution.Size = new System.Drawing.Size(94, 21);
			this.comboBoxResolution.TabIndex = 4;
			// 
			// labelResolution
			// 
			this.labelResolution.AutoSize = true;
			this.labelResolution.Location = new System.Drawing.Point(137, 37);
			this.labelResolution.Name = "labelResolution";
			this.labelResolution.Size = new System.Drawing.Size(103, 13);
			this.labelResolution.TabIndex = 5;
			this.labelResolution.Text = "Bildschirmauflösung:";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(540, 260);
			this.tabControl1.TabIndex = 6;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.checkBoxFPS);
			this.tabPage1.Controls.Add(this.comboBoxPartikel);
			this.tabPage1.Controls.Add(this.labelPartikel);
			this.tabPage1.Controls.Add(this.comboBoxResolution);
			this.tabPage1.Controls.Add(this.radioButtonFullscreenMode);
			this.tabPage1.Controls.Add(this.radioButtonWindowMode);
			this.tabPage1.Controls.Add(this.labelResolution);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(532, 234);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Grafik";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// checkBoxFPS
			// 
			this.checkBoxFPS.AutoSize = true;
			this.checkBoxFPS.Location = new System.Drawing.Point(140, 188);
			this.checkBoxFPS.Name = "checkBoxFPS";
			this.checkBoxFPS.Size = new System.Drawing.Size(261, 17);
			this.checkBoxFPS.TabIndex = 8;
			this.checkBoxFPS.Text = "Anzahl der Frames pro Sekunde (FPS) einblenden";
			this.checkBoxFPS.UseVisualStyleBackColor = true;
			// 
			// comboBoxPartikel
			// 
			this.comboBoxPartikel.FormattingEnabled = true;
			this.comboBoxPartikel.Items.AddRange(new object[] {
				"keine",
				"niedrig",
				"normal",
				"hoch",
				"sehr hoch"});
			this.comboBoxPartikel.Location = new System.Drawing.Point(246, 156);
			this.comboBoxPartikel.Name = "comboBoxPartikel";
			this.comboBoxPartikel.Size = new System.Drawing.Size(94, 21);
			this.comboBoxPartikel.TabIndex = 7;
			// 
			// labelPartikel
			// 
			this.labelPartikel.AutoSize = true;
			this.labelPartikel.Location = new System.Drawing.Point(137, 159);
			this.labelPartikel.Name = "labelPartikel";
			this.labelPartikel.Size = new System.Drawing.Size(78, 13);
			this.labelPartikel.TabIndex = 6;
			this.labelPartikel.Text = "Partikeleffekte:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.trackBarVolumeSfx);
			this.tabPage2.Controls.Add(this.labelVolumeSfx);
			this.tabPage2.Controls.Add(this.labelSfx);
			this.tabPage2.Controls.Add(this.trackBarVolumeMusic);
			this.tabPage2.Controls.Add(this.labelVolumeMusic);
			this.tabPage2.Controls.Add(this.labelMusic);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(532, 234);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Sound";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// trackBarVolumeSfx
			// 
			this.trackBarVolumeSfx.BackColor = System.Drawing.Color.White;
			this.trackBarVolumeSfx.Location = new System.Drawing.Point(187, 126);
			this.trackBarVolumeSfx.Maximum = 100;
			this.trackBarVolumeSfx.Name = "trackBarVolumeSfx";
			this.trackBarVolumeSfx.Size = new System.Drawing.Size(327, 45);
			this.trackBarVolumeSfx.TabIndex = 5;
			this.trackBarVolumeSfx.ValueChanged += new System.EventHandler(this.trackBarVolumeSfx_ValueChanged);
			// 
			// labelVolumeSfx
			// 
			this.labelVolumeSfx.AutoSize = true;
			this.labelVolumeSfx.Location = new System.Drawing.Point(160, 129);
			this.labelVolumeSfx.Name = "labelVolumeSfx";
			this.labelVolumeSfx.Size = new System.Drawing.Size(21, 13);
			this.labelVolumeSfx.TabIndex = 4;
			this.labelVolumeSfx.Text = "0%";
			// 
			// labelSfx
			// 
			this.labelSfx.AutoSize = true;
			this.labelSfx.Location = new System.Drawing.Point(17, 129);
			this.labelSfx.Name = "labelSfx";
			this.labelSfx.Size = new System.Drawing.Size(127, 13);
			this.labelSfx.TabIndex = 3;
			this.labelSfx.Text = "Lautstärke Soundeffekte:";
			// 
			// trackBarVolumeMusic
			// 
			this.trackBarVolumeMusic.BackColor = System.Drawing.Color.White;
			this.trackBarVolumeMusic.Location = new System.Drawing.Point(187, 75);
			this.trackBarVolumeMusic.Maximum = 100;
			this.trackBarVolumeMusic.Name = "trackBarVolumeMusic";
			this.trackBarVolumeMusic.Size = new System.Drawing.Size(327, 45);
			this.trackBarVolumeMusic.TabIndex = 2;
			this.trackBarVolumeMusic.ValueChanged += new System.EventHandler(this.trackBarVolumeMusic_ValueChanged);
			// 
			// labelVolumeMusic
			// 
			this.labelVolumeMusic.AutoSize = true;
			this.labelVolumeMusic.Location = new System.Drawing.Point(160, 80);
			this.labelVolumeMusic.Name = "labelVolumeMusic";
			this.labelVolumeMusic.Size = new System.Drawing.Size(21, 13);
			this.labelVolumeMusic.TabIndex = 1;
			this.labelVolumeMusic.Text = "0%";
			// 
			// labelMusic
			// 
			this.labelMusic.AutoSize = true;
			this.labelMusic.Location = new System.Drawing.Point(17, 80);
			this.labelMusic.Name = "labelMusic";
			this.labelMusic.Size = new System.Drawing.Size(91, 13);
			this.labelMusic.TabIndex = 0;
			this.labelMusic.Text = "Lautstärke Musik:";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox2);
			this.tabPage3.Controls.Add(this.groupBox1);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(532, 234);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Steuerung";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbPlayer2Special);
			this.groupBox2.Controls.Add(this.labelS2Vor);
			this.groupBox2.Controls.Add(this.cbPlayer2Fire);
			this.groupBox2.Controls.Add(this.labelS2Spezial);
			this.groupBox2.Controls.Add(this.cbPlayer2Right);
			this.groupBox2.Controls.Add(this.labelS2Zurück);
			this.groupBox2.Controls.Add(this.cbPlayer2Left);
			this.groupBox2.Controls.Add(this.labelS2Feuer);
			this.groupBox2.Controls.Add(this.cbPlayer2Down);
			this.groupBox2.Controls.Add(this.labelS2Links);
			this.groupBox2.Controls.Add(this.cbPlayer2Up);
			this.groupBox2.Controls.Add(this.labelS2Rechts);
			this.groupBox2.Location = new System.Drawing.Point(277, 18);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(240, 201);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Spieler 2";
			// 
			// cbPlayer2Special
			// 
			this.cbPlayer2Special.FormattingEnabled = true;
			this.cbPlayer2Special.Items.AddRange(keyItems);
			this.cbPlayer2Special.Location = new System.Drawing.Point(123, 155);
			this.cbPlayer2Special.Name = "cbPlayer2Special";
			this.cbPlayer2Special.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer2Special.TabIndex = 18;
			// 
			// labelS2Vor
			// 
			this.labelS2Vor.AutoSize = true;
			this.labelS2Vor.Location = new System.Drawing.Point(10, 23);
			this.labelS2Vor.Name = "labelS2Vor";
			this.labelS2Vor.Size = new System.Drawing.Size(48, 13);
			this.labelS2Vor.TabIndex = 7;
			this.labelS2Vor.Text = "Vorwärts";
			// 
			// cbPlayer2Fire
			// 
			this.cbPlayer2Fire.FormattingEnabled = true;
			this.cbPlayer2Fire.Items.AddRange(keyItems);
			this.cbPlayer2Fire.Location = new System.Drawing.Point(123, 128);
			this.cbPlayer2Fire.Name = "cbPlayer2Fire";
			this.cbPlayer2Fire.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer2Fire.TabIndex = 17;
			// 
			// labelS2Spezial
			// 
			this.labelS2Spezial.AutoSize = true;
			this.labelS2Spezial.Location = new System.Drawing.Point(10, 158);
			this.labelS2Spezial.Name = "labelS2Spezial";
			this.labelS2Spezial.Size = new System.Drawing.Size(41, 13);
			this.labelS2Spezial.TabIndex = 12;
			this.labelS2Spezial.Text = "Spezial";
			// 
			// cbPlayer2Right
			// 
			this.cbPlayer2Right.FormattingEnabled = true;
			this.cbPlayer2Right.Items.AddRange(keyItems);
			this.cbPlayer2Right.Location = new System.Drawing.Point(123, 101);
			this.cbPlayer2Right.Name = "cbPlayer2Right";
			this.cbPlayer2Right.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer2Right.TabIndex = 16;
			// 
			// labelS2Zurück
			// 
			this.labelS2Zurück.AutoSize = true;
			this.labelS2Zurück.Location = new System.Drawing.Point(10, 50);
			this.labelS2Zurück.Name = "labelS2Zurück";
			this.labelS2Zurück.Size = new System.Drawing.Size(58, 13);
			this.labelS2Zurück.TabIndex = 8;
			this.labelS2Zurück.Text = "Rückwärts";
			// 
			// cbPlayer2Left
			// 
			this.cbPlayer2Left.FormattingEnabled = true;
			this.cbPlayer2Left.Items.AddRange(keyItems);
			this.cbPlayer2Left.Location = new System.Drawing.Point(123, 74);
			this.cbPlayer2Left.Name = "cbPlayer2Left";
			this.cbPlayer2Left.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer2Left.TabIndex = 15;
			// 
			// labelS2Feuer
			// 
			this.labelS2Feuer.AutoSize = true;
			this.labelS2Feuer.Location = new System.Drawing.Point(10, 131);
			this.labelS2Feuer.Name = "labelS2Feuer";
			this.labelS2Feuer.Size = new System.Drawing.Size(34, 13);
			this.labelS2Feuer.TabIndex = 11;
			this.labelS2Feuer.Text = "Feuer";
			// 
			// cbPlayer2Down
			// 
			this.cbPlayer2Down.FormattingEnabled = true;
			this.cbPlayer2Down.Items.AddRange(keyItems);
			this.cbPlayer2Down.Location = new System.Drawing.Point(123, 47);
			this.cbPlayer2Down.Name = "cbPlayer2Down";
			this.cbPlayer2Down.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer2Down.TabIndex = 14;
			// 
			// labelS2Links
			// 
			this.labelS2Links.AutoSize = true;
			this.labelS2Links.Location = new System.Drawing.Point(10, 77);
			this.labelS2Links.Name = "labelS2Links";
			this.labelS2Links.Size = new System.Drawing.Size(68, 13);
			this.labelS2Links.TabIndex = 9;
			this.labelS2Links.Text = "Links drehen";
			// 
			// cbPlayer2Up
			// 
			this.cbPlayer2Up.FormattingEnabled = true;
			this.cbPlayer2Up.Items.AddRange(keyItems);
			this.cbPlayer2Up.Location = new System.Drawing.Point(123, 20);
			this.cbPlayer2Up.Name = "cbPlayer2Up";
			this.cbPlayer2Up.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer2Up.TabIndex = 13;
			// 
			// labelS2Rechts
			// 
			this.labelS2Rechts.AutoSize = true;
			this.labelS2Rechts.Location = new System.Drawing.Point(10, 104);
			this.labelS2Rechts.Name = "labelS2Rechts";
			this.labelS2Rechts.Size = new System.Drawing.Size(77, 13);
			this.labelS2Rechts.TabIndex = 10;
			this.labelS2Rechts.Text = "Rechts drehen";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbPlayer1Special);
			this.groupBox1.Controls.Add(this.cbPlayer1Fire);
			this.groupBox1.Controls.Add(this.cbPlayer1Right);
			this.groupBox1.Controls.Add(this.cbPlayer1Left);
			this.groupBox1.Controls.Add(this.cbPlayer1Down);
			this.groupBox1.Controls.Add(this.cbPlayer1Up);
			this.groupBox1.Controls.Add(this.labelS1Spezial);
			this.groupBox1.Controls.Add(this.labelS1Feuer);
			this.groupBox1.Controls.Add(this.labelS1Rechts);
			this.groupBox1.Controls.Add(this.labelS1Links);
			this.groupBox1.Controls.Add(this.labelS1Zurück);
			this.groupBox1.Controls.Add(this.labelS1Vor);
			this.groupBox1.Location = new System.Drawing.Point(13, 18);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 201);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Spieler 1";
			// 
			// cbPlayer1Special
			// 
			this.cbPlayer1Special.FormattingEnabled = true;
			this.cbPlayer1Special.Items.AddRange(keyItems);
			this.cbPlayer1Special.Location = new System.Drawing.Point(123, 155);
			this.cbPlayer1Special.Name = "cbPlayer1Special";
			this.cbPlayer1Special.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer1Special.TabIndex = 12;
			// 
			// cbPlayer1Fire
			// 
			this.cbPlayer1Fire.FormattingEnabled = true;
			this.cbPlayer1Fire.Items.AddRange(keyItems);
			this.cbPlayer1Fire.Location = new System.Drawing.Point(123, 128);
			this.cbPlayer1Fire.Name = "cbPlayer1Fire";
			this.cbPlayer1Fire.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer1Fire.TabIndex = 11;
			// 
			// cbPlayer1Right
			// 
			this.cbPlayer1Right.FormattingEnabled = true;
			this.cbPlayer1Right.Items.AddRange(keyItems);
			this.cbPlayer1Right.Location = new System.Drawing.Point(123, 101);
			this.cbPlayer1Right.Name = "cbPlayer1Right";
			this.cbPlayer1Right.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer1Right.TabIndex = 10;
			// 
			// cbPlayer1Left
			// 
			this.cbPlayer1Left.FormattingEnabled = true;
			this.cbPlayer1Left.Items.AddRange(keyItems);
			this.cbPlayer1Left.Location = new System.Drawing.Point(123, 74);
			this.cbPlayer1Left.Name = "cbPlayer1Left";
			this.cbPlayer1Left.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer1Left.TabIndex = 9;
			// 
			// cbPlayer1Down
			// 
			this.cbPlayer1Down.FormattingEnabled = true;
			this.cbPlayer1Down.Items.AddRange(keyItems);
			this.cbPlayer1Down.Location = new System.Drawing.Point(123, 47);
			this.cbPlayer1Down.Name = "cbPlayer1Down";
			this.cbPlayer1Down.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer1Down.TabIndex = 8;
			// 
			// cbPlayer1Up
			// 
			this.cbPlayer1Up.FormattingEnabled = true;
			this.cbPlayer1Up.Items.AddRange(keyItems);
			this.cbPlayer1Up.Location = new System.Drawing.Point(123, 20);
			this.cbPlayer1Up.Name = "cbPlayer1Up";
			this.cbPlayer1Up.Size = new System.Drawing.Size(100, 21);
			this.cbPlayer1Up.TabIndex = 7;
			// 
			// labelS1Spezial
			// 
			this.labelS1Spezial.AutoSize = true;
			this.labelS1Spezial.Location = new System.Drawing.Point(10, 158);
			this.labelS1Spezial.Name = "labelS1Spezial";
			this.labelS1Spezial.Size = new System.Drawing.Size(41, 13);
			this.labelS1Spezial.TabIndex = 5;
			this.labelS1Spezial.Text = "Spezial";
			// 
			// labelS1Feuer
			// 
			this.labelS1Feuer.AutoSize = true;
			this.labelS1Feuer.Location = new System.Drawing.Point(10, 131);
			this.labelS1Feuer.Name = "labelS1Feuer";
			this.labelS1Feuer.Size = new System.Drawing.Size(34, 13);
			this.labelS1Feuer.TabIndex = 4;
			this.labelS1Feuer.Text = "Feuer";
			// 
			// labelS1Rechts
			// 
			this.labelS1Rechts.AutoSize = true;
			this.labelS1Rechts.Location = new System.Drawing.Point(10, 104);
			this.labelS1Rechts.Name = "labelS1Rechts";
			this.labelS1Rechts.Size = new System.Drawing.Size(77, 13);
			this.labelS1Rechts.TabIndex = 3;
			this.labelS1Rechts.Text = "Rechts drehen";
			// 
			// labelS1Links
			// 
			this.labelS1Links.AutoSize = true;
			this.labelS1Links.Location = new System.Drawing.Point(10, 77);
			this.labelS1Links.Name = "labelS1Links";
			this.labelS1Links.Size = new System.Drawing.Size(68, 13);
			this.labelS1Links.TabIndex = 2;
			this.labelS1Links.Text = "Links drehen";
			// 
			// labelS1Zurück
			// 
			this.labelS1Zurück.AutoSize = true;
			this.labelS1Zurück.Location = new System.Drawing.Point(10, 50);
			this.labelS1Zurück.Name = "labelS1Zurück";
			this.labelS1Zurück.Size = new System.Drawing.Size(58, 13);
			this.labelS1Zurück.TabIndex = 1;
			this.labelS1Zurück.Text = "Rückwärts";
			// 
			// labelS1Vor
			// 
			this.labelS1Vor.AutoSize = true;
			this.labelS1Vor.Location = new System.Drawing.Point(10, 23);
			this.labelS1Vor.Name = "labelS1Vor";
			this.labelS1Vor.Size = new System.Drawing.Size(48, 13);
			this.labelS1Vor.TabIndex = 0;
			this.labelS1Vor.Text = "Vorwärts";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.numericUpDownLife);
			this.tabPage4.Controls.Add(this.labelLives);
			this.tabPage4.Controls.Add(this.comboBoxEnemies);
			this.tabPage4.Controls.Add(this.labelEnemies);
			this.tabPage4.Controls.Add(this.comboBoxAsteroids);
			this.tabPage4.Controls.Add(this.labelAsteroids);
			this.tabPage4.Controls.Add(this.comboBoxWorldSize);
			this.tabPage4.Controls.Add(this.labelWorldSize);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(532, 234);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Spiel";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// labelWorldSize
			// 
			this.labelWorldSize.AutoSize = true;
			this.labelWorldSize.Location = new System.Drawing.Point(140, 64);
			this.labelWorldSize.Name = "labelWorldSize";
			this.labelWorldSize.Size = new System.Drawing.Size(77, 13);
			this.labelWorldSize.TabIndex = 0;
			this.labelWorldSize.Text = "Spielfeldgröße:";
			// 
			// comboBoxWorldSize
			// 
			this.comboBoxWorldSize.FormattingEnabled = true;
			this.comboBoxWorldSize.Items.AddRange(new object[] {
				"Zufall (Klein - Groß)",
				"Sehr klein",
				"Klein",
				"Mittel",
				"Groß",
				"Riesig"});
			this.comboBoxWorldSize.Location = new System.Drawing.Point(278, 61);
			this.comboBoxWorldSize.Name = "comboBoxWorldSize";
			this.comboBoxWorldSize.Size = new System.Drawing.Size(106, 21);
			this.comboBoxWorldSize.TabIndex = 1;
			// 
			// labelAsteroids
			// 
			this.labelAsteroids.AutoSize = true;
			this.labelAsteroids.Location = new System.Drawing.Point(140, 91);
			this.labelAsteroids.Name = "labelAsteroids";
			this.labelAsteroids.Size = new System.Drawing.Size(95, 13);
			this.labelAsteroids.TabIndex = 2;
			this.labelAsteroids.Text = "Anzahl Asteroiden:";
			// 
			// comboBoxAsteroids
			// 
			this.comboBoxAsteroids.FormattingEnabled = true;
			this.comboBoxAsteroids.Items.AddRange(new object[] {
				"Keine",
				"Wenige",
				"Normal",
				"Viele",
				"Sehr viele"});
			this.comboBoxAsteroids.Location = new System.Drawing.Point(278, 88);
			this.comboBoxAsteroids.Name = "comboBoxAsteroids";
			this.comboBoxAsteroids.Size = new System.Drawing.Size(106, 21);
			this.comboBoxAsteroids.TabIndex = 3;
			// 
			// labelEnemies
			// 
			this.labelEnemies.AutoSize = true;
			this.labelEnemies.Location = new System.Drawing.Point(140, 118);
			this.labelEnemies.Name = "labelEnemies";
			this.labelEnemies.Size = new System.Drawing.Size(80, 13);
			this.labelEnemies.TabIndex = 4;
			this.labelEnemies.Text = "Anzahl Gegner:";
			// 
			// comboBoxEnemies
			// 
			this.comboBoxEnemies.FormattingEnabled = true;
			this.comboBoxEnemies.Items.AddRange(new object[] {
				"Keine",
				"Wenige",
				"Normal",
				"Viele",
				"Sehr viele"});
			this.comboBoxEnemies.Location = new System.Drawing.Point(278, 115);
			this.comboBoxEnemies.Name = "comboBoxEnemies";
			this.comboBoxEnemies.Size = new System.Drawing.Size(106, 21);
			this.comboBoxEnemies.TabIndex = 5;
			// 
			// labelLives
			// 
			this.labelLives.AutoSize = true;
			this.labelLives.Location = new System.Drawing.Point(140, 150);
			this.labelLives.Name = "labelLives";
			this.labelLives.Size = new System.Drawing.Size(75, 13);
			this.labelLives.TabIndex = 6;
			this.labelLives.Text = "Anzahl Leben:";
			// 
			// numericUpDownLife
			// 
			this.numericUpDownLife.Location = new System.Drawing.Point(278, 148);
			this.numericUpDownLife.Maximum = new decimal(new int[] {
				20,
				0,
				0,
				0});
			this.numericUpDownLife.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDownLife.Name = "numericUpDownLife";
			this.numericUpDownLife.Size = new System.Drawing.Size(106, 20);
			this.numericUpDownLife.TabIndex = 7;
			this.numericUpDownLife.Value = new decimal(new int[] {
				5,
				0,
				0,
				0});
			// 
			// comboBoxLanguage
			// 
			this.comboBoxLanguage.FormattingEnabled = true;
			this.comboBoxLanguage.Items.AddRange(new object[] {
				"Deutsch",
				"English"});
			this.comboBoxLanguage.Location = new System.Drawing.Point(559, 34);
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			this.comboBoxLanguage.Size = new System.Drawing.Size(163, 21);
			this.comboBoxLanguage.TabIndex = 7;
			this.comboBoxLanguage.SelectedValueChanged += new System.EventHandler(this.comboBoxLanguage_SelectedValueChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(558, 12);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(109, 13);
			this.label16.TabIndex = 8;
			this.label16.Text = "Sprache / Language:";
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(734, 282);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.comboBoxLanguage);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonStartGame);
			this.Controls.Add(this.buttonSaveConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Spaceship Duel Konfiguration";
			this.Shown += new System.EventHandler(this.FormMain_Shown);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeSfx)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeMusic)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLife)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private System.Windows.Forms.Button buttonSaveConfig;
		private System.Windows.Forms.Button buttonStartGame;
		private System.Windows.Forms.RadioButton radioButtonFullscreenMode;
		private System.Windows.Forms.RadioButton radioButtonWindowMode;
		/// <summary>
		/// Its item index doubles as the index into resolutions.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxResolution;
		private System.Windows.Forms.Label labelResolution;
		/// <summary>
		/// SetLanguage captions its pages by position, not by name.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelS2Vor;
		private System.Windows.Forms.Label labelS2Spezial;
		private System.Windows.Forms.Label labelS2Zurück;
		private System.Windows.Forms.Label labelS2Feuer;
		private System.Windows.Forms.Label labelS2Links;
		private System.Windows.Forms.Label labelS2Rechts;
		private System.Windows.Forms.Label labelS1Spezial;
		private System.Windows.Forms.Label labelS1Feuer;
		private System.Windows.Forms.Label labelS1Rechts;
		private System.Windows.Forms.Label labelS1Links;
		private System.Windows.Forms.Label labelS1Zurück;
		private System.Windows.Forms.Label labelS1Vor;
		private System.Windows.Forms.ComboBox cbPlayer2Special;
		private System.Windows.Forms.ComboBox cbPlayer2Fire;
		private System.Windows.Forms.ComboBox cbPlayer2Right;
		private System.Windows.Forms.ComboBox cbPlayer2Left;
		private System.Windows.Forms.ComboBox cbPlayer2Down;
		private System.Windows.Forms.ComboBox cbPlayer2Up;
		private System.Windows.Forms.ComboBox cbPlayer1Special;
		private System.Windows.Forms.ComboBox cbPlayer1Fire;
		private System.Windows.Forms.ComboBox cbPlayer1Right;
		private System.Windows.Forms.ComboBox cbPlayer1Left;
		private System.Windows.Forms.ComboBox cbPlayer1Down;
		private System.Windows.Forms.ComboBox cbPlayer1Up;
		private System.Windows.Forms.TrackBar trackBarVolumeMusic;
		private System.Windows.Forms.Label labelVolumeMusic;
		private System.Windows.Forms.Label labelMusic;
		/// <summary>
		/// Its selected index is saved as Particles.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxPartikel;
		private System.Windows.Forms.Label labelPartikel;
		private System.Windows.Forms.CheckBox checkBoxFPS;
		private System.Windows.Forms.TrackBar trackBarVolumeSfx;
		private System.Windows.Forms.Label labelVolumeSfx;
		private System.Windows.Forms.Label labelSfx;
		private System.Windows.Forms.TabPage tabPage4;
		/// <summary>
		/// Limited to 1..20 in InitializeComponent; setting Value outside that range throws.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownLife;
		private System.Windows.Forms.Label labelLives;
		private System.Windows.Forms.ComboBox comboBoxEnemies;
		private System.Windows.Forms.Label labelEnemies;
		private System.Windows.Forms.ComboBox comboBoxAsteroids;
		private System.Windows.Forms.Label labelAsteroids;
		private System.Windows.Forms.ComboBox comboBoxWorldSize;
		private System.Windows.Forms.Label labelWorldSize;
		/// <summary>
		/// Item 0 is "Deutsch" and item 1 is "English"; ReadConfig and the save both depend on that
		/// order.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxLanguage;
		private System.Windows.Forms.Label label16;
	}
}
