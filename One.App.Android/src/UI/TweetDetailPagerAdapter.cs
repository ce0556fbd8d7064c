using Android.App;
using Android.Support.V13.App;
using One.App.Android.Fragments;
using One.App.Android.Utils;
using One.App.Common;
using One.App.Common.Data.Models;
using System.Collections.Generic;

namespace One.App.Android.UI
{
    internal class TweetDetailPagerAdapter : FragmentStatePagerAdapter
    {
        private readonly List<string> tweetIds;

        public TweetDetailPagerAdapter(FragmentManager fm, Tweet initialTweet, TweetDetailType tweetDetailType = TweetDetailType.All)
            : base(fm)
        {
            // Blocks on both lookups through Result, so construction waits until both id lists
            // have loaded.
            var tweetService = ServiceLocator.Instance.TweetService.Value;
            tweetIds = new List<string>();
            tweetIds.AddRange(tweetService.Get25NextTweetIdsAsync(initialTweet, tweetDetailType).Result);
            tweetIds.Reverse();
            // Order is next ids (farthest first, so the nearest is the page before), then the
            // initial tweet, then previous ids. With 25 next and 25 previous ids, the initial
            // tweet is page 25 of 51.
            tweetIds.Add(initialTweet.TweetId);
            tweetIds.AddRange(tweetService.Get25PreviousTweetIdsAsync(initialTweet, tweetDetailType).Result);
            InitialPageIndex = tweetIds.IndexOf(initialTweet.TweetId);
        }

        public override int Count
        {
            get
            {
                return tweetIds.Count;
            }
        }

        public int InitialPageIndex { get; private set; }

        public override Fragment GetItem(int position)
        {
            return TweetDetailFragment.NewInstance(tweetIds[position]);
        }
    }
}
