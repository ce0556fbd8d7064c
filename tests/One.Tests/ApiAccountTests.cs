// Tests of the account calls of OneCmsApiService and AccountService against the CMS stand-in: answers and refusals.
using System;
using System.Threading.Tasks;
using Xunit;

namespace One.Tests
{
    public sealed class ApiAccountTests : IClassFixture<ApiServerFixture>, IDisposable
    {
        private readonly ApiServerFixture server;
        private readonly SharedServices device;

        /// <summary>
        /// The fixture is shared by every test in the class, but each test gets its own
        /// SharedServices on the fixture's ApiUrl, which Dispose releases afterwards.
        /// </summary>
        public ApiAccountTests(ApiServerFixture server)
        {
            this.server = server;
            this.device = new SharedServices(server.ApiUrl);
        }

        [Fact]
        public async Task LoginAnswersTheAccountAndRefusalsGiveNull()
        {
            // The seeded address and password sign in as user 1 with a non-blank device token. A
            // wrong password or an unknown address yields null rather than an exception.
            var login = await device.Accounts.LoginWithEmailAsync("tester@example.com", "geheim123");
            Assert.Equal(1, login.UserId);
            Assert.False(string.IsNullOrWhiteSpace(login.DeviceToken));
            Assert.Null(await device.Accounts.LoginWithEmailAsync("tester@example.com", "geheim124"));
            Assert.Null(await device.Accounts.LoginWithEmailAsync("niemand@example.com", "geheim123"));

            // Facebook sign-in maps a known token to user 2 and an unknown token to null.
            Assert.Equal(2, (await device.Accounts.LoginWithFacebookAsync("fb-test-token")).UserId);
            Assert.Null(await device.Accounts.LoginWithFacebookAsync("fb-unknown-token"));
        }

        [Fact]
        public async Task RegisterSignsInAndRefusesATakenAddress()
        {
            // A fresh address from NewEmail keeps this registration from colliding with accounts
            // made earlier against the same shared server.
            var email = NewEmail();
            var registered = await device.Accounts.RegisterWithEmailAsync(email, "geheim1", "Nieuw", "Lid");

            Assert.NotNull(registered);
            // The same address in upper case is refused, so the taken-address check ignores case.
            // The login that follows proves the first registration kept its password and user id.
            Assert.Null(await device.Accounts.RegisterWithEmailAsync(email.ToUpperInvariant(), "anders1", "Ander", "Lid"));
            Assert.Equal(registered.UserId, (await device.Accounts.LoginWithEmailAsync(email, "geheim1")).UserId);
        }

        [Fact]
        public async Task ForgotAndResetPasswordCheckTheMailedCode()
        {
            var email = NewEmail();
            await device.Accounts.RegisterWithEmailAsync(email, "oud123", "Nieuw", "Lid");

            Assert.Null(await device.Api.ForgotPassword("niemand@example.com"));
            Assert.NotNull(await device.Api.ForgotPassword(email));
            // LastResetCode is read right after the request. The fixture's Lines log must hold one
            // line with both the address and that code, which is the mailed message.
            var code = server.Server.LastResetCode;
            Assert.Contains(server.Lines, line => line.Contains(email) && line.Contains(code));
            // A wrong code is refused first. The right code is still accepted after that failed
            // attempt.
            Assert.Null(await device.Api.ResetPassword(email, "000000", "nieuw123"));
            var reset = await device.Api.ResetPassword(email, code, "nieuw123");

            Assert.NotNull(reset);
            // After the reset, the old password is refused and the new one signs in as the user
            // the reset answered with.
            Assert.Null(await device.Accounts.LoginWithEmailAsync(email, "oud123"));
            Assert.Equal(reset.UserId, (await device.Accounts.LoginWithEmailAsync(email, "nieuw123")).UserId);
        }

        public void Dispose()
        {
            device.Dispose();
        }

        private static string NewEmail()
        {
            // The "N" format gives 32 hex digits with no hyphens, so every call yields a distinct
            // address.
            return Guid.NewGuid().ToString("N") + "@example.com";
        }
    }
}
