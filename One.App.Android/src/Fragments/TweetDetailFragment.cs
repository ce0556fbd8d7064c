/*
 * Shows one tweet, looked up by the id in the fragment arguments, as a header with contributor,
 * time, status and category above a web view that loads either the tweet's readable page or its
 * original linked article. The options menu marks and unmarks favorites through the tweet service,
 * switches between the two article views, opens links externally and shares the status. Dragging
 * inside the web view grows or shrinks its container between the full view height and that height
 * minus the header, and slides the header up by the same amount. Web view client events and the
 * header click are subscribed in OnResume and removed in OnPause. A PDF the user confirms is
 * downloaded to external storage and handed to a viewer app.
 */
namespace One.App.Android.Fragments
{
    using System.Linq;

    using global::Android.App;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Graphics.Drawables;
    using global::Android.OS;
    using global::Android.Views;
    using global::Android.Webkit;
    using global::Android.Widget;

    using Koush;

    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;

    using Net = global::Android.Net;
    using View = global::Android.Views.View;

    using One.App.Android.UI;
    using One.App.Android.Utils;
    using One.App.Common;
    using One.App.Common.Data.Models;
    using One.App.Common.Extensions;
    using One.App.Common.Services;

    /// <summary>
    /// Listens to touches on the web view to drive the resize; OnTouch returns false so the web
    /// view still receives every event and keeps scrolling.
    /// </summary>
    internal class TweetDetailFragment : BaseFragment, View.IOnTouchListener
    {
        /// <summary>
        /// Resolved lazily; the service is first used in OnCreateView when the tweet is loaded.
        /// </summary>
        private readonly Lazy<TweetService> tweetService;
        /// <summary>
        /// Measured height of the whole fragment view, set once after the first layout; the largest
        /// height the web view container may take.
        /// </summary>
        private int baseHeight;
        private IMenuItem favoriteItem;
        /// <summary>
        /// Measured header height; the container never gets smaller than baseHeight minus this
        /// value.
        /// </summary>
        private int headerViewHeight;
        /// <summary>
        /// Delta last passed to ResizeView; reset to zero on each touch Down and fed back into the
        /// next Move delta.
        /// </summary>
        private float heightChange;
        /// <summary>
        /// True while the web view shows LinkedUrl rather than GetUrl(); saved with the instance
        /// state and decides which article toggle the menu shows.
        /// </summary>
        private bool isOriginalArticleShown;
        private IMenuItem originalArticleItem;
        private ProgressDialog progressDialog;
        private IMenuItem readableArticleItem;
        private float startEventY;
        private Tweet tweet;
        private View tweetHeader;
        private FrameLayout tweetWebviewContainer;
        private IMenuItem unfavoriteItem;
        private OneWebViewClient webViewClient;
        /// <summary>
        /// Container height captured at the touch Down, the base every Move resizes from.
        /// </summary>
        private int webViewOnTouchHeight;
        private WebView webview;

        public TweetDetailFragment()
        {
            this.tweetService = ServiceLocator.Instance.TweetService;
        }

