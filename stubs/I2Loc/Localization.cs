// Stand-in for the localization library: looks terms up in the game's terms file (Localization.tsv) for the current language.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		/// <summary>Column of the terms file that ScriptLocalization.Get reads. "en" by default and after Engine.Reset.</summary>
		public static string CurrentLanguageCode { get; set; }

		static string[] languages;
		static Dictionary<string, string[]> terms;
		static readonly HashSet<string> reported = new HashSet<string>();

		static LocalizationManager()
		{
			CurrentLanguageCode = "en";
			Engine.Resetting += delegate {
				CurrentLanguageCode = "en";
				reported.Clear();
			};
		}

		/// <summary>The term's text in the current language; a term (or language) missing from the file gives the term itself and one warning.</summary>
		internal static string Translate(string term)
		{
			if (terms == null)
				Load();
			int column = Array.IndexOf(languages, CurrentLanguageCode);
			string[] row;
			if (column > 0 && term != null && terms.TryGetValue(term, out row) && column < row.Length && row[column].Length > 0)
				return row[column];
			if (reported.Add(CurrentLanguageCode + "\t" + term))
				Debug.LogWarning("Localization: no term " + term + " for language " + CurrentLanguageCode);
			return term;
		}

		/// <summary>Reads the terms file once: a header "Term, language codes...", then one term a line, tab-separated.</summary>
		static void Load()
		{
			languages = new string[0];
			terms = new Dictionary<string, string[]>();
			string path = Path.Combine(AppContext.BaseDirectory, "Localization.tsv");
			if (!File.Exists(path))
			{
				Debug.LogError("Localization: terms file not found: " + path);
				return;
			}
			string[] lines = File.ReadAllLines(path);
			if (lines.Length > 0)
				languages = lines[0].Split('\t');
			for (int i = 1; i < lines.Length; i++)
			{
				string[] row = lines[i].Split('\t');
				if (row[0].Length > 0)
					terms[row[0]] = row;
			}
		}
	}

	public static class ScriptLocalization
	{
		public static string Get(string Term)
		{
			return LocalizationManager.Translate(Term);
		}
	}
}
