/*
 * Lists contributors in a grid. OnCreate sets up the view with an empty adapter, awaits the
 * contributor list from the tweet service and hands it to the adapter. A tap starts
 * ContributorDetailActivity with only the tapped contributor's id.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using One.App.Android.UI;
using One.App.Android.Utils;
using One.App.Common;
using One.App.Common.Services;

namespace One.App.Android.Activities
{
    /// <summary>
    /// Grid of all contributors; a tap opens the contributor's profile.
    /// </summary>
    [Activity(Label = "@string/title_activity_contributors", ParentActivity = typeof(MainActivity))]
    internal class ContributorsActivity : BaseActivity
    {
        readonly Lazy<TweetService> tweetService;
        ContributorsAdapter contributorsAdapter;

        public ContributorsActivity()
        {
            // Only the Lazy wrapper is taken here; nothing reads its Value until OnCreate loads
            // the list.
            tweetService = ServiceLocator.Instance.TweetService;
        }

        protected override string ScreenName
        {
            get { return ScreenNames.ContributorsScreen; }
        }

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Together with ParentActivity in the attribute, the up indicator leads back to
            // MainActivity.
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.activity_contributors);

            contributorsAdapter = new ContributorsAdapter(this);

            var gridView = FindViewById<GridView>(Resource.Id.activity_contributors_gridview);
            gridView.ItemClick += HandleContributorClicked;
            gridView.Adapter = contributorsAdapter;

            // OnCreate returns at this await, so the activity starts and resumes with an empty
            // grid, and the items appear once the list arrives.
            contributorsAdapter.UpdateItemsAndNotify(await tweetService.Value.GetContributorsAsync());
        }

        void HandleContributorClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            var intent = new Intent(this, typeof(ContributorDetailActivity));
            intent.PutExtra(IntentExtras.ContributorId, contributorsAdapter[e.Position].ContributorId);

            StartActivity(intent);
        }
    }
}
