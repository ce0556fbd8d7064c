/*
 * Supplies tweet-list pages to a pager. The Favorites and Featured filters give a single page of
 * that filter. Any other filter gives an All page followed by one page per category, in list
 * order, each a TweetsFragment built on demand.
 */
using Android.App;
using Android.Support.V13.App;
using One.App.Android.Fragments;
using One.App.Common.Data.Models;
using One.App.Common.Services;
using System.Collections.Generic;

namespace One.App.Android.UI
{
    internal class TweetPagerAdapter : FragmentStatePagerAdapter
    {
        private readonly List<Category> categories;
        private readonly TweetService.Filter filter;

        public TweetPagerAdapter(FragmentManager fm, TweetService.Filter filter, List<Category> categories)
            : base(fm)
        {
            this.filter = filter;
            this.categories = categories;
        }

        public override int Count
        {
            get
            {
                // Favorites and Featured have one page and never read categories, which may then be
                // null. Otherwise page 0 is All, plus one page per category.
                return filter == TweetService.Filter.Favorites || filter == TweetService.Filter.Featured ? 1 : 1 + categories.Count;
            }
        }

        /// <summary>
        /// The position is ignored for Favorites and Featured. Otherwise position 0 is All and
        /// position n is category n-1; with categories [A, B], Count is 3 and position 2 builds B's
        /// page.
        /// </summary>
        public override Fragment GetItem(int position)
        {
            switch (filter)
            {
                case TweetService.Filter.Favorites:
                    return TweetsFragment.NewInstance(TweetService.Filter.Favorites);
                case TweetService.Filter.Featured:
                    return TweetsFragment.NewInstance(TweetService.Filter.Featured);
                default:
                    if (position == 0)
                    {
                        return TweetsFragment.NewInstance(TweetService.Filter.All);
                    }
                    return TweetsFragment.NewInstance(TweetService.Filter.Category, categories[position - 1].CategoryId);
            }
        }
    }
}
