/*
 * Binds Category items to list rows that show the category name beside a small shape tinted with
 * the category's RGB colour. A new row is inflated only when convertView is null, and its child
 * views are cached in a ViewHolder stored on the row's Tag. A recycled row gets its holder back
 * from the Tag, and every call refills it from Items.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using One.App.Android.Utils;
using One.App.Common.Data.Models;

namespace One.App.Android.UI
{
    internal class CategoriesAdapter : UpdatableItemAdapter<Category>
    {
        public CategoriesAdapter(Context context) : base(context)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder;
            if (convertView == null)
            {
                var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.category_view, parent, false);
                holder = new ViewHolder
                {
                    CategoryIcon = convertView.FindViewById<View>(Resource.Id.icon),
                    Label = convertView.FindViewById<TextView>(Resource.Id.label)
                };
                convertView.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)convertView.Tag;
            }

            var category = Items[position];
            // Mutate gives this drawable its own state, so the filter below does not tint other
            // drawables loaded from the same resource. Multiplying by black zeroes each pixel's
            // own colour, and the category colour is then added, so the shape ends up painted in
            // exactly that colour.
            var drawable = Context.Resources.GetDrawable(Resource.Drawable.shape_background_category_icon).Mutate();
            drawable.SetColorFilter(new LightingColorFilter(Color.Black, new Color(category.RedColor, category.GreenColor, category.BlueColor)));
            holder.CategoryIcon.SetBackgroundDrawable(drawable);
            holder.Label.Text = category.Name;

            return convertView;
        }

        private class ViewHolder : Java.Lang.Object
        {
            public View CategoryIcon { get; set; }
            public TextView Label { get; set; }
        }
    }
}
