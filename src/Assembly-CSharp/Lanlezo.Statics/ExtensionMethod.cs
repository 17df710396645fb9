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
			return o.Locale(null);
		}

		/// <summary>
		/// object에 있는 string key를 통해 locale을 찾아 해당 string을 출력한다.
		/// </summary>
		public static string Locale(this string o, params object[] parameters)
		{
			return "Locales.Get(o, parameters)";
		}
	}
}
