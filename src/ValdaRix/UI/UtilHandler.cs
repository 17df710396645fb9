/*
 * Turns a hex color given without '#' into a Unity Color.
 */
using UnityEngine;

namespace ValdaRix.UI
{
	public static class UtilHandler
	{
		public static Color HTMLToColor(string html)
		{
			ColorUtility.TryParseHtmlString("#" + html, out Color color);
			return color;
		}
	}
}
