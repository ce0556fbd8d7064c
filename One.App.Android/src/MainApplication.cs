/*
 * Android application object that, at startup, records the app version, opens a SQLite database in
 * the documents folder, and wires a lazily built REST client and services into the shared
 * ServiceLocator. The CMS API service is the hub: the category, account and tweet services each
 * get the same Lazy wrapper, so they share one instance once any of them forces it. Saved login
 * credentials are then applied and a post-login refresh runs.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Gms.Analytics;
using Android.Runtime;
using One.App.Android.Utils;
using One.App.Common;
using One.App.Common.Data;
using One.App.Common.Services;
using PortableRest;
using SQLite.Net.Platform.XamarinAndroid;

namespace One.App.Android
{
    [Application(Theme = "@style/AppTheme", Label = "@string/application_name")]
    internal class MainApplication : Application
    {
        private Lazy<AccountService> accountService;
        private Tracker appTracker;
        private Lazy<CategoryService> categoryService;
        private Database database;
        private Lazy<OneCmsApiService> oneCmsApiService;
        private Lazy<TweetService> tweetService;

        /// <summary>
        /// Java peer constructor; the Android runtime passes the native handle and its ownership.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership ownerShip)
            : base(handle, ownerShip)
        {
        }

        public Tracker Tracker
        {
            get
            {
                // The tracker is created on first access and reused by later calls.
                if (this.appTracker == null)
                {
                    var analytics = GoogleAnalytics.GetInstance(this);
                    this.appTracker = analytics.NewTracker(Config.GoogleAnalyticsTrackingId);
                }

                return this.appTracker;
            }
        }

        public override async void OnCreate()
        {
            base.OnCreate();
            Utils.Utils.SetAppVersion(this.BaseContext.PackageManager.GetPackageInfo(this.BaseContext.PackageName, 0).VersionName);
            this.database = Database.NewInstance(
                new SQLitePlatformAndroid(),
                new SQLite.Net.SQLiteConnectionString(
                    Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                        "BRASAFENOne.db3"),
                    false));
            // Nothing is built here yet; the client is created when OneCmsApiService is first
            // resolved.
            var restClient = new Lazy<RestClient>(
                () => new RestClient
                {
                    BaseUrl = Config.OneCmsApiBaseUrl,
                    UserAgent = Utils.Utils.UserAgent,
                });

            this.oneCmsApiService = new Lazy<OneCmsApiService>(() => new OneCmsApiService(restClient, this.database));
            this.categoryService = new Lazy<CategoryService>(() => new CategoryService(this.database, this.oneCmsApiService));
            this.accountService = new Lazy<AccountService>(() => new AccountService(this.database, this.oneCmsApiService));
            this.tweetService = new Lazy<TweetService>(() => new TweetService(this.database, this.categoryService, this.oneCmsApiService));

            // The locator gets the Lazy wrappers, so its consumers share the instances created
            // here.
            ServiceLocator.Instance = new ServiceLocator(
                this.accountService, this.categoryService, this.oneCmsApiService, this.tweetService);

            var userSettings = this.GetSharedPreferences(this.PackageName, FileCreationMode.Private);
            // Reading Value forces the API service and its RestClient into existence. Missing
            // preferences give user id 0 and an empty token.
            this.oneCmsApiService.Value.SetAuthorization(userSettings.GetInt("LoginUserId", 0), userSettings.GetString("LoginDeviceToken", string.Empty));

            // Because the method is async void, OnCreate returns to Android before this refresh
            // finishes.
            await this.oneCmsApiService.Value.RefreshAfterLoginAsync();
        }
    }
}
