/*
 * Extension methods that turn a Locale key string into text for the current App.Language,
 * optionally filling in format arguments.
 */
using Lanlezo.Core;
using UnityEngine;

namespace Lanlezo.Statics
{
	public static class ExtensionMethod
	{
		/// <summary>
		/// object에 있는 string key를 통해 locale을 찾아 해당 string을 출력한다.
		/// </summary>
		public static string Locale(this string o)
		{
			// Passing null binds as the params array itself, so parameters is null and the text
			// comes back unformatted.
			return o.Locale(null);
		}

		/// <summary>
		/// object에 있는 string key를 통해 locale을 찾아 해당 string을 출력한다.
		/// </summary>
		public static string Locale(this string o, params object[] parameters)
		{
			// Throws KeyNotFoundException if the key has no Locale row.
			Statics.Locale row = DataBase.Get<Statics.Locale>(o);
			string text;
			switch (App.Language)
			{
				case SystemLanguage.ChineseSimplified: text = row.zh_simp; break;
				case SystemLanguage.ChineseTraditional: text = row.zh_trad; break;
				case SystemLanguage.Japanese: text = row.ja; break;
				case SystemLanguage.Korean: text = row.ko; break;
				case SystemLanguage.German: text = row.de; break;
				case SystemLanguage.French: text = row.fr; break;
				case SystemLanguage.Spanish: text = row.es; break;
				case SystemLanguage.Portuguese: text = row.po; break;
				case SystemLanguage.Arabic: text = row.ar; break;
				case SystemLanguage.Italian: text = row.it; break;
				case SystemLanguage.Turkish: text = row.tu; break;
				case SystemLanguage.Thai: text = row.th; break;
				case SystemLanguage.Indonesian: text = row.id_; break;
				default: text = row.en; break;
			}
			// Empty or missing translations fall back to the English column.
			if (string.IsNullOrEmpty(text))
				text = row.en;

			// For example, the text "Level {0}" with the argument 3 gives "Level 3".
			return parameters == null || parameters.Length == 0 ? text : string.Format(text, parameters);
		}
	}
}
