/*
 * LinearLayout subclass whose only member passes the context to the base constructor.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Float = Java.Lang.Float;

namespace One.App.Android.Views
{
    internal class DraggableCategoryListView : LinearLayout
    {
        public DraggableCategoryListView(Context context) : base(context)
        {
        }
    }
}
