/*
 * Converts the shared Style colour to an Android colour from its red, green and blue components.
 */
using static One.App.Common.Style;

namespace One.App.Android.Extensions
{
	public static class StyleExtensions
	{
		public static global::Android.Graphics.Color ToColor(this Color color)
		{
			return new global::Android.Graphics.Color(color.Red, color.Green, color.Blue);
		}
	}
}
