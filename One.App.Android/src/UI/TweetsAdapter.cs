/*
 * Binds Tweet items to list rows in three layouts: linked image with title, title only, or
 * neither. GetItemViewType picks the layout from the tweet's linked fields. GetView uses that
 * choice only when it inflates a new row, filling a ViewStub with the matching layout, because
 * recycled rows already carry theirs. Each bind writes the category, status, contributor, time and
 * favourite state from Items. A tap on the contributor opens ContributorDetailActivity, and a tap
 * on the star flips its look and raises FavoriteClicked with the tweet id.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Koush;
using One.App.Android.Activities;
using One.App.Android.Utils;
using One.App.Common.Data.Models;
using One.App.Common.Extensions;
using System;
using System.Linq;

namespace One.App.Android.UI
{
    internal class TweetsAdapter : UpdatableItemAdapter<Tweet>
    {
        /// <summary>
        /// These values go to the list as view types, so they must stay distinct and within 0 to
        /// ViewTypeCount - 1.
        /// </summary>
        public const int TweetCellTypeNoTitle = 2;
        public const int TweetCellTypeTitleAndBackground = 0;
        public const int TweetCellTypeTitleOnly = 1;

        public TweetsAdapter(Context context) : base(context)
        {
        }

        public event EventHandler<FavoriteClickedEventArgs> FavoriteClicked;

        /// <summary>
        /// Must equal the number of cell type constants, since the list keeps a separate pool of
        /// recycled rows for each type.
        /// </summary>
        public override int ViewTypeCount
        {
            get
            {
                return 3; // TitleAndBackground, TitleOnly, NoTitle
            }
        }

        /// <summary>
        /// An image URL wins over a title, so a tweet with both gets TitleAndBackground.
        /// Whitespace-only values count as missing.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = this[position];
            if (!string.IsNullOrWhiteSpace(item.LinkedImageUrl))
            {
                return TweetCellTypeTitleAndBackground;
            }
            if (!string.IsNullOrWhiteSpace(item.LinkedTitle))
            {
                return TweetCellTypeTitleOnly;
            }
            return TweetCellTypeNoTitle;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder;
            if (convertView == null)
            {
                var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.tweet_cell, parent, false);
                var viewStub = convertView.FindViewById<ViewStub>(Resource.Id.tweet_cell_stub);
                // The stub is filled only here. A recycled convertView comes back only for the
                // same view type, so its layout already fits the item.
                switch (GetItemViewType(position))
                {
                    case TweetCellTypeTitleAndBackground:
                        viewStub.LayoutResource = Resource.Layout.tweet_cell_type_title_and_background;
                        break;
                    case TweetCellTypeTitleOnly:
                        viewStub.LayoutResource = Resource.Layout.tweet_cell_type_title_only;
                        break;
                    case TweetCellTypeNoTitle:
                        viewStub.LayoutResource = Resource.Layout.tweet_cell_type_no_title;
                        break;
                }
                // Inflate swaps the stub for the chosen layout, which lets the lookups below reach
                // that layout's views.
                viewStub.Inflate();

                // Views that the chosen layout lacks come back null, such as Background in a
                // title-only row; the null checks during binding skip them.
                holder = new ViewHolder
                {
                    Background = convertView.FindViewById<ImageView>(Resource.Id.tweet_cell_background),
                    Gradient = convertView.FindViewById<View>(Resource.Id.tweet_cell_gradient),
                    Category = convertView.FindViewById<TextView>(Resource.Id.tweet_cell_category),
                    CategoryType = convertView.FindViewById<TextView>(Resource.Id.tweet_cell_category_type),
                    CategoryIcon = convertView.FindViewById<View>(Resource.Id.icon),
                    Title = convertView.FindViewById<TextView>(Resource.Id.title),
                    Domain = convertView.FindViewById<TextView>(Resource.Id.tweet_cell_domain),
                    Status = convertView.FindViewById<TextView>(Resource.Id.tweet_cell_status),
                    Favorite = convertView.FindViewById<ImageView>(Resource.Id.tweet_cell_favorite),
                    Contributor = convertView.FindViewById<View>(Resource.Id.tweet_cell_contributor),
                    ContributorPhoto = convertView.FindViewById<ImageView>(Resource.Id.contributorPhoto),
                    ContributorName = convertView.FindViewById<TextView>(Resource.Id.tweet_cell_contributor_name),
                    Time = convertView.FindViewById<TextView>(Resource.Id.tweet_cell_time),
                };
                convertView.Tag = holder;
                // Handlers are attached once per inflated row. Because the row is later reused for
                // other tweets, they find their tweet through Tag values set on each bind rather
                // than through captured variables.
                holder.Contributor.Click += HandleContributorClicked;
                holder.Favorite.Click += HandleFavoriteClicked;
            }
            else
            {
                holder = (ViewHolder)convertView.Tag;
            }

            var tweet = Items[position];
            holder.Category.SetText(tweet.Category.Name.ToUpperInvariant(), TextView.BufferType.Normal);
            if (!string.IsNullOrWhiteSpace(tweet.LinkedType))
            {
                holder.CategoryType.SetText(tweet.LinkedType.ToUpperInvariant(), TextView.BufferType.Normal);
                holder.CategoryType.Visibility = ViewStates.Visible;
            }
            else
            {
                holder.CategoryType.Visibility = ViewStates.Gone;
            }

            // Same tint as the category list: Mutate keeps the filter off shared drawables, and
            // the black multiply plus the added colour paints the shape in the category colour.
            var drawable = Context.Resources.GetDrawable(Resource.Drawable.shape_background_category_icon).Mutate();
            drawable.SetColorFilter(new LightingColorFilter(Color.Black, new Color(tweet.Category.RedColor, tweet.Category.GreenColor, tweet.Category.BlueColor)));
            holder.CategoryIcon.SetBackgroundDrawable(drawable);

            if (holder.Background != null)
            {
                UrlImageViewHelper.SetUrlDrawable(holder.Background, tweet.LinkedImageUrl);
            }
            if (holder.Title != null)
            {
                holder.Title.SetText(tweet.LinkedTitle, TextView.BufferType.Normal);
            }
            if (holder.Domain != null)
            {
                holder.Domain.SetText(tweet.LinkedDomain, TextView.BufferType.Normal);
            }
            holder.Status.SetText(Utils.Utils.GetStyledTwitterStatus(tweet.Status), TextView.BufferType.Normal);
            UrlImageViewHelper.SetUrlDrawable(holder.ContributorPhoto, tweet.Contributor.ImageUrl, Resource.Drawable.thumb_placeholder);
            holder.ContributorName.SetText(tweet.Contributor.Name, TextView.BufferType.Normal);
            // The tags are rewritten on every bind so the click handlers see the tweet now shown,
            // not the one the row was first created for.
            holder.Contributor.Tag = tweet.ContributorId;
            holder.Time.SetText(tweet.CreationDate.ToTimeAgoString(), TextView.BufferType.Normal);
            holder.Favorite.Selected = tweet.IsFavorite;
            holder.Favorite.Tag = tweet.TweetId;

            return convertView;
        }

        protected virtual void OnFavoriteClicked(object sender, string tweetId)
        {
            if (FavoriteClicked != null)
            {
                FavoriteClicked(sender, new FavoriteClickedEventArgs { TweetId = tweetId });
            }
        }

        private void HandleContributorClicked(object sender, EventArgs eventArgs)
        {
            var view = (View)sender;
            // Reads back the contributor id that GetView stored on the Tag and passes it on as an
            // intent extra.
            var contributorId = (int)view.Tag;
            var intent = new Intent(Context, typeof(ContributorDetailActivity));
            intent.PutExtra(IntentExtras.ContributorId, contributorId);
            Context.StartActivity(intent);
        }

        private void HandleFavoriteClicked(object sender, EventArgs eventArgs)
        {
            var view = (ImageView)sender;
            var tweetId = (string)view.Tag;
            // Looks up the tweet by id rather than by position because Items may have been
            // replaced since the bind; if the tweet is gone, the tap does nothing. Only the star's
            // Selected state changes here, and tweet.IsFavorite is left unchanged.
            var tweet = Items.FirstOrDefault(t => t.TweetId == tweetId);
            if (tweet == null)
            {
                return;
            }
            view.Selected = !tweet.IsFavorite;
            OnFavoriteClicked(sender, tweet.TweetId);
        }

        public class FavoriteClickedEventArgs
        {
            public string TweetId { get; set; }
        }

        private class ViewHolder : Java.Lang.Object
        {
            public ImageView Background { get; set; }
            public TextView Category { get; set; }
            public TextView CategoryType { get; set; }
            public View CategoryIcon { get; set; }
            public View Contributor { get; set; }
            public TextView ContributorName { get; set; }
            public ImageView ContributorPhoto { get; set; }
            public TextView Domain { get; set; }
            public ImageView Favorite { get; set; }
            public View Gradient { get; set; }
            public TextView Status { get; set; }
            public TextView Time { get; set; }
            public TextView Title { get; set; }
        }
    }
}