        /// <summary>
        /// Stores the id under "TweetId", the key OnCreateView reads, so a fragment built this way
        /// always has its Arguments bundle.
        /// </summary>
        public static TweetDetailFragment NewInstance(string tweetId)
        {
            var fragment = new TweetDetailFragment { Arguments = new Bundle() };
            fragment.Arguments.PutString("TweetId", tweetId);

            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this, Android does not call OnCreateOptionsMenu for the fragment.
            this.SetHasOptionsMenu(true);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // A tweet that was not found leaves this fragment without a menu, views or handlers.
            if (this.tweet == null)
            {
                return;
            }

            inflater.Inflate(Resource.Menu.menu_tweet_detail, menu);

            this.favoriteItem = menu.FindItem(Resource.Id.action_favorite);
            this.unfavoriteItem = menu.FindItem(Resource.Id.action_unfavorite);

            // Exactly one of favorite and unfavorite is visible, matching the tweet's current
            // state.
            if (this.tweet.IsFavorite)
            {
                this.favoriteItem.SetVisible(false);
                this.unfavoriteItem.SetVisible(true);
            }
            else
            {
                this.favoriteItem.SetVisible(true);
                this.unfavoriteItem.SetVisible(false);
            }

            this.originalArticleItem = menu.FindItem(Resource.Id.action_show_original);
            this.readableArticleItem = menu.FindItem(Resource.Id.action_show_readable);

            // Without a readable URL there is nothing to switch between, so both toggles hide;
            // otherwise only the item that switches to the other view shows.
            if (string.IsNullOrWhiteSpace(this.tweet.LinkReadableUrl))
            {
                this.originalArticleItem.SetVisible(false);
                this.readableArticleItem.SetVisible(false);
            }
            else if (this.isOriginalArticleShown)
            {
                this.originalArticleItem.SetVisible(false);
                this.readableArticleItem.SetVisible(true);
            }
            else
            {
                this.originalArticleItem.SetVisible(true);
                this.readableArticleItem.SetVisible(false);
            }

            var openLinkedUrlItem = menu.FindItem(Resource.Id.action_open_link);

            // The external open-link item hides when the tweet has no linked URL.
            if (string.IsNullOrWhiteSpace(this.tweet.LinkedUrl))
            {
                openLinkedUrlItem.SetVisible(false);
            }

            var shareItem = menu.FindItem(Resource.Id.action_share);
            // The share intent is built once per menu creation from the tweet's contributor and
            // status.
            var shareActionProvider = new ShareActionProvider(this.Activity);
            shareActionProvider.SetShareIntent(this.CreateShareIntent());

            shareItem.SetActionProvider(shareActionProvider);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated first so a view can still be returned when the tweet is missing.
            var view = (ViewGroup)inflater.Inflate(Resource.Layout.tweet_detail, container, false);

            // Blocks on the lookup's Result until the tweet is loaded.
            this.tweet = this.tweetService.Value.GetTweetByIdAsync(this.Arguments.GetString("TweetId")).Result;

            if (this.tweet == null)
            {
                // Leaves the screen when the tweet is not found; the lifecycle callbacks below
                // then return early on the null tweet.
                this.Activity.FragmentManager.PopBackStack();
                return view;
            }

            this.tweetHeader = view.FindViewById<View>(Resource.Id.tweet_detail_header);

            var avatarImageView = view.FindViewById<ImageView>(Resource.Id.tweet_detail_contributor_photo);
            var contributorNameTextView = view.FindViewById<TextView>(Resource.Id.tweet_detail_contributor_name);
            var timeAgoTextView = view.FindViewById<TextView>(Resource.Id.tweet_detail_time);

            var categoryHeader = view.FindViewById<TextView>(Resource.Id.category_header);
            var categoryContainer = view.FindViewById(Resource.Id.category_header_container);

            var statusTextView = view.FindViewById<TextView>(Resource.Id.tweet_detail_status);

            UrlImageViewHelper.SetUrlDrawable(avatarImageView, this.tweet.Contributor.ImageUrl);

            contributorNameTextView.SetText(this.tweet.Contributor.Name, TextView.BufferType.Normal);
            timeAgoTextView.SetText(this.tweet.CreationDate.ToTimeAgoString(), TextView.BufferType.Normal);
            statusTextView.SetText(this.tweet.Status.GetStyledTwitterStatus(), TextView.BufferType.Normal);

            // The category header is only filled when both of its views exist in the inflated
            // layout.
            if (categoryHeader != null && categoryContainer != null)
            {
                categoryHeader.SetText(tweet.Category.Name.ToUpperInvariant(), TextView.BufferType.Normal);

                // Mutate keeps the color filter from reaching other users of the same drawable
                // resource.
                var categoryContainerBackground = this.Resources.GetDrawable(Resource.Drawable.shape_background_category).Mutate();
                // Multiplying by black zeroes every color channel and the added category color
                // remains, so the shape is painted in the category's RGB, for example 200,30,30
                // gives that red.
                categoryContainerBackground.SetColorFilter(new LightingColorFilter(Color.Black, new Color(tweet.Category.RedColor, tweet.Category.GreenColor, tweet.Category.BlueColor)));
                categoryContainer.SetBackgroundDrawable(categoryContainerBackground);
            }

            this.webViewClient = new OneWebViewClient();

            this.webview = view.FindViewById<WebView>(Resource.Id.tweet_detail_webview);
            // Wide viewport with overview mode fits pages to the screen width; pinch zoom stays
            // enabled without on-screen zoom buttons.
            this.webview.Settings.UseWideViewPort = true;
            this.webview.Settings.BuiltInZoomControls = true;
            this.webview.Settings.DisplayZoomControls = false;
            this.webview.Settings.JavaScriptEnabled = true;
            this.webview.Settings.LoadWithOverviewMode = true;
            this.webview.SetWebViewClient(this.webViewClient);

            this.tweetWebviewContainer = view.FindViewById<FrameLayout>(Resource.Id.tweet_webview_container);
            // Posted so it runs after layout, when measured heights are known; with a view of 1000
            // and a header of 200 the container starts at 800. The touch listener is attached only
            // here so ResizeView never works with unmeasured zero heights.
            view.Post(() =>
                {
                    this.headerViewHeight = this.tweetHeader.MeasuredHeight;
                    this.baseHeight = view.MeasuredHeight;

                    this.tweetWebviewContainer.LayoutParameters.Height = this.baseHeight - this.headerViewHeight;
                    this.tweetWebviewContainer.RequestLayout();

                    this.webview.SetOnTouchListener(this);
                });

            if (savedInstanceState != null)
            {
                // A restored web view keeps its own page, so no URL is loaded again; the flag
                // restored with it keeps the menu's article toggle in step.
                this.isOriginalArticleShown = savedInstanceState.GetBoolean("IsOriginalArticleShown");
                this.webview.RestoreState(savedInstanceState);
            }
            else
            {
                // On a fresh fragment the flag is still false, so the readable URL from GetUrl()
                // loads first.
                this.OpenUrl(this.isOriginalArticleShown ? this.tweet.LinkedUrl : this.tweet.GetUrl());
            }

            return view;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Each handled case updates the menu items at once and returns true to consume the
            // selection.
            switch (item.ItemId)
            {
                case Resource.Id.action_favorite:
                    this.favoriteItem.SetVisible(false);
                    this.unfavoriteItem.SetVisible(true);

                    // Waits until the service has stored the favorite before returning.
                    this.tweetService.Value.MarkTweetAsFavoriteAsync(this.tweet).Wait();

                    return true;
                case Resource.Id.action_unfavorite:
                    this.favoriteItem.SetVisible(true);
                    this.unfavoriteItem.SetVisible(false);

                    this.tweetService.Value.UnmarkTweetAsFavoriteAsync(this.tweet).Wait();

                    return true;
                case Resource.Id.action_show_original:
                    // The flag changes before loading so a state save made afterwards records the
                    // article now shown.
                    this.isOriginalArticleShown = true;

                    this.originalArticleItem.SetVisible(false);
                    this.readableArticleItem.SetVisible(true);

                    this.OpenUrl(this.tweet.LinkedUrl);

                    return true;
                case Resource.Id.action_show_readable:
                    this.isOriginalArticleShown = false;

                    this.readableArticleItem.SetVisible(false);
                    this.originalArticleItem.SetVisible(true);

                    this.OpenUrl(this.tweet.GetUrl());

                    return true;
                case Resource.Id.action_open_link:
                    var openLinkIntent = new Intent(Intent.ActionView);
                    openLinkIntent.SetData(Net.Uri.Parse(this.tweet.LinkedUrl));
                    this.StartActivity(openLinkIntent);

                    return true;
                case Resource.Id.action_open_tweet:
                    var openInBrowserIntent = new Intent(Intent.ActionView);
                    // Config.TweetUrl receives the contributor's Twitter username as argument 0
                    // and the tweet id as argument 1.
                    openInBrowserIntent.SetData(Net.Uri.Parse(string.Format(Config.TweetUrl, this.tweet.Contributor.TwitterUsername, this.tweet.TweetId)));
                    this.StartActivity(openInBrowserIntent);

                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Removes exactly the handlers OnResume added, so a later resume does not subscribe them
        /// twice, and closes any open progress dialog.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            if (this.tweet == null)
            {
                return;
            }

            this.webViewClient.PageFinished -= this.HandlePageFinished;
            this.webViewClient.OpenPdf -= this.HandleOpenPdf;
            this.tweetHeader.Click -= this.HandleContributorClick;

            DismissProgressDialog();
        }

        public override void OnResume()
        {
            base.OnResume();

            if (this.tweet == null)
            {
                return;
            }

            // The contributor id stored in the tag is read back as an int by
            // HandleContributorClick.
            this.tweetHeader.Tag = this.tweet.ContributorId;
            this.webViewClient.PageFinished += this.HandlePageFinished;
            this.webViewClient.OpenPdf += this.HandleOpenPdf;
            this.tweetHeader.Click += this.HandleContributorClick;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (this.tweet == null)
            {
                return;
            }

            // Stored under the key OnCreateView reads when restoring; the web view saves its own
            // page state into the same bundle.
            outState.PutBoolean("IsOriginalArticleShown", this.isOriginalArticleShown);
            webview.SaveState(outState);
        }

        /// <summary>
        /// Down records the start Y and the container height; each Move resizes from those values
        /// and, when the height changed, moves the header.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    this.startEventY = e.GetY();
                    this.heightChange = 0f;
                    this.webViewOnTouchHeight = this.tweetWebviewContainer.LayoutParameters.Height;
                    break;
                case MotionEventActions.Move:
                    var delta = e.GetY() + this.heightChange - this.startEventY;

                    var changed = this.ResizeView(delta);
                    if (changed)
                    {
                        // The header moves up by as much as the container has grown; with base
                        // 1000, header 200 and container 900, the translation is -100.
                        this.tweetHeader.TranslationY = this.baseHeight - this.tweetWebviewContainer.LayoutParameters.Height - this.headerViewHeight;
                    }

                    break;
            }

