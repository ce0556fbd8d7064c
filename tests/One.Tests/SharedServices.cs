// Test helper: the services wired as MainApplication wires them, on a SQLite file in a new temp folder.
using System;
using System.IO;
using One.App.Common.Data;
using One.App.Common.Services;
using PortableRest;
using SQLite.Net;
using SQLite.Net.Platform.XamarinAndroid;

namespace One.Tests
{
    /// <summary>
    /// Each instance owns a database file in its own folder. This keeps tests that run at the same
    /// time from sharing a store.
    /// </summary>
    public sealed class SharedServices : IDisposable
    {
        /// <summary>
        /// The services are Lazy and made on first use, in the order of their dependencies: the API
        /// service first, then the services built on it.
        /// </summary>
        private readonly Lazy<AccountService> accountService;
        private readonly Lazy<CategoryService> categoryService;
        private readonly Lazy<OneCmsApiService> oneCmsApiService;
        private readonly Lazy<TweetService> tweetService;

        /// <summary>cmsApiBaseUrl is the RestClient's BaseUrl (the CMS address + "api/"); the default is a closed local port.</summary>
        public SharedServices(string cmsApiBaseUrl = "http://127.0.0.1:9/api/")
        {
            // A Guid in the folder name makes every instance's folder unique.
            Folder = Path.Combine(Path.GetTempPath(), "one-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            DatabasePath = Path.Combine(Folder, "BRASAFENOne.db3");
            Database = OpenDatabase(DatabasePath);
            var restClient = new Lazy<RestClient>(() => new RestClient { BaseUrl = cmsApiBaseUrl, UserAgent = "One.Tests" });
            // The lambdas capture a local copy of the database instead of reading the property.
            Database database = Database;
            this.oneCmsApiService = new Lazy<OneCmsApiService>(() => new OneCmsApiService(restClient, database));
            // All three services share one Lazy API service, so they all use the same
            // OneCmsApiService instance.
            this.categoryService = new Lazy<CategoryService>(() => new CategoryService(database, this.oneCmsApiService));
            this.accountService = new Lazy<AccountService>(() => new AccountService(database, this.oneCmsApiService));
            this.tweetService = new Lazy<TweetService>(() => new TweetService(database, this.categoryService, this.oneCmsApiService));
        }

        public AccountService Accounts => this.accountService.Value;

        public OneCmsApiService Api => this.oneCmsApiService.Value;

        public CategoryService Categories => this.categoryService.Value;

        public Database Database { get; }

        public string DatabasePath { get; }

        public string Folder { get; }

        public TweetService Tweets => this.tweetService.Value;

        /// <summary>Opens the store as the app does (DateTime as text, not ticks).</summary>
        public static Database OpenDatabase(string path)
        {
            return Database.NewInstance(new SQLitePlatformAndroid(), new SQLiteConnectionString(path, false));
        }

        public void Dispose()
        {
            try
            {
                // The folder is deleted with all its files. An IOException, such as one from a
                // file still in use, is ignored so Dispose never fails a test.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
