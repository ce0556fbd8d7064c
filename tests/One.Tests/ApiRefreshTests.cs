// Tests of OneCmsApiService's refreshes against the CMS stand-in: what lands in the store and what leaves it.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json.Nodes;
using One.App.Common.Data.Models;
using Xunit;

namespace One.Tests
{
    public sealed class ApiRefreshTests : IClassFixture<ApiServerFixture>, IDisposable
    {
        /// <summary>
        /// Dispose calls server.Restore, so data changed through server.Edit in one test is put
        /// back before the next test runs.
        /// </summary>
        private readonly ApiServerFixture server;
        private readonly SharedServices device;

        public ApiRefreshTests(ApiServerFixture server)
        {
            this.server = server;
            this.device = new SharedServices(server.ApiUrl);
        }

        [Fact]
        public async Task RefreshAfterLoginFillsTheStore()
        {
            // The favorite 1005 is set on the server before any refresh, so the refresh has to
            // bring it into the local store.
            var login = await device.Accounts.RegisterWithEmailAsync(Guid.NewGuid().ToString("N") + "@example.com", "geheim1", "Nieuw", "Lid");
            device.Api.SetAuthorization(login.UserId, login.DeviceToken);
            await device.Api.AddFavoriteAsync("1005");

            await device.Api.RefreshAfterLoginAsync();

            var data = server.Data;
            var tweets = await device.Database.Table<Tweet>().ToListAsync();
            var serverTweets = data["Tweets"].AsArray();
            // Both id lists are sorted before comparing, so only the set of tweets matters, not
            // the order in the store.
            Assert.Equal(serverTweets.Select(t => (string)t["TweetId"]).OrderBy(id => id), tweets.Select(t => t.TweetId).OrderBy(id => id));
            // The cast to bool? makes a missing IsFeatured count as not featured.
            Assert.Equal(serverTweets.Where(t => (bool?)t["IsFeatured"] == true).Select(t => (string)t["TweetId"]).OrderBy(id => id),
                tweets.Where(t => t.IsFeatured).Select(t => t.TweetId).OrderBy(id => id));
            Assert.Equal(new[] { "1005" }, tweets.Where(t => t.IsFavorite).Select(t => t.TweetId));
            // There is one Hashtag row per tag on the server. A tweet without a HashTags array
            // adds 0, e.g. tweets with 2, 0 and 3 tags give 5 rows.
            Assert.Equal(serverTweets.Sum(t => t["HashTags"]?.AsArray().Count ?? 0), (await device.Database.Table<Hashtag>().ToListAsync()).Count);
            Assert.Equal(data["Contributors"].AsArray().Count, (await device.Tweets.GetContributorsAsync()).Count);
            Assert.Equal(data["Categories"].AsArray().Count, (await device.Categories.GetAllCategoriesAsync()).Count);
            // The new account's user categories come back in exactly this order.
            Assert.Equal(new[] { "Zorg", "Financiën", "Technologie" }, (await device.Categories.GetUserCategoriesAsync()).Select(c => c.Name));
        }

        [Fact]
        public async Task TweetsOfUnknownCategoriesAreNotStored()
        {
            // No categories have been fetched yet, so nothing is stored. Tweets are kept only when
            // the store knows their categories.
            await device.Api.RefreshTweetsAsync();
            Assert.Empty(await device.Database.Table<Tweet>().ToListAsync());

            await device.Api.RefreshCategoriesAsync();
            // Only the server tweets whose CategoryIds contain 4 or 5 are stored.
            await device.Api.RefreshTweetsAsync(new[] { 4, 5 });

            var expected = server.Data["Tweets"].AsArray().Where(t => t["CategoryIds"].AsArray().Any(c => (int)c == 4 || (int)c == 5))
                .Select(t => (string)t["TweetId"]).OrderBy(id => id);
            Assert.Equal(expected, (await device.Database.Table<Tweet>().ToListAsync()).Select(t => t.TweetId).OrderBy(id => id));
        }

        [Fact]
        public async Task CategoryGoneFromTheServerTakesItsTweetsAlong()
        {
            await device.Api.RefreshAfterLoginAsync();
            var count = (await device.Database.Table<Tweet>().ToListAsync()).Count;
            var inSport = (await device.Tweets.GetTweetsByCategoryIdAsync(5)).Count;
            // This guard keeps the later count check from passing trivially when category 5 has no
            // tweets.
            Assert.NotEqual(0, inSport);

            server.Edit(d => d["Categories"].AsArray().Remove(d["Categories"].AsArray().Single(c => (int)c["CategoryId"] == 5)));
            // Only the categories are refreshed, not the tweets. Dropping the category must remove
            // it from the store and take its tweets along.
            await device.Api.RefreshCategoriesAsync();

            Assert.Null(await device.Categories.GetCategoryById(5));
            // The store shrinks by exactly the number of tweets listed under category 5, and no
            // other tweet leaves.
            Assert.Equal(count - inSport, (await device.Database.Table<Tweet>().ToListAsync()).Count);
            Assert.Empty(await device.Tweets.GetTweetsByCategoryIdAsync(5));
        }

        [Fact]
        public async Task HashtagsAreRebuiltFromTheServer()
        {
            await device.Api.RefreshAfterLoginAsync();
            // Tweet 1001's tags are replaced on the server by two new ones.
            server.Edit(d => d["Tweets"].AsArray().Single(t => (string)t["TweetId"] == "1001")["HashTags"] = new JsonArray("zorg", "nieuw"));

            await device.Api.RefreshTweetsAsync();

            var tweet = (await device.Tweets.GetTweetsByCategoryIdAsync(1)).Single(t => t.TweetId == "1001");
            // Only the two new tags remain, so a tweet refresh replaces the stored hashtags
            // instead of adding to them.
            Assert.Equal(new[] { "nieuw", "zorg" }, tweet.Hashtags.Select(h => h.Text).OrderBy(h => h));
        }

        [Fact]
        public async Task TweetDeletedOnTheServerLeavesTheStore()
        {
            await device.Api.RefreshAfterLoginAsync();
            Assert.NotNull(await device.Tweets.GetTweetByIdAsync("1002"));

            server.Edit(d => d["Tweets"].AsArray().Remove(d["Tweets"].AsArray().Single(t => (string)t["TweetId"] == "1002")));
            // A second full refresh deletes 1002 from the store while 1003 stays, so refreshing
            // also removes what the server no longer lists.
            await device.Api.RefreshAfterLoginAsync();

            Assert.Null(await device.Tweets.GetTweetByIdAsync("1002"));
            Assert.NotNull(await device.Tweets.GetTweetByIdAsync("1003"));
        }

        [Fact]
        public async Task RefreshStartedDuringAnotherReturnsAtOnce()
        {
            var started = 0;
            // The handler uses Interlocked because the event may be raised on another thread than
            // the test's.
            device.Api.RefreshTweetsStarted += (s, e) => Interlocked.Increment(ref started);

            var first = device.Api.RefreshAfterLoginAsync();
            // The second refresh is started before the first is awaited.
            var second = device.Api.RefreshTweetsAsync();

            // The second call has already completed while the first still runs, so it returned at
            // once without waiting.
            Assert.True(second.IsCompleted);
            Assert.False(first.IsCompleted);
            await first;
            // Only one tweet refresh raised RefreshTweetsStarted, so the skipped call started
            // none.
            Assert.Equal(1, started);
            Assert.NotEmpty(await device.Database.Table<Tweet>().ToListAsync());
        }

        public void Dispose()
        {
            device.Dispose();
            server.Restore();
        }
    }
}
