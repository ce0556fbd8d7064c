/*
 * Binds Contributor items to list rows that show a photo, a name and a position. A new row is
 * inflated only when convertView is null, and its views are cached in a ViewHolder kept on the
 * Tag. Each call rewrites the text and photo from Items, and UrlImageViewHelper loads ImageUrl
 * while showing thumb_placeholder.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Koush;
using One.App.Android.Utils;
using One.App.Common.Data.Models;

namespace One.App.Android.UI
{
    internal class ContributorsAdapter : UpdatableItemAdapter<Contributor>
    {
        public ContributorsAdapter(Context context) : base(context)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder;
            if (convertView == null)
            {
                var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.contributor_cell, parent, false);
                holder = new ViewHolder
                {
                    PhotoView = convertView.FindViewById<ImageView>(Resource.Id.contributor_cell_photo),
                    NameView = convertView.FindViewById<TextView>(Resource.Id.name),
                    FunctionView = convertView.FindViewById<TextView>(Resource.Id.contributor_cell_function)
                };
                convertView.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)convertView.Tag;
            }

            var contributor = Items[position];
            holder.NameView.Text = contributor.Name;
            holder.FunctionView.Text = contributor.Position;
            // This runs on every bind, including for recycled rows, so a reused ImageView is
            // always given the current contributor's URL.
            UrlImageViewHelper.SetUrlDrawable(holder.PhotoView, contributor.ImageUrl, Resource.Drawable.thumb_placeholder);

            return convertView;
        }

        /// <summary>
        /// Derives from Java.Lang.Object because View.Tag holds only Java objects in
        /// Xamarin.Android.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public TextView FunctionView { get; set; }
            public TextView NameView { get; set; }
            public ImageView PhotoView { get; set; }
        }
    }
}
