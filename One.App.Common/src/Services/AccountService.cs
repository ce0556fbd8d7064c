/*
 * Handles sign-in, sign-up and sign-out for an account. Email logins, Facebook logins and email
 * registration are passed unchanged to the CMS API service, and its login response is returned.
 * Logout resets the user-specific category and favorite flags in the local database, then clears
 * the API service's authorization. The API service is wrapped in Lazy, so it is built on first
 * use.
 */
using One.App.Common.Data;
using System;
using System.Threading.Tasks;

namespace One.App.Common.Services
{
    public class AccountService
    {
        private readonly Database database;
        private readonly Lazy<OneCmsApiService> oneCmsApiService;

        /// <summary>
        /// Null for either dependency throws ArgumentNullException.
        /// </summary>
        public AccountService(Database database, Lazy<OneCmsApiService> oneCmsApiService)
        {
            if (database == null)
            {
                throw new ArgumentNullException(nameof(database));
            }

            if (oneCmsApiService == null)
            {
                throw new ArgumentNullException(nameof(oneCmsApiService));
            }

            this.oneCmsApiService = oneCmsApiService;
            this.database = database;
        }

        public async Task<Cms.Api.Models.LoginResponse> LoginWithEmailAsync(string email, string password)
        {
            return await this.oneCmsApiService.Value.LoginWithEmailAsync(email, password).ConfigureAwait(false);
        }

        public async Task<Cms.Api.Models.LoginResponse> LoginWithFacebookAsync(string accessToken)
        {
            return await this.oneCmsApiService.Value.LoginWithFacebookAsync(accessToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The database updates run first; if either one throws, ClearAuthorization is not called.
        /// </summary>
        public async Task LogoutAsync()
        {
            // clear categories
            await database.ExecuteAsync("UPDATE Category SET IsUserCategory = 0, UserOrder = 0").ConfigureAwait(false);

            // remove tweet favorites
            await database.ExecuteAsync("UPDATE Tweet SET IsFavorite = 0").ConfigureAwait(false);

            this.oneCmsApiService.Value.ClearAuthorization();
        }

        public async Task<Cms.Api.Models.LoginResponse> RegisterWithEmailAsync(string email, string password, string name, string familyName)
        {
            return await this.oneCmsApiService.Value.RegisterWithEmailAsync(email, password, name, familyName).ConfigureAwait(false);
        }
    }
}
