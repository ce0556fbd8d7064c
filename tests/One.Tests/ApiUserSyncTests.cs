// Tests of what a signed-in user's changes send to the CMS stand-in, and of signing out (job 21).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using One.Cms.Api.Models;
using Xunit;

namespace One.Tests
{
    public sealed class ApiUserSyncTests : IClassFixture<ApiServerFixture>, IDisposable
    {
        /// <summary>
        /// Server state is always read through OtherDeviceAsync: a second device of the same user
        /// fetches it. So only what truly reached the server counts.
        /// </summary>
        private readonly ApiServerFixture server;
        private readonly SharedServices device;

        public ApiUserSyncTests(ApiServerFixture server)
        {
            this.server = server;
            this.device = new SharedServices(server.ApiUrl);
        }

        [Fact]
        public async Task FavoritesReachTheServerOnlyWithAuthorization()
        {
            // SignInAsync has already refreshed, so tweet 1003 is in the store before it is
            // marked.
            var login = await SignInAsync();
            await device.Tweets.MarkTweetAsFavoriteAsync(await device.Tweets.GetTweetByIdAsync("1003"));
            Assert.Equal(new[] { "1003" }, await ServerFavoritesAsync(login));

            // Once authorization is cleared, unmarking still changes the local store but sends
            // nothing, so the server keeps 1003.
            device.Api.ClearAuthorization();
            await device.Tweets.UnmarkTweetAsFavoriteAsync(await device.Tweets.GetTweetByIdAsync("1003"));
            Assert.False((await device.Tweets.GetTweetByIdAsync("1003")).IsFavorite);
            Assert.Equal(new[] { "1003" }, await ServerFavoritesAsync(login));

            // With authorization restored, the same unmark reaches the server and its list
            // empties.
            device.Api.SetAuthorization(login.UserId, login.DeviceToken);
            await device.Tweets.UnmarkTweetAsFavoriteAsync(await device.Tweets.GetTweetByIdAsync("1003"));
            Assert.Empty(await ServerFavoritesAsync(login));
        }

        [Fact]
        public async Task SubscriptionsReachTheServerInOrderOnlyWithAuthorization()
        {
            var login = await SignInAsync();
            // Category 5 is added, moved to position 0, and then category 2 is removed. The server
            // result of 5, 1, 3 shows that both the order and the removal were sent.
            await device.Categories.SetAsUserCategoryAsync(await device.Categories.GetCategoryById(5));
            await device.Categories.SetCategoryUserOrderAsync(await device.Categories.GetCategoryById(5), 0);
            await device.Categories.UnsetAsUserCategoryAsync(await device.Categories.GetCategoryById(2));
            Assert.Equal(new[] { 5, 1, 3 }, await ServerSubscriptionsAsync(login));

            device.Api.ClearAuthorization();
            // Without authorization, removing category 1 changes only the local list to 5, 3. The
            // server still holds 5, 1, 3.
            await device.Categories.UnsetAsUserCategoryAsync(await device.Categories.GetCategoryById(1));
            Assert.Equal(new[] { 5, 3 }, (await device.Categories.GetUserCategoriesAsync()).Select(c => c.CategoryId));
            Assert.Equal(new[] { 5, 1, 3 }, await ServerSubscriptionsAsync(login));
        }

        [Fact]
        public async Task LogoutClearsSubscriptionsAndFavoritesAndDropsAuthorization()
        {
            var login = await SignInAsync();
            await device.Tweets.MarkTweetAsFavoriteAsync(await device.Tweets.GetTweetByIdAsync("1001"));

            // LogoutAsync empties the local user categories and favorites.
            await device.Accounts.LogoutAsync();

            Assert.Empty(await device.Categories.GetUserCategoriesAsync());
            Assert.Empty(await device.Tweets.GetFavoriteTweetsAsync());
            // A favorite marked after signing out never reaches the server, so logout also dropped
            // the authorization. The server still lists 1001, so logout did not clear it there.
            await device.Tweets.MarkTweetAsFavoriteAsync(await device.Tweets.GetTweetByIdAsync("1002"));
            Assert.Equal(new[] { "1001" }, await ServerFavoritesAsync(login));
        }

        [Fact]
        public async Task IosPushTokenIsSentForASignedInUserOnly()
        {
            // This token is sent before any sign-in. The check on the full server JSON shows that
            // it was never stored anywhere.
            await device.Api.UpdateIosDevicePushToken("ios-push-before");
            var login = await SignInAsync();

            await device.Api.UpdateIosDevicePushToken("ios-push-after");

            var user = server.Data["Users"].AsArray().Single(u => (int)u["UserId"] == login.UserId);
            // The user has exactly one push token entry, and it pairs the latest token with the
            // device token from the login.
            var push = user["PushTokens"].AsArray().Single();
            Assert.Equal(new[] { "ios-push-after", login.DeviceToken }, new[] { (string)push["PushToken"], (string)push["DeviceToken"] });
            Assert.DoesNotContain("ios-push-before", server.Data.ToJsonString());
        }

        public void Dispose()
        {
            device.Dispose();
        }

        private async Task<LoginResponse> SignInAsync()
        {
            // The new account is signed in and refreshed, so the store holds tweets and categories
            // before a test changes them.
            var login = await device.Accounts.RegisterWithEmailAsync(Guid.NewGuid().ToString("N") + "@example.com", "geheim1", "Nieuw", "Lid");
            device.Api.SetAuthorization(login.UserId, login.DeviceToken);
            await device.Api.RefreshAfterLoginAsync();
            return login;
        }

        /// <summary>What another device of the same user gets from the server.</summary>
        private async Task<T> OtherDeviceAsync<T>(LoginResponse login, Func<SharedServices, Task<T>> read)
        {
            // The other device signs in with the same user id and device token and refreshes into
            // its own store. The using block disposes it once read has returned.
            using (var other = new SharedServices(server.ApiUrl))
            {
                other.Api.SetAuthorization(login.UserId, login.DeviceToken);
                await other.Api.RefreshAfterLoginAsync();
                return await read(other);
            }
        }

        private Task<List<string>> ServerFavoritesAsync(LoginResponse login)
        {
            return OtherDeviceAsync(login, async o => (await o.Tweets.GetFavoriteTweetsAsync()).Select(t => t.TweetId).ToList());
        }

        private Task<List<int>> ServerSubscriptionsAsync(LoginResponse login)
        {
            return OtherDeviceAsync(login, async o => (await o.Categories.GetUserCategoriesAsync()).Select(c => c.CategoryId).ToList());
        }
    }
}