            return false;
        }

        /// <summary>
        /// Returns the SHA-1 of the input's ASCII bytes as 40 lowercase hex characters, used as a
        /// folder name so each PDF URL gets its own folder.
        /// </summary>
        private static string GetSha1HashOfString(string input)
        {
            var bytes = Encoding.ASCII.GetBytes(input);
            var hash = new SHA1CryptoServiceProvider().ComputeHash(bytes);

            // BitConverter writes pairs like "AB-CD"; removing the dashes and lowering gives
            // "abcd".
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
        }

        private Intent CreateShareIntent()
        {
            var shareIntent = new Intent(Intent.ActionSend);
            shareIntent.PutExtra(Intent.ExtraSubject, InterfaceText.Texts.ShareViaEmailSubject);

            // The share text is the interface template filled with the contributor's name and the
            // tweet status.
            var text = string.Format(InterfaceText.Texts.ShareViaFacebookTemplate, this.tweet.Contributor.Name, this.tweet.Status);
            shareIntent.PutExtra(Intent.ExtraText, text);
            shareIntent.SetType("text/plain");

            return shareIntent;
        }

        /// <summary>
        /// Can be called when no dialog exists; the field is cleared in every case so later checks
        /// see no dialog.
        /// </summary>
        private void DismissProgressDialog()
        {
            if (this.progressDialog != null && this.progressDialog.IsShowing)
            {
                this.progressDialog.Dismiss();
            }

            this.progressDialog = null;
        }

