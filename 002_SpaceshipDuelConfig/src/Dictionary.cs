/*
 * Translates interface text between German and English using a fixed table of entries, each
 * holding a reference string, a German string and an English string. In every entry the reference
 * string equals the German string, so German text works as the key. GetTranslation turns a
 * reference string into the text for a language, and GetRefString turns displayed text back into
 * its reference string, so a value shown in one language can be stored and shown again in the
 * other. Both search the table in order and return the first match.
 */
using System;
namespace SpaceshipDuelConfig
{
	/// <summary>
	/// One table row; the three strings are public fields so the lookups can compare them directly.
	/// </summary>
	public struct DictEntry
	{
		public string referenceString;
		public string germanString;
		public string englishString;
		
		public DictEntry(string refStr, string gerStr, string engStr)
		{
			referenceString = refStr;
			germanString = gerStr;
			englishString = engStr;
		}
	}
	
	/// <summary>
	/// Holds no per-caller state; the table is built once and only read afterwards.
	/// </summary>
	public static class Dictionary
	{
		/// <summary>
		/// The runtime runs this static constructor once, before the first call to either lookup,
		/// so the table is always filled when it is searched.
		/// </summary>
		static Dictionary()
		{
			myDictionary = new DictEntry[] {
				new DictEntry("Spaceship Duel Konfiguration", "Spaceship Duel Konfiguration", "Spaceship Duel Configuration"),
				new DictEntry("Grafik", "Grafik", "Graphics"),
				new DictEntry("Sound", "Sound", "Sound"),
				new DictEntry("Steuerung", "Steuerung", "Controls"),
				new DictEntry("Spiel", "Spiel", "Game"),
				
				new DictEntry("Bildschirmauflösung:", "Bildschirmauflösung:", "Screen resolution:"),
				new DictEntry("Speichere Konfiguration", "Speichere Konfiguration", "Save configuration"),
				new DictEntry("Starte Spiel", "Starte Spiel", "Start game"),
				new DictEntry("Vollbildmodus", "Vollbildmodus", "Full screen mode"),
				new DictEntry("Fenster", "Fenster", "Window mode"),
				new DictEntry("Partikeleffekte:", "Partikeleffekte:", "Particle effects:"),
				new DictEntry("Anzahl der Frames pro Sekunde (FPS) einblenden", "Anzahl der Frames pro Sekunde (FPS) einblenden", "Show value of frames per second (FPS)"),
				
				new DictEntry("Lautstärke Musik:", "Lautstärke Musik:", "Music volume:"),
				new DictEntry("Lautstärke Soundeffekte:", "Lautstärke Soundeffekte:", "Sound effects volume:"),

				new DictEntry("Spieler 1", "Spieler 1", "Player 1"),
				new DictEntry("Spieler 2", "Spieler 2", "Player 2"),

				new DictEntry("Vorwärts", "Vorwärts", "Move forward"),
				new DictEntry("Rückwärts", "Rückwärts", "Move backward"),
				new DictEntry("Links drehen", "Links drehen", "Turn left"),
				new DictEntry("Rechts drehen", "Rechts drehen", "Turn right"),
				new DictEntry("Feuer", "Feuer", "Fire"),
				new DictEntry("Spezial", "Spezial", "Special"),
				
				new DictEntry("Spielfeldgröße:", "Spielfeldgröße:", "World size:"),
				new DictEntry("Anzahl Asteroiden:", "Anzahl Asteroiden:", "Number of asteroids:"),
				new DictEntry("Anzahl Gegner:", "Anzahl Gegner:", "Number of enemies:"),
				new DictEntry("Anzahl Leben:", "Anzahl Leben:", "Number of lives:"),

				new DictEntry("keine", "keine", "none"),
				new DictEntry("wenig", "wenig", "little"),
				new DictEntry("normal", "normal", "normal"),
				new DictEntry("viele", "viele", "many"),
				new DictEntry("sehr viele", "sehr viele", "a lot"),
				
				new DictEntry("Alt links", "Alt links", "Alt left"),
				new DictEntry("Alt rechts", "Alt rechts", "Alt right"),
				new DictEntry("Cursor hoch", "Cursor hoch", "Cursor up"),
				new DictEntry("Cursor runter", "Cursor runter", "Cursor down"),
				new DictEntry("Cursor links", "Cursor links", "Cursor left"),
				new DictEntry("Cursor rechts", "Cursor rechts", "Cursor right"),
				new DictEntry("Shift links", "Shift links", "Shift left"),
				new DictEntry("Shift rechts", "Shift rechts", "Shift right"),
				new DictEntry("Strg links", "Strg links", "Ctrl left"),
				new DictEntry("Strg rechts", "Strg rechts", "Ctrl right"),
				new DictEntry("Num 0", "Num 0", "Keypad 0"),
				new DictEntry("Num 1", "Num 1", "Keypad 1"),
				new DictEntry("Num 2", "Num 2", "Keypad 2"),
				new DictEntry("Num 3", "Num 3", "Keypad 3"),
				new DictEntry("Num 4", "Num 4", "Keypad 4"),
				new DictEntry("Num 5", "Num 5", "Keypad 5"),
				new DictEntry("Num 6", "Num 6", "Keypad 6"),
				new DictEntry("Num 7", "Num 7", "Keypad 7"),
				new DictEntry("Num 8", "Num 8", "Keypad 8"),
				new DictEntry("Num 9", "Num 9", "Keypad 9"),
				
				new DictEntry("Zufall", "Zufall", "Random"),
				new DictEntry("sehr klein", "sehr klein", "very small"),
				new DictEntry("klein", "klein", "small"),
				new DictEntry("mittel", "mittel", "medium"),
				new DictEntry("groß", "groß", "large"),
				new DictEntry("riesig", "riesig", "tremendous")
			};
		}
		
		/// <summary>
		/// Example: GetTranslation("Grafik", "English") skips to the entry whose reference string
		/// is "Grafik" and returns "Graphics"; with "Deutsch" it returns "Grafik". Matching is
		/// exact and case-sensitive.
		/// </summary>
		public static string GetTranslation(string referenceString, string Language)
		{
			// Any language other than these two exact strings, null included, ends the lookup
			// before the table is searched.
			if (Language != "Deutsch" && Language != "English")
				return "Language missing";
			
			// Linear search, so the first entry with an equal reference string wins. A null or
			// unknown reference string matches none and falls through to "Translation missing".
			foreach (DictEntry entry in myDictionary) {
				if (entry.referenceString == referenceString) {
					if (Language == "Deutsch") return entry.germanString;
					if (Language == "English") return entry.englishString;
				}
			}
			return "Translation missing";
		}
		
		/// <summary>
		/// Example: GetRefString("Graphics", "English") finds the entry whose English string is
		/// "Graphics" and returns "Grafik". Text that is the same in both languages, such as
		/// "Sound" or "normal", maps to itself.
		/// </summary>
		public static string GetRefString(string langString, string Language)
		{
			if (Language != "Deutsch" && Language != "English")
				return "Language missing";
			
			foreach (DictEntry entry in myDictionary) {
				// Only the column of the chosen language is compared, so an English word passed
				// with "Deutsch" does not match.
				if (Language == "Deutsch" && entry.germanString == langString) return entry.referenceString;
				if (Language == "English" && entry.englishString == langString) return entry.referenceString;
			}
			// Text that matches no entry is returned unchanged rather than as an error string, so
			// values outside the table pass through as they are.
			return langString;
		}

		/// <summary>
		/// Order matters only if two entries share a string in the searched column, because the
		/// earlier one is returned.
		/// </summary>
		private static DictEntry[] myDictionary;
	}
}
