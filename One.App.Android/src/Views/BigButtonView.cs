/*
 * Builds a bold, left-aligned button on a white background, with an optional drawable to the left
 * of its text, styled from the shared Style dimensions and colours. Both constructors end in
 * Initialize, so buttons built in code and buttons inflated from XML get the same padding, font
 * and colours. The code-built one sets its text and icon first.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using One.App.Android.Extensions;
using static One.App.Common.Style;
using Color = Android.Graphics.Color;

namespace One.App.Android.Views
{
    internal class BigButtonView : Button
    {
        private Drawable icon;

        public BigButtonView(Context context, string text, Drawable icon) : base(context)
        {
            Text = text;
            Icon = icon;
            Initialize();
        }

        /// <summary>
        /// Used for XML inflation. No icon is set here, so one shows only if Icon is assigned
        /// later.
        /// </summary>
        public BigButtonView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public Drawable Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
                // A null value is stored, but any drawable already shown on the button is left in
                // place.
                if (icon != null)
                {
                    // SetCompoundDrawables uses the drawable's current bounds. With the default
                    // empty bounds the icon would not show.
                    icon.SetBounds(0, 0, icon.IntrinsicWidth, icon.IntrinsicHeight);
                    SetCompoundDrawables(icon, null, null, null);
                }
            }
        }

        private void Initialize()
        {
            // One value pads all four sides and the gap to the icon. The int casts drop any
            // fraction.
            var padding = Dimensions.DefaultPadding.ToPix();
            CompoundDrawablePadding = (int)padding;
            SetPadding((int)padding, (int)padding, (int)padding, (int)padding);
            SetBackgroundColor(Color.White);
            SetTypeface(Typeface.Default, TypefaceStyle.Bold);
            // Dip units scale with screen density but not with the user's font-size setting.
            SetTextSize(ComplexUnitType.Dip, Dimensions.FontSizeMedium);
            SetTextColor(Colors.TextTheme.ToColor());
            Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
        }
    }
}
