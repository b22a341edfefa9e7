// Stand-in for Smart Localization (LanguageManager): texts come from plain language files,
// Resources/Localization/<code>.txt beside the program, one `key=value` a line ("en.txt", "ru.txt").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode, englishName;

		public SmartCultureInfo(string languageCode, string englishName)
		{
			this.languageCode = languageCode;
			this.englishName = englishName;
		}
	}

	public class LanguageManager : MonoBehaviour
	{
		const string DefaultLanguage = "en";
		static LanguageManager s_Instance;
		Dictionary<string, string> m_Texts = new Dictionary<string, string>();
		SmartCultureInfo m_Culture;

		public static LanguageManager Instance
		{
			get
			{
				if (s_Instance == null)
				{
					var go = new GameObject("LanguageManager");
					DontDestroyOnLoad(go);
					s_Instance = go.AddComponent<LanguageManager>();
					s_Instance.ChangeLanguage(DefaultLanguage);
				}
				return s_Instance;
			}
		}

		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources", "Localization"); } }

		static string[] Available()
		{
			return Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.txt").Select(Path.GetFileNameWithoutExtension).ToArray() : new string[0];
		}

		static SmartCultureInfo Culture(string code)
		{
			try
			{
				CultureInfo c = CultureInfo.GetCultureInfo(code);
				return new SmartCultureInfo(code, c.EnglishName);
			}
			catch (CultureNotFoundException) { return new SmartCultureInfo(code, code); }
		}

		/// <summary>The device language (CultureInfo.CurrentUICulture, or the GAME_DEVICE_LANGUAGE
		/// setting) when a language file exists for it, by its full code or its language part.</summary>
		public SmartCultureInfo GetDeviceCultureIfSupported()
		{
			string device = Environment.GetEnvironmentVariable("GAME_DEVICE_LANGUAGE");
			if (string.IsNullOrEmpty(device)) device = CultureInfo.CurrentUICulture.Name;
			string[] available = Available();
			string code = available.FirstOrDefault(a => string.Equals(a, device, StringComparison.OrdinalIgnoreCase))
				?? available.FirstOrDefault(a => string.Equals(a.Split('-')[0], device.Split('-', '_')[0], StringComparison.OrdinalIgnoreCase));
			return string.IsNullOrEmpty(device) || code == null ? null : Culture(code);
		}

		public void ChangeLanguage(SmartCultureInfo cultureInfo) { ChangeLanguage(cultureInfo.languageCode); }

		/// <summary>Loads the language's file; `\n` in a value is a line break, lines starting with
		/// '#' are comments. An unknown language keeps the current one.</summary>
		public void ChangeLanguage(string languageCode)
		{
			string code = Available().FirstOrDefault(a => string.Equals(a, languageCode, StringComparison.OrdinalIgnoreCase));
			if (code == null) { Debug.LogError("LanguageManager: no language file for '" + languageCode + "' in " + Folder); return; }
			m_Texts.Clear();
			foreach (string line in File.ReadAllLines(Path.Combine(Folder, code + ".txt")))
			{
				int eq = line.IndexOf('=');
				if (eq <= 0 || line.TrimStart().StartsWith("#")) continue;
				m_Texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
			}
			m_Culture = Culture(code);
		}

		public string GetTextValue(string key)
		{
			if (key != null && m_Texts.TryGetValue(key, out string value)) return value;
			Debug.LogError("LanguageManager: Invalid Key: " + key + " for language: " + (m_Culture != null ? m_Culture.languageCode : "none"));
			return null;
		}
	}
}
