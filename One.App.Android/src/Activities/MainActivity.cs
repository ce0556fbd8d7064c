/*
 * Serves as the launcher screen and routes the user through the app's startup steps. When Play
 * Services are available, it reuses a stored GCM registration ID or obtains a new one, then sends
 * it to the CMS API service on a thread-pool thread. Next it checks the terms flag and then the
 * login flag; if either is unset, it starts the matching screen and finishes itself. Otherwise it
 * builds the drawer menu and its toggle. Each resume rebuilds the category rows in the drawer and
 * creates a pager adapter only if none exists yet. All persisted state sits in one private
 * SharedPreferences file named after the package.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Gms.Common;
using Android.Gms.Gcm;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using One.App.Android.UI;
using One.App.Android.Utils;
using One.App.Android.Views;
using One.App.Common;
using One.App.Common.Data.Models;
using One.App.Common.Services;
using Xamarin.Facebook;

namespace One.App.Android.Activities
{
    /// <summary>
    /// SingleTop means an instance already at the top of the task is reused instead of a second one
    /// being created on top of it.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", MainLauncher = true, LaunchMode = LaunchMode.SingleTop)]
    class MainActivity : BaseActivity
    {
        public const string CurrentCategoryIdKey = "CurrentCategoryId";
        public const string CurrentPageFilterKey = "CurrentPageFilter";

        public const string Tag = "MainActivity";

        /// <summary>
        /// Request code given to the Play Services error dialog, so that its activity result can be
        /// told apart from others.
        /// </summary>
        const int PlayServicesResolutionRequest = 9000;

        /// <summary>
        /// Only the Lazy wrappers are taken from the ServiceLocator; Value is first read later, in
        /// background work or during category loads.
        /// </summary>
        readonly Lazy<CategoryService> categoryService;
        readonly Lazy<OneCmsApiService> oneCmsApiService;

        DrawerLayout baseLayout;

        MainMenuToggle mainMenuToggle;

        View mainMenu;

        public MainActivity()
        {
            categoryService = ServiceLocator.Instance.CategoryService;
            oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;
        }

        protected override string ScreenName
        {
            get { return null; }
        }

        /// <summary>
        /// Forwarded so the drawer toggle can update its indicator after a configuration change
        /// such as rotation.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            mainMenuToggle.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// The toggle gets the first chance to handle the action bar home button; true means it
        /// opened or closed the drawer and consumed the event.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mainMenuToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without usable Play Services, no registration or server update happens on this
            // launch.
            if (CheckPlayServices())
            {
                // Empty when no ID is stored or when the stored ID belongs to another app version;
                // both cases lead to a fresh registration.
                var registrationId = GetRegistrationId(ApplicationContext);

                if (string.IsNullOrEmpty(registrationId))
                {
                    RegisterForGcmInBackground();
                }
                else
                {
                    // Sent again at each start, so an ID whose server update failed still reaches it.
                    ThreadPool.QueueUserWorkItem(async o => await oneCmsApiService.Value.UpdateGoogleDeviceRegistrationId(registrationId));
                }
            }

            var userSettings = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private);
            var firstRunTermsAccepted = userSettings.GetBoolean(Constants.FirstRunTermsAcceptedPref, false);

            // The terms gate is checked before the login gate; Finish drops this activity, so Back
            // does not return to an unbuilt main screen.
            if (!firstRunTermsAccepted)
            {
                var firstRunIntent = new Intent(this, typeof(FirstRunActivity));

                StartActivity(firstRunIntent);

                Finish();

                return;
            }

            // A value of 0 means no one is signed in; sign-out writes 0 back under this key.
            var loginUserId = userSettings.GetInt("LoginUserId", 0);

            if (loginUserId == 0)
            {
                var loginIntent = new Intent(this, typeof(LoginActivity));

                StartActivity(loginIntent);

                Finish();

                return;
            }

            SetContentView(Resource.Layout.activity_main);

            baseLayout = FindViewById<DrawerLayout>(Resource.Id.baselayout);
            mainMenu = FindViewById<View>(Resource.Id.mainmenu);

            // Each call wires the click handler, icon and title of one drawer row; passing true
            // hides that row's border view, which happens for the overview and sign-out rows.
            SetMainMenuItem(Resource.Id.mainmenu_item_featured, Resource.Drawable.icon_featured, InterfaceText.Buttons.Featured);
            SetMainMenuItem(Resource.Id.mainmenu_item_favorites, Resource.Drawable.icon_favorites, InterfaceText.Buttons.Favorites);
            SetMainMenuItem(Resource.Id.mainmenu_item_overview, Resource.Drawable.icon_categories, InterfaceText.Buttons.MyCategories, true);
            SetMainMenuItem(Resource.Id.mainmenu_item_contributors, Resource.Drawable.icon_contributors, InterfaceText.Buttons.Contributors);
            SetMainMenuItem(Resource.Id.mainmenu_item_help, Resource.Drawable.icon_help, InterfaceText.Buttons.Help);
            SetMainMenuItem(Resource.Id.mainmenu_item_about, Resource.Drawable.icon_about, InterfaceText.Buttons.About);
            SetMainMenuItem(Resource.Id.mainmenu_item_signout, Resource.Drawable.icon_sign_out, InterfaceText.Buttons.SignOut, true);

            mainMenuToggle = new MainMenuToggle(this, baseLayout,
                Resource.Drawable.ic_drawer, Resource.String.toggle_show_menu, Resource.String.toggle_show_menu);

            // The toggle listens to drawer events so its indicator follows the drawer as it
            // slides.
            baseLayout.SetDrawerListener(mainMenuToggle);

            // These calls enable the home button, so taps on it reach OnOptionsItemSelected and
            // then the toggle.
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetHomeButtonEnabled(true);

            // Runs only after both gates have passed, so the help screen never appears ahead of
            // the terms or login screens.
            ShowHelpIfFirstRun();
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            // Called after state restore so the toggle indicator matches whether the drawer is
            // open.
            mainMenuToggle.SyncState();
        }

        protected override async void OnResume()
        {
            base.OnResume();

            // Categories load first, then the pager; with resume true, an existing adapter is
            // kept, so the page and filter the user chose survive a return from another activity.
            await SetMainMenuCategoriesAsync();
            await SetViewPagerAsync(resume: true);
        }
        
        /// <summary>
        /// The version code ties a stored registration ID to the build that created it; a missing
        /// package is rethrown as a general Exception.
        /// </summary>
        static int GetAppVersion(Context context)
        {
            try
            {
                var packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);

                return packageInfo.VersionCode;
            }
            catch (PackageManager.NameNotFoundException e)
            {
                throw new Exception("Could not get package name: " + e);
            }
        }

        /// <summary>
        /// Returns true only on Success. A user-recoverable error shows the resolution dialog but
        /// still returns false for this launch.
        /// </summary>
        bool CheckPlayServices()
        {
            var resultCode = GooglePlayServicesUtil.IsGooglePlayServicesAvailable(this);

            if (resultCode != ConnectionResult.Success)
            {
                if (GooglePlayServicesUtil.IsUserRecoverableError(resultCode))
                {
                    GooglePlayServicesUtil.GetErrorDialog(resultCode, this, PlayServicesResolutionRequest).Show();
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// The context argument is used only to read the version; the preferences come from
        /// Application.Context. Example: an ID saved under version 5 while version 6 is installed
        /// returns empty. The Int32.MinValue default makes a missing version count as a mismatch.
        /// </summary>
        string GetRegistrationId(Context context)
        {
            var userSettings = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private);
            var registrationId = userSettings.GetString(Constants.PropertyRegistrationId, string.Empty);

            if (string.IsNullOrEmpty(registrationId))
            {
                return string.Empty;
            }

            var registeredVersion = userSettings.GetInt(Constants.PropertyAppVersion, Int32.MinValue);
            var currentVersion = GetAppVersion(context);

            if (registeredVersion != currentVersion)
            {
                Log.Info(Tag, "App version changed.");

                return string.Empty;
            }

            return registrationId;
        }

        async void HandleMainMenuCategoryClicked(object sender, EventArgs eventArgs)
        {
            var view = (View)sender;
            // Tag holds the boxed category ID set when the row was built in
            // SetMainMenuCategoriesAsync.
            var categoryId = (int)view.Tag;

            await SetViewPagerAsync(TweetService.Filter.Category, categoryId);
        }

        void HandleManageCategoriesClicked(object sender, EventArgs eventArgs)
        {
            // The category list is not refreshed here; OnResume rebuilds the drawer rows when this
            // activity comes back.
            StartActivity(new Intent(this, typeof(ManageCategoriesActivity)));

            InvalidateOptionsMenu();
            baseLayout.CloseDrawer(mainMenu);
        }

        async void HandleMenuItemClicked(object sender, EventArgs eventArgs)
        {
            Intent intent = null;
            var view = (View)sender;

            // The three filter cases rebuild the pager and return early, because SetViewPagerAsync
            // with resume false already invalidates the menu and closes the drawer. The activity
            // cases fall through to the common code below.
            switch (view.Id)
            {
                case Resource.Id.mainmenu_item_featured:
                    await SetViewPagerAsync(TweetService.Filter.Featured);
                    return;

                case Resource.Id.mainmenu_item_favorites:
                    await SetViewPagerAsync(TweetService.Filter.Favorites);
                    return;

                case Resource.Id.mainmenu_item_overview:
                    await SetViewPagerAsync();
                    return;

                case Resource.Id.mainmenu_item_contributors:
                    intent = new Intent(this, typeof(ContributorsActivity));
                    break;

                case Resource.Id.mainmenu_item_help:
                    intent = new Intent(this, typeof(HelpActivity));
                    break;

                case Resource.Id.mainmenu_item_about:
                    intent = new Intent(this, typeof(AboutActivity));
                    break;

                case Resource.Id.mainmenu_item_signout:
                    // Sign-out clears the stored user ID and device token and commits
                    // synchronously. It then closes an open Facebook session and clears the API
                    // authorization before returning to login. The drawer is not closed, since
                    // this activity finishes.
                    var userSettings = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private);
                    var userSettingsEditor = userSettings.Edit();

                    userSettingsEditor.PutInt("LoginUserId", 0);
                    userSettingsEditor.PutString("LoginDeviceToken", string.Empty);
                    userSettingsEditor.Commit();

                    if (Session.ActiveSession != null && Session.ActiveSession.IsOpened)
                    {
                        Session.ActiveSession.CloseAndClearTokenInformation();
                    }

                    ServiceLocator.Instance.OneCmsApiService.Value.ClearAuthorization();

                    intent = new Intent(this, typeof(LoginActivity));

                    StartActivity(intent);
                    Finish();

                    return;
            }

            if (intent != null)
            {
                StartActivity(intent);
            }

            InvalidateOptionsMenu();
            baseLayout.CloseDrawer(mainMenu);
        }

        /// <summary>
        /// Register is a blocking network call, so it runs on the thread pool. Failures are only
        /// logged; because nothing is saved, the ID stays empty and the next launch tries again.
        /// </summary>
        void RegisterForGcmInBackground()
        {
            ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    var gcm = GoogleCloudMessaging.GetInstance(ApplicationContext);
                    var registrationId = gcm.Register(Config.GoogleSenderId);

                    // The ID is saved locally before the server update, so if that update fails
                    // the stored ID still stops re-registration; later launches send it again.
                    SaveDeviceRegistrationId(registrationId);

                    await oneCmsApiService.Value.UpdateGoogleDeviceRegistrationId(registrationId);
                }
                catch (Exception e)
                {
                    Log.Error(Tag, "Error: " + e.Message);
                }
            });
        }

        /// <summary>
        /// Stores the ID together with the current version code; GetRegistrationId requires both to
        /// match before it reuses the ID.
        /// </summary>
        void SaveDeviceRegistrationId(string registrationId)
        {
            var userSettings = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private);
            var appVersion = GetAppVersion(ApplicationContext);
            var userSettingsEditor = userSettings.Edit();

            userSettingsEditor.PutString(Constants.PropertyRegistrationId, registrationId);
            userSettingsEditor.PutInt(Constants.PropertyAppVersion, appVersion);
            userSettingsEditor.Commit();
        }

        async Task SetMainMenuCategoriesAsync()
        {
            var mainMyCategoriesLayout = mainMenu.FindViewById<LinearLayout>(Resource.Id.mainmenu_categories);

            // Clearing first keeps repeated resumes from stacking duplicate category rows.
            mainMyCategoriesLayout.RemoveAllViews();

            var userCategories = await categoryService.Value.GetUserCategoriesAsync();

            foreach (var category in userCategories)
            {
                // Inflated with attachToRoot false, so the layout parameters come from the parent
                // while the row is added explicitly below.
                var view = LayoutInflater.FromContext(ApplicationContext).Inflate(Resource.Layout.mainmenu_category, mainMyCategoriesLayout, false);

                view.Tag = category.CategoryId;
                view.Click += HandleMainMenuCategoryClicked;

                var colorView = view.FindViewById<View>(Resource.Id.mainmenu_category_icon);
                var nameView = view.FindViewById<TextView>(Resource.Id.mainmenu_category_title);

                // Mutate gives this row its own drawable state, so the colour filter does not tint
                // other users of the same resource.
                var colorDrawable = ApplicationContext.Resources.GetDrawable(Resource.Drawable.shape_background_category_icon).Mutate();

                // The multiply colour is black, which zeroes the shape's own RGB; the add colour
                // then supplies the category colour. Example: a category of (200, 40, 40) paints
                // the shape exactly (200, 40, 40), keeping its alpha.
                colorDrawable.SetColorFilter(new LightingColorFilter(Color.Black, new Color(category.RedColor, category.GreenColor, category.BlueColor)));

                colorView.SetBackgroundDrawable(colorDrawable);

                nameView.SetText(category.Name, TextView.BufferType.Normal);

                mainMyCategoriesLayout.AddView(view);
            }

            var mainManageCategories = mainMenu.FindViewById<LinearLayout>(Resource.Id.mainmenu_categories_manage);

            // Removing before adding keeps a single handler attached even though this method runs
            // on every resume.
            mainManageCategories.Click -= HandleManageCategoriesClicked;
            mainManageCategories.Click += HandleManageCategoriesClicked;
        }

        async Task SetViewPagerAsync(TweetService.Filter filter = TweetService.Filter.All, int? categoryId = null, bool resume = false)
        {
            var viewPager = baseLayout.FindViewById<ViewPager>(Resource.Id.fragment_tweets_pager);

            // When resuming with an adapter already set, nothing changes. Any other call replaces
            // the adapter with a fresh one built from the newly loaded categories.
            if (!resume || viewPager.Adapter == null)
            {
                var userCategories = await categoryService.Value.GetUserCategoriesAsync();

                viewPager.Adapter = new TweetPagerAdapter(FragmentManager, filter, userCategories);

                if (categoryId != null)
                {
                    // The page is the category's list index plus one, so the first category maps
                    // to page 1. An unknown ID makes FindIndex return -1, which selects page 0.
                    viewPager.CurrentItem = userCategories.FindIndex(c => c.CategoryId == categoryId) + 1;
                }

                InvalidateOptionsMenu();
                baseLayout.CloseDrawer(mainMenu);
            }
        }

        void SetMainMenuItem(int id, int iconId, string title, bool hideBorder = false)
        {
            var view = mainMenu.FindViewById<LinearLayout>(id);

            // Adds a handler on each call; SetMainMenuItem is called only from OnCreate, so each
            // row gets one handler per activity instance.
            view.Click += HandleMenuItemClicked;

            if (hideBorder)
            {
                var borderView = view.FindViewById<View>(Resource.Id.mainmenu_item_border);

                borderView.Visibility = ViewStates.Invisible;
            }

            var iconView = view.FindViewById<ImageView>(Resource.Id.mainmenu_item_icon);

            iconView.SetImageResource(iconId);

            var titleView = view.FindViewById<TextView>(Resource.Id.mainmenu_item_title);

            titleView.SetText(title, TextView.BufferType.Normal);
        }

        void ShowHelpIfFirstRun()
        {
            var userSettings = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private);
            var firstRunHelpShownMain = userSettings.GetBoolean(Constants.FirstRunHelpShownPref, false);

            if (!firstRunHelpShownMain)
            {
                var helpIntent = new Intent(this, typeof(HelpActivity));

                // The help type travels as an int extra that HelpActivity reads back as its Type
                // enum.
                helpIntent.PutExtra("type", (int)HelpActivity.Type.OverviewOnly);

                StartActivity(helpIntent);

                var userSettingsEditor = userSettings.Edit();

                // The flag is written right after the help screen starts, so it is shown only
                // once, even if the user leaves it at once.
                userSettingsEditor.PutBoolean(Constants.FirstRunHelpShownPref, true);
                userSettingsEditor.Commit();
            }
        }
    }
}
