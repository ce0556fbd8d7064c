// Jobs 1, 9, 10 and 17 of the Android app on the device stand-in: start, main screen, featured and favorites, help and about.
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
    /// This class shares the "App" collection and its fixture, but it never calls Restore.
    /// </summary>
    [Collection("App")]
    public sealed class AppMainScreenTests : IDisposable
    {
        private readonly ApiServerFixture server;
        private readonly AppPhone phone;

        public AppMainScreenTests(ApiServerFixture server)
        {
            this.server = server;
            this.phone = new AppPhone(server);
        }

        public void Dispose()
        {
            phone.Dispose();
        }

        [Fact]
        public async Task StartFillsTheStoreFromTheServer()
        {
            // The expected values are taken from the server data that the app loads when it
            // starts.
            var data = server.Data;

            phone.Start();

            var services = ServiceLocator.Instance;
            // The cast to bool? gives null when IsDefault is missing, so only categories marked
            // true count. Their order must match the store's order.
            var defaults = data["Categories"].AsArray().Where(c => (bool?)c["IsDefault"] == true).Select(c => (string)c["Name"]);
            Assert.Equal(defaults, (await services.CategoryService.Value.GetUserCategoriesAsync()).Select(c => c.Name));
            Assert.Equal(data["Contributors"].AsArray().Count, (await services.TweetService.Value.GetContributorsAsync()).Count);
            // The featured count compares the server's flagged tweets with the store's featured
            // list.
            Assert.Equal(data["Tweets"].AsArray().Count(t => (bool?)t["IsFeatured"] == true), (await services.TweetService.Value.GetFeaturedTweetsAsync()).Count);
        }

        [Fact]
        public void MainScreenShowsTheDrawerTheAllPageNewestFirstAndAPagePerCategory()
        {
            phone.Start();

            var screen = phone.Guest();

            // The age is matched as any number of minutes because it depends on when the data was
            // built. Dots and brackets are escaped for the regex.
            Assert.Matches(@"\[0\] ZORG \| ARTIKEL \| Zorgkosten stijgen tot 2030 harder dan verwacht \| 127\.0\.0\.1 \| De zorgkosten blijven stijgen\. «zorg» «economie» \| Anna de Vries \| \d+ minuten geleden", screen);
            Assert.Contains("[1] FINANCIËN | UITLEG | Wat het nieuwe pensioenstelsel", screen);
            Assert.Contains("[2] TECHNOLOGIE | ARTIKEL | AI helpt artsen", screen);
            var drawer = phone.Run("home");
            // The drawer's category titles must appear in exactly this order.
            Assert.Equal(new[] { "Zorg", "Financiën", "Technologie" }, Regex.Matches(drawer, "mainmenu_category_title TextView \"(.*)\"").Select(m => m.Groups[1].Value));
            screen = phone.Run("tap Technologie");
            Assert.Contains("fragment_tweets_filterbar_label TextView \"Technologie\"", screen);
            // On a category page, the first field of every row must be that category's label.
            Assert.All(Regex.Matches(screen, @"\[\d+\] (\S+)"), m => Assert.Equal("TECHNOLOGIE", m.Groups[1].Value));
            // Page 1 is expected to hold Zorg, the first category in the drawer.
            Assert.Contains("fragment_tweets_filterbar_label TextView \"Zorg\"", phone.Run("page 1"));
        }

        [Fact]
        public void FeaturedAndTheStoredUsersFavoritesOpenFromTheDrawer()
        {
            // The favorites are stored on the server before sign-in, so sign-in must bring them
            // into the store.
            server.Edit(d => d["Users"][0]["FavoriteTweetIds"] = new JsonArray("1002", "1003"));
            var featured = server.Data["Tweets"].AsArray().Count(t => (bool?)t["IsFeatured"] == true);
            phone.Start();
            phone.SignIn("tester@example.com", "geheim123");
            // The second Start checks that the favorites survive a restart of the app.
            phone.Start();

            var screen = phone.Run("home", "tap mainmenu_item_favorites");

            Assert.Contains("fragment_tweets_filterbar_label TextView \"Favorieten\"", screen);
            Assert.Contains("fragment_tweets_gridview GridView (2 rows)", screen);
            screen = phone.Run("home", "tap mainmenu_item_featured");
            Assert.Contains("fragment_tweets_filterbar_label TextView \"Uitgelicht\"", screen);
            // The expected row count is the number of featured tweets in the server data, counted
            // above.
            Assert.Contains("fragment_tweets_gridview GridView (" + featured + " rows)", screen);
        }

        [Fact]
        public void HelpShowsTheOverviewOnTheFirstMainScreenTheDetailsOnTheFirstDetailAndAllFromTheDrawer()
        {
            phone.Start();

            // The help overview appears on the first main screen, here on its page 2.
            Assert.Contains("src=help_overview3", phone.Run("tap acceptTerms", "tap loginWithoutAccountButton", "page 2"));
            Assert.Contains("src=help_detail1", phone.Run("back", "item fragment_tweets_gridview 0"));
            // The second time a detail opens, it goes straight to TweetDetailActivity with no
            // help.
            Assert.StartsWith("== TweetDetailActivity", phone.Run("back", "back", "item fragment_tweets_gridview 0"));
            // The help opened from the drawer holds the detail pages as well, here on page 4.
            Assert.Contains("src=help_detail2", phone.Run("back", "home", "tap mainmenu_item_help", "page 4"));
            var about = phone.Run("tap helpClose", "home", "tap mainmenu_item_about");
            Assert.StartsWith("== AboutActivity", about);
            Assert.Contains("aboutAppVersion TextView \"1.0\"", about);
            // Closing About returns to the main screen.
            Assert.StartsWith("== MainActivity", phone.Run("tap aboutClose"));
        }
    }
}