        /// <summary>
        /// The sender is the header, whose Tag OnResume set to the contributor id.
        /// </summary>
        private void HandleContributorClick(object sender, EventArgs eventArgs)
        {
            var view = (View)sender;
            var contributorId = (int)view.Tag;

            var intent = new Intent(this.Activity, typeof(Activities.ContributorDetailActivity));
            intent.PutExtra(IntentExtras.ContributorId, contributorId);

            this.StartActivity(intent);
        }

        /// <summary>
        /// Asks for confirmation, then downloads the PDF into a folder named by the URL's hash
        /// under external storage and offers the file to a PDF viewer.
        /// </summary>
        private void HandleOpenPdf(object sender, OneWebViewClient.OpenPdfEventArgs openPdfEventArgs)
        {
            new AlertDialog.Builder(this.Activity)
                .SetTitle("PDF-bestand openen")
                .SetMessage("Wilt u dit PDF-bestand downloaden?")
                .SetPositiveButton(
                    "Ja",
                    (o, args) =>
                    {
                        // Shares the progressDialog field, so a page-finished event or OnPause can
                        // also close this dialog.
                        this.progressDialog = ProgressDialog.Show(this.Activity, string.Empty, "Bezig met downloaden ...");

                        var fileUri = new Uri(openPdfEventArgs.Url);
                        var storageDirectory = System.IO.Path.Combine(global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, TweetDetailFragment.GetSha1HashOfString(openPdfEventArgs.Url));
                        // The last URL segment becomes the file name, with a fixed name when the
                        // path ends in a folder.
                        var filename = System.IO.Path.Combine(storageDirectory, fileUri.Segments.LastOrDefault(segment => !segment.EndsWith("/")) ?? "publicatie.pdf");

                        if (!Directory.Exists(storageDirectory))
                        {
                            Directory.CreateDirectory(storageDirectory);
                        }

                        // The completion handler is attached before the download starts so it
                        // cannot miss the finished event.
                        var webClient = new WebClient();

                        webClient.DownloadFileCompleted += (downloadSender, eventArgs) =>
                        {
                            this.DismissProgressDialog();

                            // A fragment left while downloading has no activity to open the file.
                            if (eventArgs.Cancelled || !this.IsAdded)
                            {
                                return;
                            }

                            if (eventArgs.Error != null)
                            {
                                // The error dialog is shown through RunOnUiThread because dialogs
                                // must be created on the UI thread.
                                this.RunOnUiThread(() =>
                                    {
                                        new AlertDialog.Builder(this.Activity)
                                            .SetTitle("PDF-bestand openen")
                                            .SetMessage("Er is een fout opgetreden bij het downloaden van het PDF-bestand.")
                                            .Show();
                                    });

                                return;
                            }

                            var viewPdfIntent = new Intent(Intent.ActionView);
                            viewPdfIntent.SetDataAndType(Net.Uri.FromFile(new Java.IO.File(filename)), "application/pdf");
                            // The chooser lets the user pick which installed app opens the PDF.
                            this.StartActivity(Intent.CreateChooser(viewPdfIntent, "PDF-bestand openen"));
                        };

                        // Runs in the background; the completion handler above runs when the
                        // download finishes, fails or is cancelled.
                        webClient.DownloadFileAsync(fileUri, filename);
                    })
                .SetNegativeButton(
                    "Nee",
                    (o, args) =>
                    {
                        // nothing to be done here
                    })
                .Show();
        }

