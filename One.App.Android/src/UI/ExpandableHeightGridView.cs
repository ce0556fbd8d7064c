/*
 * A grid view that, when Expanded is set, measures to the full height of all its rows instead of
 * the space its parent offers. This lets it sit inside a scroll view without scrolling itself.
 * Otherwise it measures like a normal GridView.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace One.App.Android.UI
{
    class ExpandableHeightGridView : GridView
    {
        public ExpandableHeightGridView(Context context)
            : base(context)
        {
        }

        public ExpandableHeightGridView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ExpandableHeightGridView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        protected ExpandableHeightGridView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public bool Expanded { get; set; }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (Expanded)
            {
                // A large AtMost limit lets the grid report the height of all its rows.
                var expandSpec = MeasureSpec.MakeMeasureSpec(0xffffff, MeasureSpecMode.AtMost);
                base.OnMeasure(widthMeasureSpec, expandSpec);
                // Fixing the layout height to the measured value keeps the parent from shrinking
                // it; LayoutParameters must already exist, so the view must be inside a parent.
                LayoutParameters.Height = MeasuredHeight;
            }
            else
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
        }
    }
}
