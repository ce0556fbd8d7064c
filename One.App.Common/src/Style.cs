/*
 * Holds the app's shared style values: fixed RGB colors, a small Color struct that converts to and
 * from hex text, and float size constants. Colors builds each value through the Color constructor.
 * Nothing here changes after start-up, and no call order is needed.
 */
using System;

namespace One.App.Common
{
    /// <summary>
    ///  Lightweight implementation of CSS in C# for cross-platform app
    /// </summary>
    public static class Style
    {
        /// <summary>
        /// These are static readonly rather than const because a struct cannot be const. Each value
        /// is built once, when the class is first used.
        /// </summary>
        public static class Colors
        {
            public static readonly Color AppBackground = new Color(229, 233, 242);
            public static readonly Color BackgroundSelected = new Color(0, 37, 122);
            public static readonly Color ButtonBackground = new Color(0, 159, 218);
            public static readonly Color HashtagBackground = new Color(229, 246, 255);
            public static readonly Color Input = new Color(0, 37, 122);
            public static readonly Color PanelBackground = new Color(255, 255, 255);
            public static readonly Color PanelBackgroundDark = new Color(242, 244, 248);
            public static readonly Color PanelBorder = new Color(217, 217, 217);
            public static readonly Color Text = new Color(0, 0, 0);
            public static readonly Color TextLight = new Color(153, 153, 153);
            public static readonly Color TextLogin = new Color(123, 123, 123);
            public static readonly Color TextMedium = new Color(136, 136, 136);
            public static readonly Color TextTheme = new Color(0, 36, 124);
            public static readonly Color TextThemeLight = new Color(153, 167, 203);


        }

        /// <summary>
        /// Each channel is one byte, so it ranges from 0 to 255. A default Color has every channel
        /// at zero, which is black.
        /// </summary>
        public struct Color
        {
            public byte Blue;

            public byte Green;

            public byte Red;

            /// <summary>
            /// Arguments come in red, green, blue order even though the fields are declared the
            /// other way round. Assignment is by name, so declaration order does not matter.
            /// </summary>
            public Color(byte red, byte green, byte blue)
            {
                Red = red;
                Green = green;
                Blue = blue;
            }

            /// <summary>
            /// Removes every '#' and then reads three two-digit base-16 pairs from the start. For
            /// example, "#009FDA" gives 0, 159, 218. Characters after the sixth are ignored. Fewer
            /// than six throws from Substring, non-hex digits throw FormatException, and null
            /// throws on Replace.
            /// </summary>
            public static Color FromRgbHex(string hex)
            {
                hex = hex.Replace("#", string.Empty);

                return new Color(Convert.ToByte(hex.Substring(0, 2), 16),
                    Convert.ToByte(hex.Substring(2, 2), 16),
                    Convert.ToByte(hex.Substring(4, 2), 16));
            }

            /// <summary>
            /// "X2" pads each channel to two uppercase hex digits, so the result is always seven
            /// characters. For example, (0, 37, 122) gives "#00257A", which FromRgbHex reads back
            /// unchanged.
            /// </summary>
            public static string ToRgbHex(Color color)
            {
                return "#" + color.Red.ToString("X2") + color.Green.ToString("X2") + color.Blue.ToString("X2");
            }
        }

        /// <summary>
        /// Being const, these values are copied into any assembly that uses them when it is built.
        /// Changing one means rebuilding those assemblies.
        /// </summary>
        public static class Dimensions
        {
            public const float BigButtonHeight = 44.0f;
            public const float BorderWidth = 1.0f;
            public const float CategoryIcon = 10.0f;
            public const float CategoryPadding = 7.0f;
            public const float DefaultMargin = 20.0f;
            public const float DefaultPadding = 15.0f;
            public const float FontSizeLarge = 18.0f;
            public const float FontSizeLarger = 22.0f;
            public const float FontSizeMedium = 16.0f;
            public const float FontSizeSmall = 13.0f;
            public const float FontSizeSmaller = 10.0f;
            public const float LineHeight = 1.5f;
            public const float MainMenuButtonHeight = 55.0f;
            public const float MainMenuWidth = 315.0f;
            public const float MainSubMenuButtonHeight = 40.0f;
            public const float ManageCategoryHeight = 44.0f;
            public const float MaxLoginPanelWidth = 512.0f;
            public const float MaxTweetReaderWidth = 512.0f;
            public const float MinTweetViewWidth = 250.0f;
            public const float TextInputHeight = 45.0f;
            public const float ThumbNail = 40.0f;
            public const float ThumbNailLarge = 80.0f;
            public const float ThumbNailLarger = 100.0f;
            public const float TweetBackgroundImageAspect = 0.53f;
            public const float TweetTopBarHeight = 100.0f;
            public const float TweetViewAspect = 1.0f;
        }
    }
}
