/*
 * Shows one tweet in a swipeable pager. OnCreate looks up the tweet by the id in the intent extras
 * and closes the activity if none is found. Otherwise it gives the tweet and a detail type from
 * the extras to a pager adapter and opens the adapter's initial page. It also listens for page
 * changes so the options menu is rebuilt for each selected page. A shared-preferences flag makes a
 * help screen appear on the first visit only.
 */
namespace One.App.Android.Activities
{
    using global::Android.App;
    using global::Android.Content;
    using global::Android.OS;

    using One.App.Android.UI;
    using One.App.Android.Utils;
    using One.App.Common;
    using One.App.Common.Data.Models;
    using One.App.Common.Services;

    using System;

    [Activity(ParentActivity = typeof(MainActivity))]
    internal class TweetDetailActivity : BaseActivity, global::Android.Support.V4.View.ViewPager.IOnPageChangeListener
    {
        #region Constructors

        public TweetDetailActivity()
        {
            // Lazy, so the service is only created when OnCreate first reads Value.
            this.tweetService = ServiceLocator.Instance.TweetService;
        }

        #endregion

        #region Properties

        protected override string ScreenName
        {
            get 
            {
                // The tweet is null until OnCreate loads it, and stays null if the lookup fails,
                // so the screen name then carries an empty id.
                var tweetId = this.tweet != null ? this.tweet.TweetId : 
                    string.Empty;

                return string.Format(ScreenNames.TweetDetailScreen, tweetId); 
            }
        }

        #endregion

        #region Public methods

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageSelected(int position)
        {
            // Rebuilding the options menu on each selection lets the menu follow the page now
            // shown.
            this.InvalidateOptionsMenu();
        }

        #endregion

        #region Protected methods

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            this.SetContentView(Resource.Layout.activity_tweet_detail);

            var viewPager = this.FindViewById<global::Android.Support.V4.View.ViewPager>(Resource.Id.activity_tweet_detail_pager);

            // Reading Result blocks the calling thread until the lookup finishes.
            this.tweet = this.tweetService.Value.GetTweetByIdAsync(this.Intent.Extras.GetString(IntentExtras.TweetId)).Result;

            if (this.tweet == null)
            {
                // Returning right after Finish skips the pager and help setup for a missing tweet.
                this.Finish();

                return;
            }

            this.tweetDetailType = (TweetDetailType)this.Intent.Extras.GetInt(IntentExtras.TweetDetailType);

            var pagerAdapter = new TweetDetailPagerAdapter(this.FragmentManager,
                this.tweet, this.tweetDetailType);

            viewPager.Adapter = pagerAdapter;
            // Set after Adapter is assigned, because the pager can only select a page its adapter
            // provides.
            viewPager.CurrentItem = pagerAdapter.InitialPageIndex;
            viewPager.SetOnPageChangeListener(this);

            ShowHelpIfFirstRun();
        }

        #region private methods

        private void ShowHelpIfFirstRun()
        {
            var prefs = Application.Context.GetSharedPreferences(this.ApplicationContext.PackageName, 
                FileCreationMode.Private);

            var shownHelpFlag = prefs.GetBoolean(FirstRunHelpShownPref, false);

            if (!shownHelpFlag)
            {
                var intent = new global::Android.Content.Intent(this, typeof (HelpActivity));
                intent.PutExtra("type", (int) HelpActivity.Type.DetailsOnly);

                this.StartActivity(intent);

                // The flag is written only after the help screen is started, so it shows once.
                // Commit writes the change synchronously.
                var editor = prefs.Edit();
                editor.PutBoolean(FirstRunHelpShownPref, true);
                editor.Commit();
            }
        }

        #endregion

        #endregion

        #region Private constants

        private const string FirstRunHelpShownPref = "FirstRunHelpShownTweetDetail";

        #endregion

        #region Private fields

        private readonly Lazy<TweetService> tweetService;

        private Tweet tweet;

        private TweetDetailType tweetDetailType;

        #endregion
    }
}
