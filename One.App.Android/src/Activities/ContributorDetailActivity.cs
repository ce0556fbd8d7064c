/*
 * Shows one contributor's profile. OnCreate reads a contributor ID from the launching intent and
 * awaits the contributor from the tweet service. It fills the image, labels and resume, then
 * awaits that contributor's tweets and hands them to the grid adapter. The contact buttons and the
 * tweet grid each open another activity through an intent, and every handler reads the contributor
 * field, which OnCreate sets before any handler is subscribed. Each contact handler records an
 * analytics event after starting its chooser.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;
using Koush;
using One.App.Android.Utils;
using One.App.Common;
using One.App.Common.Services;
using One.App.Android.UI;
using Uri = Android.Net.Uri;

namespace One.App.Android.Activities
{
    [Activity(Label = "@string/title_activity_contributor_detail", ParentActivity = typeof(ContributorsActivity))]
    internal class ContributorDetailActivity : BaseActivity
    {
        /// <summary>
        /// Resolved from the service locator at construction; Value is first read in OnCreate.
        /// </summary>
        readonly Lazy<TweetService> tweetService;
        /// <summary>
        /// Null until the first await in OnCreate completes.
        /// </summary>
        Common.Data.Models.Contributor contributor;
        TweetsAdapter tweetsAdapter;

        public ContributorDetailActivity()
        {
            tweetService = ServiceLocator.Instance.TweetService;
        }

        protected override string ScreenName
        {
            get
            {
                // ScreenName can be read before the contributor has loaded, so a null contributor
                // gives an empty name in the format.
                var contributorName = contributor != null ? contributor.Name : string.Empty;

                return String.Format(ScreenNames.ContributorDetailScreen, contributorName);
            }
        }

        /// <summary>
        /// Because this is async void, creation returns at the first await and the rest of the
        /// setup runs when the contributor arrives, so the views stay empty until then.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.activity_contributor_detail);

            tweetsAdapter = new TweetsAdapter(this);

            // Load contributor by ID.
            var contributorId = Intent.GetIntExtra(IntentExtras.ContributorId, 0);
            // If the intent has no ID extra, 0 is passed to the service as is.
            contributor = await tweetService.Value.GetContributorByIdAsync(contributorId);

            // Profile picture.
            var profilePictureImageView = FindViewById<ImageView>(Resource.Id.profile_picture_image);
            UrlImageViewHelper.SetUrlDrawable(profilePictureImageView, contributor.ImageUrl, Resource.Drawable.thumb_placeholder);

            // Name label.
            var nameLabel = FindViewById<TextView>(Resource.Id.name_label);
            nameLabel.Text = contributor.Name;

            // Position label.
            var positionLabel = FindViewById<TextView>(Resource.Id.position_label);
            positionLabel.Text = contributor.Position;

            // Phone button.
            var phoneButton = FindViewById<LinearLayout>(Resource.Id.activity_contributor_detail_phone_button);
            phoneButton.Click += HandlePhoneButtonClicked;

            // Email button.
            var emailButton = FindViewById<LinearLayout>(Resource.Id.activity_contributor_detail_email_button);
            emailButton.Click += HandleEmailButtonClicked;

            // Twitter button.
            var twitterButton = FindViewById<LinearLayout>(Resource.Id.activity_contributor_detail_twitter_button);
            twitterButton.Click += HandleTwitterButtonClicked;

            // LinkedIn button.
            var linkedinButton = FindViewById<LinearLayout>(Resource.Id.activity_contributor_detail_linkedin_button);
            linkedinButton.Click += HandleLinkedinButtonClicked;

            // Resume.
            var resumeLabel = FindViewById<TextView>(Resource.Id.activity_contributor_detail_resume);
            resumeLabel.Text = contributor.Resume;

            // Tweets view.
            var tweetsView = FindViewById<ExpandableHeightGridView>(Resource.Id.activity_contributor_detail_tweets);
            // Expanded makes the grid measure to its full content height instead of scrolling
            // itself, so all tweets lay out inside the outer scroll view.
            tweetsView.Expanded = true;
            tweetsView.ItemClick += HandleTweetClicked;
            tweetsView.Adapter = tweetsAdapter;

            // This second load needs the loaded contributor, so it runs only after the first await
            // finishes.
            var contributorTweets = await tweetService.Value.GetContributorTweetsAsync(contributor);
            tweetsAdapter.UpdateItemsAndNotify(contributorTweets);

            var rootScrollView = FindViewById<ScrollView>(Resource.Id.activity_contributor_detail_scrollview);
            // Resets the outer scroll view to the top once the grid has been filled.
            rootScrollView.ScrollTo(0, 0);
        }

        void HandleEmailButtonClicked(object sender, EventArgs eventArgs)
        {
            var intent = new Intent(Intent.ActionSendto);
            // The address is URI-encoded before it is put after mailto:, so characters such as
            // spaces or plus signs survive parsing.
            intent.SetData(Uri.Parse(String.Format("mailto:{0}", Uri.Encode(contributor.EmailAddress))));

            StartActivity(Intent.CreateChooser(intent, String.Format("Stuur {0} een e-mail", contributor.Name)));

            TrackEvent("email_contributor", "button_press", "ui_action");
        }

        void HandleLinkedinButtonClicked(object sender, EventArgs eventArgs)
        {
            var intent = new Intent(Intent.ActionView);
            // The profile URL is parsed as is, without encoding.
            intent.SetData(Uri.Parse(contributor.LinkedInProfileUrl));

            StartActivity(Intent.CreateChooser(intent, String.Format("Open het LinkedIn-profiel van {0}", contributor.Name)));

            TrackEvent("navigate_to_linkedin_profile", "button_press", "ui_action");
        }

        void HandlePhoneButtonClicked(object sender, EventArgs eventArgs)
        {
            var intent = new Intent(Intent.ActionDial);
            // ActionDial only opens the dialer with the number filled in; it does not place the
            // call.
            intent.SetData(Uri.Parse(String.Format("tel:{0}", Uri.Encode(contributor.PhoneNumber))));

            StartActivity(Intent.CreateChooser(intent, String.Format("Bel {0}", contributor.Name)));

            TrackEvent("call_contributor", "button_press", "ui_action");
        }

        void HandleTweetClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            // e.Position indexes straight into the adapter that backs the grid.
            var tweet = tweetsAdapter[e.Position];

            var intent = new Intent(this, typeof(TweetDetailActivity));
            intent.PutExtra(IntentExtras.TweetId, tweet.TweetId);
            // The enum is passed as its integer value; TweetDetailActivity receives both the tweet
            // ID and this mode.
            intent.PutExtra(IntentExtras.TweetDetailType, (int) TweetDetailType.Contributor);

            StartActivity(intent);
        }

        void HandleTwitterButtonClicked(object sender, EventArgs eventArgs)
        {
            var intent = new Intent(Intent.ActionView);
            // Config.TwitterUserUrl is a format string whose {0} receives the encoded username.
            intent.SetData(Uri.Parse(String.Format(Config.TwitterUserUrl, Uri.Encode(contributor.TwitterUsername))));

            StartActivity(Intent.CreateChooser(intent, string.Format("Open het Twitter-profiel van {0}", contributor.Name)));

            TrackEvent("navigate_to_twitter_profile", "button_press", "ui_action");
        }
    }
}
