// Jobs 15 and 16 of the Android app on the device stand-in: manage categories, contributors.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace One.Tests
{
    [Collection("App")]
    public sealed class AppCategoriesTests : IDisposable
    {
        private readonly ApiServerFixture server;
        private readonly AppPhone phone;

        public AppCategoriesTests(ApiServerFixture server)
        {
            this.server = server;
            this.phone = new AppPhone(server);
        }

        public void Dispose()
        {
            phone.Dispose();
            // Restore is needed because the test changes the seeded user's subscriptions on the
            // server.
            server.Restore();
        }

        [Fact]
        public void ManagedCategoriesReachTheServerInOrderAndTheDrawerAndPagerFollow()
        {
            phone.Start();
            phone.SignIn("tester@example.com", "geheim123");

            // One add, a drag of Sport to position 0 of the user list, and one removal are made,
            // then the refresh menu item is chosen.
            var screen = phone.Run("home", "tap mainmenu_categories_manage", "tap manage_category_cell_add 1", "drag Sport activity_manage_categories_user_categories 0", "tap manage_category_cell_remove 1", "menu action_refresh");

            // The labels come out in screen order. The server's subscriptions 5, 2, 3 follow the
            // same order as the first three labels, so the drag was sent along with the add and
            // the removal.
            Assert.Equal(new[] { "Sport", "Financiën", "Technologie", "Politiek", "Zorg" }, Regex.Matches(screen, "manage_category_cell_label TextView \"(.*)\"").Select(m => m.Groups[1].Value));
            Assert.Equal(new[] { 5, 2, 3 }, server.Data["Users"][0]["Subscriptions"].AsArray().Select(s => (int)s["CategoryId"]));
            var drawer = phone.Run("back", "home");
            // The drawer lists only the subscribed categories, in the managed order.
            Assert.Equal(new[] { "Sport", "Financiën", "Technologie" }, Regex.Matches(drawer, "mainmenu_category_title TextView \"(.*)\"").Select(m => m.Groups[1].Value));
            // Page 1 of the overview is filtered to Sport, the category moved to the front.
            Assert.Contains("fragment_tweets_filterbar_label TextView \"Sport\"", phone.Run("tap mainmenu_item_overview", "page 1"));
        }

        [Fact]
        public void ContributorProfileHandsContactsToOtherAppsAndItsTweetsOpenTheDetail()
        {
            phone.Start();
            // Guest enters without an account, which is enough to read contributors.
            phone.Guest();

            var screen = phone.Run("home", "tap mainmenu_item_contributors");

            Assert.Contains("activity_contributors_gridview GridView (5 rows)", screen);
            Assert.Contains("name_label TextView \"Bram Jansen\"", phone.Run("item activity_contributors_gridview 1"));
            // Each contact button hands an intent to another app. The phone number and the address
            // appear URL-encoded, with %2B for + and %40 for @.
            Assert.Contains("to another app: chooser \"Bel Bram Jansen\" for android.intent.action.DIAL tel:%2B31205550102", phone.Run("tap activity_contributor_detail_phone_button"));
            Assert.Contains("for android.intent.action.SENDTO mailto:bram.jansen%40example.com", phone.Run("tap activity_contributor_detail_email_button"));
            Assert.Contains("for android.intent.action.VIEW https://twitter.com/bramjansen_ex", phone.Run("tap activity_contributor_detail_twitter_button"));
            Assert.Contains("for android.intent.action.VIEW https://www.linkedin.com/in/bramjansen-example", phone.Run("tap activity_contributor_detail_linkedin_button"));
            // Opening item 2 of the profile's tweets puts the detail pager on page 2 of 7. Paging
            // to 1 then shows the item before it.
            screen = phone.Run("item activity_contributor_detail_tweets 2", "back");
            Assert.Contains("activity_tweet_detail_pager ViewPager page 2/7", screen);
            Assert.Contains("\"Het jaarverslag met alle cijfers, ook als PDF.", screen);
            Assert.Contains("\"Hypotheekrente omlaag,", phone.Run("page 1"));
        }
    }
}
