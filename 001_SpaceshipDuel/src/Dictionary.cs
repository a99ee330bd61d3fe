/*
 * Translates fixed interface texts into German or English. The static constructor fills a
 * ten-entry table once, and each entry pairs a lookup key with a German and an English text.
 * GetTranslation first checks the language name and then scans the table for a key equal to the
 * one requested. Keys must match exactly, including case and trailing spaces.
 */
using System.Collections.Generic;

namespace SpaceshipDuel
{
    /// <summary>
    /// The fields are public and mutable. The static table below is filled field by field rather
    /// than through this constructor.
    /// </summary>
    public struct DictEntry {
        public string referenceString;
        public string germanString;
        public string englishString;
        public DictEntry(string refStr, string gerStr, string engStr) {
            referenceString = refStr;
            germanString = gerStr;
            englishString = engStr;
        }
    }


    public static class Dictionary
    {
        private static DictEntry[] myDictionary;

        static Dictionary() {
            // The array size must equal the number of entries filled below. Any slot left unfilled
            // would keep null strings and would never match a non-null key.
            myDictionary = new DictEntry[10];

            myDictionary[0].referenceString = "Leben: ";
            myDictionary[0].germanString = "Leben: ";
            myDictionary[0].englishString = "Lives:";

            myDictionary[1].referenceString = "Schild: ";
            myDictionary[1].germanString = "Schild: ";
            myDictionary[1].englishString = "Shield:";

            myDictionary[2].referenceString = "Waffenlevel: ";
            myDictionary[2].germanString = "Waffenlevel: ";
            myDictionary[2].englishString = "Weapon level: ";

            myDictionary[3].referenceString = "Antriebslevel: ";
            myDictionary[3].germanString = "Antriebslevel: ";
            myDictionary[3].englishString = "Propulsion level: ";

            myDictionary[4].referenceString = "Spezialwaffe: ";
            myDictionary[4].germanString = "Spezialwaffe: ";
            myDictionary[4].englishString = "Special weapon: ";

            myDictionary[5].referenceString = "Streubombe";
            myDictionary[5].germanString = "Streubombe";
            myDictionary[5].englishString = "Scatter bomb";

            myDictionary[6].referenceString = "Warpsprung";
            myDictionary[6].germanString = "Warpsprung";
            myDictionary[6].englishString = "Warp jump";

            // Here the key differs from the German text that is returned, so callers must pass the
            // key and not the German wording that is displayed.
            myDictionary[7].referenceString = "Atomrakete";
            myDictionary[7].germanString = "Nukularrakete";
            myDictionary[7].englishString = "Nucular missile";

            myDictionary[8].referenceString = "Schild-Regeneration";
            myDictionary[8].germanString = "Schild-Regeneration";
            myDictionary[8].englishString = "Shield regeneration";

            myDictionary[9].referenceString = "Lade Daten...";
            myDictionary[9].germanString = "Lade Daten...";
            myDictionary[9].englishString = "loading data...";
        }

        public static string GetTranslation(string referenceString, string Language) {
            // An unknown language returns "Language missing" before any search, even when the key
            // is also unknown.
            if (Language != "Deutsch" && Language != "English") {
                return "Language missing";
            }
            // The search is linear and the first matching key wins if keys repeat. When no key
            // matches, the method returns "Translation missing".
            foreach (DictEntry de in myDictionary) {
                if (de.referenceString == referenceString) {
                    if (Language == "Deutsch") {
                        return de.germanString;
                    } else if (Language == "English") {
                        return de.englishString;
                    }
                }
            }
            return "Translation missing";
        }
    }
}
