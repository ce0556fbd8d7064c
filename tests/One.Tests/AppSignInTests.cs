// Jobs 2-6 and 18 of the Android app on the device stand-in: first run, guest, register, login, password reset, sign out.
using System;
using System.Linq;
using System.Threading.Tasks;
using One.App.Android.Utils;
using Xunit;

namespace One.Tests
{
    /// <summary>
    /// This class shares the "App" collection and its server fixture.
    /// </summary>
    [Collection("App")]
    public sealed class AppSignInTests : IDisposable
    {
        private readonly ApiServerFixture server;
        private readonly AppPhone phone;

        public AppSignInTests(ApiServerFixture server)
        {
            this.server = server;
            this.phone = new AppPhone(server);
        }

        public void Dispose()
        {
            phone.Dispose();
        }

        [Fact]
        public void FirstRunShowsTheTermsWithTheirLinksUntilAccepted()
        {
            // Start returns the text of the first screen shown.
            var screen = phone.Start();

            Assert.StartsWith("== FirstRunActivity", screen);
            // Both links are the server's Url followed by "terms" or "privacy", in parentheses.
            Assert.Contains("(" + server.Server.Url + "terms)", screen);
            Assert.Contains("(" + server.Server.Url + "privacy)", screen);
            Assert.StartsWith("== LoginActivity", phone.Run("tap acceptTerms"));
            // Restarting after the terms were accepted skips the first-run screen.
            Assert.StartsWith("== LoginActivity", phone.Start());
        }

        [Fact]
        public void GuestGoesOnWithoutAnAccountAndStaysSignedIn()
        {
            phone.Start();

            var screen = phone.Guest();

            Assert.StartsWith("== MainActivity", screen);
            Assert.Contains("fragment_tweets_gridview GridView (", screen);
            // A restart keeps the guest signed in.
            Assert.StartsWith("== MainActivity", phone.Start());
        }

        [Fact]
        public void RegisterShowsEachValidationMessageInOrderThenSignsIn()
        {
            // A new address for each run keeps registration from failing on an address the server
            // already has.
            var email = "nieuw-" + Guid.NewGuid().ToString("N") + "@example.com";
            // Each step fixes the error of the step before it and expects the next check to fail.
            // For example, a valid first address with an empty second one gives the "not equal"
            // message. The order must follow the order in which the form checks its fields.
            var steps = new[]
            {
                ("type email x@y", "Vul een geldig e-mailadres in."),
                ("type email " + email, "De e-mailadressen zijn niet gelijk."),
                ("type email2 " + email, "Het wachtwoord moet minstens 6 tekens hebben."),
                ("type password geheim1", "De wachtwoorden zijn niet gelijk."),
                ("type password2 geheim1", "Uw voornaam moet minstens 2 tekens hebben."),
                ("type name Nina", "Vul uw achternaam in."),
            };
            phone.Start();
            phone.Run("tap acceptTerms", "tap registerAccountButton");

            foreach (var (command, message) in steps)
            {
                Assert.Contains("-- dialog \"Error\": " + message, phone.Run(command, "tap registerButton"));
                // The error dialog has to be dismissed before the next field can be typed.
                phone.Run("dialog OK");
            }

            // The "back" after registering closes the help on the first main screen.
            Assert.StartsWith("== MainActivity", phone.Run("type familyName Nieuw", "tap registerButton", "back"));
            // The server logged a line ending in the new address, so the registration reached it.
            Assert.Contains(server.Lines, line => line.EndsWith(": " + email));
        }

        [Fact]
        public void EmailLoginAlertsOnAWrongPasswordAndSignsInWithTheRightOne()
        {
            phone.Start();

            var screen = phone.Run("tap acceptTerms", "tap loginWithBrasafenButton", "type email tester@example.com", "type password fout", "tap loginButton");

            // The expected message is the app's own InterfaceText.Texts.ErrorLogin string.
            Assert.Contains("-- dialog \"Error\": " + InterfaceText.Texts.ErrorLogin, screen);
            Assert.StartsWith("== MainActivity", phone.Run("dialog OK", "type password geheim123", "tap loginButton", "back"));
            // A restart after a login by e-mail stays signed in.
            Assert.StartsWith("== MainActivity", phone.Start());
        }

        [Fact]
        public void ForgotPasswordSendsTheAddressAndTheResetChecksTheCodeThenSignsIn()
        {
            phone.Start();
            phone.Run("tap acceptTerms", "tap loginWithBrasafenButton", "tap forgotPasswordButton", "type email tester@example.com");

            var screen = phone.Run("tap sendButton");

            Assert.StartsWith("== ResetPasswordActivity", screen);
            // The reset screen arrives with the e-mail field already filled in.
            Assert.Contains("email EditText \"tester@example.com\"", screen);
            Assert.Contains("-- dialog \"Error\": Vul de code uit de e-mail in.", phone.Run("type password geheim123", "type password2 geheim123", "tap sendButton"));
            // The code "1" must be refused as invalid.
            Assert.Contains("-- dialog \"Error\": De code is ongeldig.", phone.Run("dialog OK", "type code 1", "tap sendButton"));
            // LastResetCode is the code the server issued most recently, so the reset succeeds and
            // signs the user in.
            Assert.StartsWith("== MainActivity", phone.Run("dialog OK", "type code " + server.Server.LastResetCode, "tap sendButton", "back"));
        }

        [Fact]
        public async Task SignOutForgetsTheUserAndDropsTheAuthorization()
        {
            phone.Start();
            phone.SignIn("tester@example.com", "geheim123");

            Assert.StartsWith("== LoginActivity", phone.Run("home", "tap mainmenu_item_signout"));
            // This call is made after sign-out. No server log line may carry this id, which shows
            // the call no longer carries the user's authorization to the server.
            await ServiceLocator.Instance.OneCmsApiService.Value.UpdateGoogleDeviceRegistrationId("after-sign-out");
            Assert.DoesNotContain(server.Lines, line => line.Contains("after-sign-out"));
            // A restart after sign-out still opens on the login screen.
            Assert.StartsWith("== LoginActivity", phone.Start());
        }
    }
}
