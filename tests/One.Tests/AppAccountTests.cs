// Jobs 7, 8, 19 and 20 of the Android app on the device stand-in: Facebook, Twitter and LinkedIn sign-in, push, tracking.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using One.App.Android.Utils;
using One.App.Common;
using Xunit;

namespace One.Tests
{
    [Collection("App")]
    public sealed class AppAccountTests : IDisposable
    {
        private readonly ApiServerFixture server;
        private readonly AppPhone phone;

        public AppAccountTests(ApiServerFixture server)
        {
            this.server = server;
            this.phone = new AppPhone(server);
        }

        public void Dispose()
        {
            phone.Dispose();
            // FACEBOOK_ACCESS_TOKEN is a process-wide environment variable. It is cleared here so
            // a token set by one test does not reach the next.
            Environment.SetEnvironmentVariable("FACEBOOK_ACCESS_TOKEN", null);
        }

        [Fact]
        public async Task FacebookSignsInTheAccountOfItsToken()
        {
            // The token is set before phone.Start. The sign-in check below then expects the
            // account that holds this token.
            Environment.SetEnvironmentVariable("FACEBOOK_ACCESS_TOKEN", "fb-test-token");
            phone.Start();

            // Run returns the screen after its commands, and a successful sign-in lands on
            // MainActivity.
            Assert.StartsWith("== MainActivity", phone.Run("tap acceptTerms", "tap loginWithFacebookButton", "back"));
            Assert.Equal(UserWith("FacebookAccessToken", "fb-test-token"), await SignedInUser());
        }

        [Fact]
        public void FacebookTokenTheServerRefusesShowsTheErrorAlert()
        {
            Environment.SetEnvironmentVariable("FACEBOOK_ACCESS_TOKEN", "fb-unknown-token");
            phone.Start();

            // When the server refuses the token, the app stays on LoginActivity and shows the
            // error dialog.
            var screen = phone.Run("tap acceptTerms", "tap loginWithFacebookButton");

            Assert.StartsWith("== LoginActivity", screen);
            Assert.Contains("-- dialog \"Fout\": Inloggen met Facebook is mislukt.", screen);
        }

        [Theory]
        [InlineData("loginWithTwitterButton", "TwitterName", "one_tester")]
        [InlineData("loginWithLinkedInButton", "LinkedInName", "One Tester")]
        public async Task WebSignInAuthorizeSignsInAndCancelReturnsToTheSignInScreen(string button, string field, string name)
        {
            phone.Start();

            // Cancel on the web page goes back to the sign-in screen. The next Run taps the same
            // button again in that session and authorizes.
            Assert.StartsWith("== LoginActivity", phone.Run("tap acceptTerms", "tap " + button, "link Cancel"));
            Assert.StartsWith("== MainActivity", phone.Run("tap " + button, "link Authorize", "back"));
            Assert.Equal(UserWith(field, name), await SignedInUser());
        }

        [Fact]
        public void PushRegistersOncePerVersionAndItsNotificationOpensTheTweetOrTheMainScreen()
        {
            // Only log lines written after this count are checked at the end.
            var before = server.Lines.Count;
            phone.Start();
            phone.SignIn("tester@example.com", "geheim123");
            // The server lost the update of the registration id: the next start sends it again.
            server.Edit(d => d["Users"][0]["PushTokens"] = new JsonArray());
            phone.Start();

            // The restart sent the registration again, and the server holds it once, not twice.
            Assert.Single(server.Data["Users"][0]["PushTokens"].AsArray());
            // A push carrying a tweet id posts notification 1, and opening it shows that tweet's
            // detail. A later push reuses id 1 and opens its own tweet, while a push without a
            // tweet id opens the main screen.
            Assert.Contains("notification 1: BRASAFEN One: Nieuw artikel", phone.Run("push \"Nieuw artikel\" 1003"));
            Assert.Contains("tweet_detail_status TextView \"AI leest mee met de radioloog.", phone.Run("notification 1", "back"));
            Assert.Contains("tweet_detail_status TextView \"Zorg en wonen", phone.Run("back", "push \"Ander artikel\" 1004", "notification 1"));
            Assert.StartsWith("== MainActivity", phone.Run("push Hallo", "notification 1"));
            // Distinct lets the same line repeat, but across this test only one registration id
            // was ever logged for user 1.
            Assert.Single(server.Lines.Skip(before).Where(line => line.StartsWith("GoogleDeviceRegistrationId of user 1: APA91")).Distinct());
        }

        [Fact]
        public void NamedScreensAndTheAppsEventsReachTheTracker()
        {
            // Start and accepting the terms each track a named screen. Entering as a guest and
            // going back track none, while opening the menu and refreshing track events.
            Assert.Contains("tracked: screen=" + ScreenNames.FirstRunScreen, phone.Start());
            Assert.Contains("tracked: screen=" + ScreenNames.LoginScreen, phone.Run("tap acceptTerms"));
            Assert.DoesNotContain("tracked: screen=", phone.Run("tap loginWithoutAccountButton", "back"));
            Assert.Contains("tracked: event ui_action/button_press/menu_open", phone.Run("home"));
            Assert.Contains("tracked: screen=" + ScreenNames.ContributorsScreen, phone.Run("tap mainmenu_item_contributors"));
            Assert.Contains("tracked: event ui_action/button_press/refresh", phone.Run("back", "menu action_refresh"));
        }

        /// <summary>
        /// First throws if no user has the value in that field.
        /// </summary>
        private int UserWith(string field, string value) => (int)server.Data["Users"].AsArray().First(u => (string)u[field] == value)["UserId"];

        // The user the app's API service is signed in as: the one the server files a push id under.
        private async Task<int> SignedInUser()
        {
            // A fresh id makes the log line unambiguous. The user id is the fourth space-separated
            // word with its colon trimmed, e.g. "GoogleDeviceRegistrationId of user 1: x" gives
            // "1:" and then 1.
            var id = Guid.NewGuid().ToString("N");
            await ServiceLocator.Instance.OneCmsApiService.Value.UpdateGoogleDeviceRegistrationId(id);
            var line = server.Lines.Last(l => l.EndsWith(": " + id));
            return int.Parse(line.Split(' ')[3].TrimEnd(':'));
        }
    }
}
