/*
 * A drag shadow the same size as the dragged view, with its touch point at a given offset. With
 * offset (10, 20), the finger stays 10 px from the shadow's left edge and 20 px from its top.
 */
using Android.Graphics;
using Android.Views;

namespace One.App.Android.UI
{
    class CustomDragShadowBuilder : View.DragShadowBuilder
    {
        readonly Point offset;

        public CustomDragShadowBuilder(View view, Point offset)
            : base(view)
        {
            this.offset = offset;
        }

        public override void OnProvideShadowMetrics(Point shadowSize, Point shadowTouchPoint)
        {
            shadowSize.Set(View.Width, View.Height);
            shadowTouchPoint.Set(offset.X, offset.Y);
        }
    }
}