        /// <summary>
        /// Closes the loading dialog that OpenUrl showed once the web view reports the page loaded.
        /// </summary>
        private void HandlePageFinished(object sender, EventArgs eventArgs)
        {
            this.DismissProgressDialog();
        }

        /// <summary>
        /// Shows a loading dialog only while the fragment is visible to the user, then loads the
        /// URL in the web view in every case.
        /// </summary>
        private void OpenUrl(string url)
        {
            if (this.UserVisibleHint)
            {
                // The local copy lets the timeout tell whether the field still holds this same
                // dialog.
                var loadingDialog = this.progressDialog = ProgressDialog.Show(this.Activity, string.Empty, "Bezig met laden ...");
                // This loading dialog is dismissed on the UI thread after five seconds even if no
                // page-finished event arrives; a newer dialog is left alone.
                System.Threading.Tasks.Task.Delay(5000).ContinueWith(
                    task =>
                    {
                        if (this.progressDialog == loadingDialog)
                        {
                            this.DismissProgressDialog();
                        }
                    },
                    System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }

            this.webview.LoadUrl(url);
        }

        /// <summary>
        /// The new height is the Down height minus delta, clamped between baseHeight minus the
        /// header and baseHeight; returns true only when the container height was set. With base
        /// 1000, header 200 and Down height 800, delta -150 gives 950 and is applied; delta -300
        /// gives 1100 and snaps to 1000 unless already there.
        /// </summary>
        private bool ResizeView(float delta)
        {
            this.heightChange = delta;

            int newHeight = (int)(this.webViewOnTouchHeight - delta);

            if (newHeight > this.baseHeight)
            {
                // Snaps to the limit only once; when already at full height nothing changes and
                // false is returned.
                if (this.tweetWebviewContainer.LayoutParameters.Height < this.baseHeight)
                {
                    this.tweetWebviewContainer.LayoutParameters.Height = baseHeight;
                    this.tweetWebviewContainer.RequestLayout();

                    return true;
                }
            }
            else if (newHeight < this.baseHeight - this.headerViewHeight)
            {
                // Likewise snaps down to the smallest height only when the container is still
                // above it.
                if (this.tweetWebviewContainer.LayoutParameters.Height > this.baseHeight - this.headerViewHeight)
                {
                    this.tweetWebviewContainer.LayoutParameters.Height = this.baseHeight - this.headerViewHeight;
                    this.tweetWebviewContainer.RequestLayout();

                    return true;
                }
            }
            else
            {
                this.tweetWebviewContainer.LayoutParameters.Height = newHeight;
                this.tweetWebviewContainer.RequestLayout();

                return true;
            }

            return false;
        }
    }
}
