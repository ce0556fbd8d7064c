/*
 * Converts between raw pixels and density-independent pixels using the system display density; the
 * int overloads truncate toward zero. With density 2.0, 15 px gives 7.5 dip as a float but 7 as an
 * int, and 7 dip gives 14 px.
 */
using Android.Content.Res;

namespace One.App.Android.Extensions
{
    public static class DimensionsExtensions
    {
        public static float ToDip(this float pixels)
        {
            return (pixels / Resources.System.DisplayMetrics.Density);
        }

        public static int ToDip(this int pixels)
        {
            return (int)(pixels / Resources.System.DisplayMetrics.Density);
        }

        public static float ToPix(this float densityIndependentPixels)
        {
            return (densityIndependentPixels * Resources.System.DisplayMetrics.Density);
        }

        public static int ToPix(this int densityIndependentPixels)
        {
            return (int)(densityIndependentPixels * Resources.System.DisplayMetrics.Density);
        }
    }
}
