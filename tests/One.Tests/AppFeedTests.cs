// Jobs 11-13 of the Android app on the device stand-in: refresh, hashtag filter, favorites.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using One.App.Android.Utils;
using Xunit;

namespace One.Tests
{
    /// <summary>
    /// The "App" collection makes xUnit run this class one test at a time with the other app test
    /// classes and hand all of them the same ApiServerFixture, so two tests never change its data
    /// at once.
    /// </summary>
    [Collection("App")]
    public sealed class AppFeedTests : IDisposable
    {
        private readonly ApiServerFixture server;
        private readonly AppPhone phone;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own AppPhone while the
        /// server fixture is shared.
        /// </summary>
        public AppFeedTests(ApiServerFixture server)
        {
            this.server = server;
            this.phone = new AppPhone(server);
            // Restore is called here and again in Dispose, so each test starts and ends with the
            // fixture restored, even when it changes the server's data through Edit.
            server.Restore();
        }

        public void Dispose()
        {
            phone.Dispose();
            server.Restore();
        }

        [Fact]
        public void RefreshByPullAndByMenuDropsTweetsDeletedOnTheServerAndShowsNewOnes()
        {
            phone.Start();
            // After the guest login, the first "back" closes the help that the first main screen
            // shows. Opening row 0 and backing out twice also clears the help of the first detail
            // screen, as the help test shows, so later commands reach the list itself.
            phone.Run("tap acceptTerms", "tap loginWithoutAccountButton", "back", "item fragment_tweets_gridview 0", "back", "back");
            // The server now has one tweet fewer and one new one, so the refresh must both drop a
            // row and add one.
            server.Edit(d => Replace(d, "1001", "1031", "Nieuwe wachtlijstcijfers. #zorg"));

            var screen = phone.Run("refresh");

            // The age reads one minute because Replace defaults minutesAgo to 1. The hashtag is
            // written into the status between guillemets.
            Assert.Contains("[0] ZORG | Nieuwe wachtlijstcijfers. «zorg» | Anna de Vries | 1 minuut geleden", screen);
            Assert.DoesNotContain("De zorgkosten blijven stijgen.", screen);
            // The refreshing marker must be gone once the refresh has finished.
            Assert.DoesNotContain("(refreshing)", screen);
            phone.Run("home", "tap mainmenu_item_featured");
            // minutesAgo 0 makes the new tweet the newest one, so it must appear at row 0 of the
            // featured list.
            server.Edit(d => Replace(d, "1008", "1032", "Premies omhoog. #zorg", 0));
            screen = phone.Run("menu action_refresh");
            Assert.Contains("[0] ZORG | Premies omhoog. «zorg»", screen);
            Assert.DoesNotContain("Het jaarverslag met alle cijfers", screen);
            // A pull refresh on the featured list must also end without the marker.
            Assert.DoesNotContain("(refreshing)", phone.Run("refresh"));
        }

        [Fact]
        public void HashtagFilterListsTheFiveMostUsedTagsNarrowsTheListAndShowAllClearsIt()
        {
            server.Edit(d =>
            {
                // Tags are set on two tweets to change the tag counts the filter popup ranks. Only
                // the first tag's place is checked exactly.
                Tweet(d, "1010")["HashTags"] = new JsonArray("innovatie", "economie");
                Tweet(d, "1020")["HashTags"] = new JsonArray("ai", "quantum");
            });
            phone.Start();
            phone.Guest();

            var screen = phone.Run("page 3", "tap fragment_tweets_filterbar_icon");

            // The popup's entries are read from the "-- popup:" line of the screen text, split on
            // " | ".
            var items = Regex.Match(screen, "-- popup: (.*)").Groups[1].Value.Split(" | ");
            Assert.Equal(new[] { "All Categories...", "innovatie" }, items.Take(2));
            // The other four tags are compared after sorting, so their order among themselves is
            // not checked.
            Assert.Equal(new[] { "ai", "economie", "privacy", "zorg" }, items.Skip(2).OrderBy(i => i));
            Assert.Contains("fragment_tweets_gridview GridView (2 rows)", phone.Run("popup privacy"));
            // Choosing the reset entry brings the list back from 2 rows to all 7.
            Assert.Contains("fragment_tweets_gridview GridView (7 rows)", phone.Run("tap fragment_tweets_filterbar_icon", "popup All Categories..."));
        }

        [Fact]
        public async Task FavoriteFromTheListAndTheDetailMenuAndUnfavoriteReachStoreAndServer()
        {
            phone.Start();
            phone.SignIn("tester@example.com", "geheim123");

            // Row 1 is starred from the list and row 2 from its detail menu. The "back" after
            // opening the detail closes its help first.
            phone.Run("tap tweet_cell_favorite 1", "item fragment_tweets_gridview 2", "back", "menu action_favorite");

            Assert.Equal(new[] { "1002", "1003" }, ServerFavorites());
            // Both favorites must also be in the app's local store, read through the same service
            // the app uses.
            Assert.Equal(new[] { "1002", "1003" }, (await ServiceLocator.Instance.TweetService.Value.GetFavoriteTweetsAsync()).Select(t => t.TweetId).OrderBy(i => i));
            // Tapping the star again on row 1 and choosing unfavorite on row 2's detail must clear
            // both the server and the store.
            phone.Run("back", "tap tweet_cell_favorite 1", "item fragment_tweets_gridview 2", "menu action_unfavorite");
            Assert.Empty(ServerFavorites());
            Assert.Empty(await ServiceLocator.Instance.TweetService.Value.GetFavoriteTweetsAsync());
            // Row 1 is starred again, then unstarred from inside the favorites list. After that,
            // the "All Categories..." reset must still show zero rows.
            phone.Run("back", "tap tweet_cell_favorite 1", "home", "tap mainmenu_item_favorites", "tap tweet_cell_favorite 0", "tap fragment_tweets_filterbar_icon");
            Assert.Contains("fragment_tweets_gridview GridView (0 rows)", phone.Run("popup All Categories..."));
        }

        /// <summary>
        /// First throws InvalidOperationException when no tweet has that id, so a wrong id fails
        /// the test inside Edit.
        /// </summary>
        private static JsonNode Tweet(JsonNode data, string id) => data["Tweets"].AsArray().First(t => (string)t["TweetId"] == id);

        // Deletes one tweet and adds a featured Zorg tweet of a minute ago, as a tester edits the data file.
        private static void Replace(JsonNode data, string removed, string added, string status, int minutesAgo = 1)
        {
            // The node is removed by reference: the one Tweet found in the same array.
            data["Tweets"].AsArray().Remove(Tweet(data, removed));
            data["Tweets"].AsArray().Add(new JsonObject { ["TweetId"] = added, ["AuthorId"] = 1, ["CategoryIds"] = new JsonArray(1), ["MinutesAgo"] = minutesAgo, ["IsFeatured"] = true, ["Status"] = status, ["HashTags"] = new JsonArray("zorg") });
        }

        /// <summary>
        /// Users[0] is read as the account whose favorites the tests change. The ids are sorted so
        /// the check ignores the order the server stores them in.
        /// </summary>
        private string[] ServerFavorites() => server.Data["Users"][0]["FavoriteTweetIds"].AsArray().Select(i => (string)i).OrderBy(i => i).ToArray();
    }
}
