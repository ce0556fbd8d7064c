/*
 * Shows a grid of tweets for one of four list types (all, featured, favorites or a single
 * category), read from a local tweet service and refreshed from the network through a CMS API
 * service. The filter and optional category id travel in the fragment's argument bundle:
 * NewInstance writes them and OnCreate reads them back. Together they pick both the store query in
 * SetTweetsAsync and the refresh call in OnRefresh. OnViewCreated subscribes to the API service's
 * refresh start and end events, which drive the swipe spinner and reload the grid, and
 * OnDestroyView removes those handlers. Each reload merges the loaded tweets into a kept list,
 * collects their hashtags for the popup filter menu, applies the chosen hashtag and sorts newest
 * first before handing the list to the adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using One.App.Android.Activities;
using One.App.Android.UI;
using One.App.Android.Utils;
using One.App.Common.Data.Models;
using One.App.Common.Services;

namespace One.App.Android.Fragments
{
    internal class TweetsFragment : BaseFragment, SwipeRefreshLayout.IOnRefreshListener
    {
        /// <summary>
        /// Bundle keys shared by NewInstance, OnCreate and OnSaveInstanceState; the same key must
        /// be used everywhere for a value to be found again.
        /// </summary>
        private const string CategoryIdKey = "CategoryId";
        private const string FilterKey = "Filter";
        private readonly Lazy<CategoryService> categoryService;
        private readonly Lazy<OneCmsApiService> oneCmsApiService;
        private readonly Lazy<TweetService> tweetService;
        /// <summary>
        /// The list actually handed to the adapter, cleared and refilled on every SetTweetsAsync
        /// call from the kept tweets.
        /// </summary>
        private readonly List<Tweet> filteredTweets = new List<Tweet>();
        /// <summary>
        /// Null means no hashtag filter. It is set from the popup menu and reset to null when no
        /// loaded tweet carries it any more.
        /// </summary>
        private string hashtagFilter;
        private SwipeRefreshLayout swipeRefreshLayout;
        private TweetsAdapter tweetsAdapter;
        private TweetService.Filter tweetsFilter;
        /// <summary>
        /// Tweets kept across reloads, unique by TweetId, so a reload only adds and removes entries
        /// instead of replacing the whole list.
        /// </summary>
        private readonly List<Tweet> tweets = new List<Tweet>();

        /// <summary>
        /// The services are Lazy, so each one is only created or fetched on its first .Value
        /// access.
        /// </summary>
        public TweetsFragment()
        {
            tweetService = ServiceLocator.Instance.TweetService;
            categoryService = ServiceLocator.Instance.CategoryService;
            oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;
        }

        public int? CategoryId { get; private set; }
        /// <summary>
        /// Every hashtag of every kept tweet, duplicates included, because the popup menu ranks
        /// hashtags by how often they occur.
        /// </summary>
        public List<Hashtag> Hashtags { get; set; }

        /// <summary>
        /// The fields are set directly and also written to the bundle. OnCreate overwrites the
        /// fields from Arguments, so the bundle is what survives the fragment being recreated. The
        /// category id is only written when one is given.
        /// </summary>
        public static TweetsFragment NewInstance(TweetService.Filter filter = TweetService.Filter.All, int? categoryId = null)
        {
            var b = new Bundle();
            b.PutInt(FilterKey, (int) filter);
            if (categoryId.HasValue)
            {
                b.PutInt(CategoryIdKey, categoryId.Value);
            }

            return new TweetsFragment
            {
                Arguments = b,
                tweetsFilter = filter,
                CategoryId = categoryId
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetHasOptionsMenu(true);
            if (Arguments != null)
            {
                tweetsFilter = (TweetService.Filter) Arguments.GetInt(FilterKey, (int) TweetService.Filter.All);
                // A missing key yields -1, and any id of 0 or below is treated as no category; for
                // example a stored 0 becomes null.
                var catId = Arguments.GetInt(CategoryIdKey, -1);
                CategoryId = catId > 0 ? catId : (int?) null;
            }
            else
            {
                tweetsFilter = TweetService.Filter.All;
                CategoryId = null;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            inflater.Inflate(Resource.Menu.menu_refresh, menu);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
	        Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.fragment_tweets, container, false);

            // The root layout is the swipe container; pulling down calls OnRefresh through the
            // listener interface.
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.fragment_tweets);
            swipeRefreshLayout.SetOnRefreshListener(this);
            swipeRefreshLayout.SetColorSchemeResources(Resource.Color.refresh_p0, Resource.Color.refresh_p1,
                Resource.Color.refresh_p2, Resource.Color.refresh_p3);

            tweetsAdapter = new TweetsAdapter(Activity);
            tweetsAdapter.FavoriteClicked += HandleFavoriteClicked;

            var grid = view.FindViewById<GridView>(Resource.Id.fragment_tweets_gridview);
            grid.Adapter = tweetsAdapter;
            grid.ItemClick += HandleTweetClicked;

            var filterLayout = view.FindViewById<LinearLayout>(Resource.Id.fragment_tweets_filterbar);
            // The filter bar, with its title and hashtag menu icon, only appears for the Featured,
            // Favorites and Category lists.
            if (tweetsFilter == TweetService.Filter.All)
            {
                filterLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                filterLayout.Visibility = ViewStates.Visible;

                var title = filterLayout.FindViewById<TextView>(Resource.Id.fragment_tweets_filterbar_label);

                var filterIcon = filterLayout.FindViewById<ImageView>(Resource.Id.fragment_tweets_filterbar_icon);


                if (CategoryId != null)
                {
                    // Waits synchronously for the category lookup so the label is filled before
                    // the view is returned. A set category id takes precedence over the Featured
                    // and Favorites titles.
                    var category = categoryService.Value.GetCategoryById(CategoryId.Value).Result;
                    title.Text = category.Name;
                }
                else if (tweetsFilter == TweetService.Filter.Featured)
                    title.Text = "Uitgelicht";
                else if (tweetsFilter == TweetService.Filter.Favorites)
                    title.Text = "Favorieten";

                // The hashtag popup is only reachable when the bar is visible, so the All list has
                // no hashtag filtering.
                filterIcon.Click += HandleFilterIconClicked;
            }

            return view;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;

            // The refresh menu item takes the same path as a swipe gesture.
            if (id == Resource.Id.action_refresh)
            {
                OnRefresh();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Removes the six handlers added in OnViewCreated. The same method groups are used, so
            // each -= matches its +=.
            oneCmsApiService.Value.RefreshTweetsStarted -= HandleRefreshTweetsStarted;
            oneCmsApiService.Value.RefreshTweetsEnded -= HandleRefreshTweetsEnded;
            oneCmsApiService.Value.RefreshFeaturedStarted -= HandleRefreshTweetsStarted;
            oneCmsApiService.Value.RefreshFeaturedEnded -= HandleRefreshTweetsEnded;
            oneCmsApiService.Value.RefreshFavoritesStarted -= HandleRefreshTweetsStarted;
            oneCmsApiService.Value.RefreshFavoritesEnded -= HandleRefreshTweetsEnded;
        }

        /// <summary>
        /// Only starts the network refresh and does not reload the grid itself; the grid reload
        /// comes from HandleRefreshTweetsEnded.
        /// </summary>
        public async void OnRefresh()
        {            
            // Tweets deleted on the server leave the store first, so the reload below drops them.
            await oneCmsApiService.Value.RefreshDeletedAsync();
            switch (tweetsFilter)
            {
                case TweetService.Filter.Favorites:
                    await oneCmsApiService.Value.RefreshFavoritesAsync();
                    break;
                case TweetService.Filter.Featured:
                    await oneCmsApiService.Value.RefreshFeaturedAsync();
                    break;
                // All and Category both refresh the general post feed,
                // narrowed to the single category when one is set.
                case TweetService.Filter.All:
                case TweetService.Filter.Category:
                    // A null list means no category restriction on the refresh.
                    await oneCmsApiService.Value.RefreshTweetsAsync(CategoryId == null
                        ? null
                        : new List<int> {CategoryId.Value});
                    break;
            }

            ((MainApplication)Activity.Application).Tracker.Send(
                    new global::Android.Gms.Analytics.HitBuilders.EventBuilder("ui_action", "button_press").SetLabel("refresh")
                        .Build());
        }

        /// <summary>
        /// Writes only the category id, under the same key that the argument bundle uses.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (CategoryId != null)
            {
                outState.PutInt(CategoryIdKey, CategoryId.Value);
            }
        }

        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Subscribed here and removed in OnDestroyView, so they stay across a pause and resume.
            // Featured and Favorites pages refresh through their own events.
            oneCmsApiService.Value.RefreshTweetsStarted += HandleRefreshTweetsStarted;
            oneCmsApiService.Value.RefreshTweetsEnded += HandleRefreshTweetsEnded;
            oneCmsApiService.Value.RefreshFeaturedStarted += HandleRefreshTweetsStarted;
            oneCmsApiService.Value.RefreshFeaturedEnded += HandleRefreshTweetsEnded;
            oneCmsApiService.Value.RefreshFavoritesStarted += HandleRefreshTweetsStarted;
            oneCmsApiService.Value.RefreshFavoritesEnded += HandleRefreshTweetsEnded;

            // The first load passes fromInit so that an empty store starts a network refresh
            // instead of showing an empty grid.
            await SetTweetsAsync(true);
        }

        private async void HandleFavoriteClicked(object sender, TweetsAdapter.FavoriteClickedEventArgs e)
        {
            // Looks the tweet up by id among the adapter's current items. A tweet no longer in the
            // adapter is ignored.
            var tweet = tweetsAdapter.GetItems().FirstOrDefault(t => t.TweetId == e.TweetId);

            if (tweet != null && tweetService.Value != null)
            {
                // Toggles according to the tweet's current IsFavorite state. The grid is not
                // reloaded here.
                if (tweet.IsFavorite)
                    await tweetService.Value.UnmarkTweetAsFavoriteAsync(tweet);
                else
                    await tweetService.Value.MarkTweetAsFavoriteAsync(tweet);

                TrackEvent("toggle_favorite");
            }
        }

        private void HandleFilterIconClicked(object sender, EventArgs eventArgs)
        {
            // The popup is anchored to the tapped filter icon.
            var popup = new PopupMenu(Activity.ApplicationContext, (View) sender);

            // The first entry always shows everything. PopupMenuOnMenuItemClick recognises it by
            // comparing titles.
            popup.Menu.Add(InterfaceText.Buttons.ShowAll);

            if (Hashtags != null)
            {
                // Groups by exact text, so matching is case sensitive. Example: a, b, a, c, a, b
                // groups into a(3), b(2), c(1) and lists a, b, c; at most five are shown.
                var listedHashtags = Hashtags.GroupBy(h => h.Text).OrderByDescending(h => h.Count()).Select(h => h.Key)
                    .Take(5);

                foreach (var hashtag in listedHashtags)
                {
                    var item = popup.Menu.Add(hashtag);
                    // Marks the hashtag that is currently filtering the grid.
                    if (hashtagFilter == hashtag)
                        item.SetChecked(true);
                }
            }

            popup.MenuItemClick += PopupMenuOnMenuItemClick;
            popup.Show();

            TrackEvent("filtermenu_open");
        }

        private void HandleRefreshTweetsEnded(object sender, OneCmsApiService.AffectedRowsEventArgs e)
        {
            // Runs on the UI thread because the spinner and adapter are touched here.
            RunOnUiThread(async () =>
            {
                
                swipeRefreshLayout.Refreshing = false;

                // The grid is only reloaded when the refresh reported changed rows; a refresh with
                // a count of zero just stops the spinner.
                if (e.Count > 0)
                    await SetTweetsAsync();
            });
        }

        private void HandleRefreshTweetsStarted(object sender, EventArgs eventArgs)
        {
            RunOnUiThread(() => swipeRefreshLayout.Refreshing = true);
        }

        private void HandleTweetClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Positions index the adapter's items, which are the sorted filteredTweets, so a
            // position matches the tile that was tapped.
            var tweet = tweetsAdapter[e.Position];

            var i = new Intent(Activity, typeof(TweetDetailActivity));
            i.PutExtra(IntentExtras.TweetId, tweet.TweetId);

            // The detail screen receives the list type it was opened from.
            switch (tweetsFilter)
            {
                case TweetService.Filter.Category:
                    i.PutExtra(IntentExtras.TweetDetailType, (int)Common.TweetDetailType.Category);
                    break;
                case TweetService.Filter.Favorites:
                    i.PutExtra(IntentExtras.TweetDetailType, (int) Common.TweetDetailType.Favorites);
                    break;
                case TweetService.Filter.Featured:
                    i.PutExtra(IntentExtras.TweetDetailType, (int) Common.TweetDetailType.Featured);
                    break;
                case TweetService.Filter.All:
                    i.PutExtra(IntentExtras.TweetDetailType, (int)Common.TweetDetailType.All);
                    break;
            }

            StartActivity(i);
        }

        private async void PopupMenuOnMenuItemClick(object sender,
            PopupMenu.MenuItemClickEventArgs menuItemClickEventArgs)
        {
            // A hashtag whose text equals the show-all label would also clear the filter here.
            var text = menuItemClickEventArgs.Item.TitleFormatted.ToString();

            hashtagFilter = text == InterfaceText.Buttons.ShowAll ? null : text;

            await SetTweetsAsync();
        }

        /// <summary>
        /// Loads the tweets for the current filter, merges them into the kept list, rebuilds the
        /// hashtags and the filtered list, sorts, then either updates the adapter or, on an empty
        /// first load, starts a refresh.
        /// </summary>
        private async Task SetTweetsAsync(bool fromInit = false)
        {
            var tweetList = new List<Tweet>();

            switch (tweetsFilter)
            {
                case TweetService.Filter.Favorites:
                    tweetList = await tweetService.Value.GetFavoriteTweetsAsync();
                    break;
                case TweetService.Filter.Featured:
                    tweetList = await tweetService.Value.GetFeaturedTweetsAsync();
                    break;
                case TweetService.Filter.Category:
                    // Without a category this filter loads nothing, so the grid is emptied or
                    // fromInit can then trigger a refresh.
                    if (CategoryId != null)
                        tweetList = await tweetService.Value.GetTweetsByCategoryIdAsync(CategoryId.Value);
                    break;
                default:
                    tweetList = await tweetService.Value.GetAllSubscribedTweetsAsync();
                    break;
            }

            // A lazy query over tweetList, enumerated again on every Contains check below.
            IEnumerable<string> newTweetIds = tweetList.Select(t => t.TweetId);

            // Merge example: kept ids {1,2,3}, loaded {2,3,4}. Id 1 is removed, 4 is added below,
            // and the result is {2,3,4}. Tweets 2 and 3 stay as the earlier objects rather than
            // the newly loaded ones.
            tweets.RemoveAll(t => !newTweetIds.Contains(t.TweetId));

            foreach (var tweet in tweetList)
            {
                var hasTweet = tweets.Any(t => t.TweetId == tweet.TweetId);

                if (!hasTweet)
                    tweets.Add(tweet);
            }

            Hashtags = tweets.SelectMany(t => t.Hashtags).ToList();

            // Clears a filter that no kept tweet carries. When the filter is already null,
            // Equals(null) is false and it stays null.
            if (!Hashtags.Any(h => h.Text.Equals(hashtagFilter)))
                hashtagFilter = null;

            filteredTweets.Clear();
            // A null or empty filter shows all kept tweets; otherwise only tweets that carry that
            // exact hashtag text are shown.
            filteredTweets.AddRange(string.IsNullOrEmpty(hashtagFilter)
                ? tweets.ToList()
                : tweets.Where(t => t.Hashtags.Any(ht => ht.Text.Equals(hashtagFilter))).ToList());

            // Sorts newest first. Example: dates of day 1, day 3 and day 2 become day 3, day 2,
            // day 1, and equal dates compare as 0.
            filteredTweets.Sort((t1, t2) =>
            {
                if (t1.CreationDate == t2.CreationDate) return 0;
                return t1.CreationDate >= t2.CreationDate ? -1 : 1;
            });

            // An empty result from storage on the first load triggers a network refresh. Its
            // RefreshTweetsEnded event then calls back into this method, but only when rows were
            // affected, so an empty service does not loop. Any later load is shown, even empty.
            if (tweetList.Any() || !fromInit)
            {
                tweetsAdapter.UpdateItemsAndNotify(filteredTweets);
            }
            else if(fromInit) // This means we're probably still loading up the first time. Do a refresh.
            {
                // On this first-load path the general tweet feed is refreshed whatever the filter,
                // narrowed to the category when one is set.
                await oneCmsApiService.Value.RefreshTweetsAsync(CategoryId == null 
                    ? null 
                    : new[] {CategoryId.Value});
            }
        }

        /// <summary>
        /// Sends an analytics event to the application's tracker. By default the category is
        /// ui_action and the action is button_press, and only the label varies.
        /// </summary>
        private void TrackEvent(string label, string action = "button_press", string category = "ui_action")
        {
            ((MainApplication)Activity.Application).Tracker.Send(
                new global::Android.Gms.Analytics.HitBuilders.EventBuilder(category, action).SetLabel(label).Build());
        }
    }
}
