/*
 * Keeps a local database of categories, contributors, tweets and hashtags in step with a REST API,
 * and sends account, favorite, push-token and subscription calls to that API. Every call builds a
 * request through CreateRequestWithAuthorizationHeader, which adds a Basic header from the user id
 * and device token set by SetAuthorization. Each call then runs through
 * ExecuteRequestAndEatExceptionsAsync, which turns any failure into null. The Refresh methods
 * share one busy flag through RefreshWhileNotRefreshing, so while any refresh runs, every other
 * refresh call returns without doing work. Tweets are stored only when their first category
 * already exists locally, so categories must be loaded before tweets, and RefreshAfterLoginAsync
 * keeps that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using One.App.Common.Data;
using One.Cms.Api.Models;
using PortableRest;

namespace One.App.Common.Services
{
    public class OneCmsApiService
    {
        /// <summary>
        /// Carries the row count a refresh reports when it ends: rows removed plus the rows
        /// returned by the database's insert-or-replace calls.
        /// </summary>
        public class AffectedRowsEventArgs : EventArgs
        {
            public AffectedRowsEventArgs(int count)
            {
                Count = count;
            }

            public int Count { get; private set; }
        }

        /// <summary>
        /// Local store that every refresh reads from and writes to.
        /// </summary>
        private readonly Data.Database database;
        /// <summary>
        /// The client is only created when a request first reads Value.
        /// </summary>
        private readonly Lazy<RestClient> restClient;

        /// <summary>
        /// Both parts must be set for AuthorizationHeader to produce a header; neither field is
        /// locked, and each request reads them once, when it is built.
        /// </summary>
        private string authorizationDeviceToken;
        private int? authorizationUserId;
        /// <summary>
        /// 1 while a refresh runs. It is taken with one atomic compare-and-set, so of two refreshes
        /// started at once on different threads only one runs.
        /// </summary>
        private int refreshing;

        /// <summary>
        /// Both dependencies are required; a null argument throws before any field is set.
        /// </summary>
        public OneCmsApiService(Lazy<RestClient> restClient, Data.Database database)
        {
            if (restClient == null) throw new ArgumentNullException("restClient");
            if (database == null) throw new ArgumentNullException("database");

            this.restClient = restClient;
            this.database = database;
        }

        /// <summary>
        /// Each Started/Ended pair is raised only when its refresh actually runs. Because the
        /// awaits use ConfigureAwait(false), handlers may run on a thread-pool thread rather than
        /// the caller's thread.
        /// </summary>
        public event EventHandler<AffectedRowsEventArgs> RefreshCategoriesEnded;
        public event EventHandler RefreshCategoriesStarted;

        public event EventHandler<AffectedRowsEventArgs> RefreshContributorsEnded;
        public event EventHandler RefreshContributorsStarted;

        public event EventHandler<AffectedRowsEventArgs> RefreshFavoritesEnded;
        public event EventHandler RefreshFavoritesStarted;

        public event EventHandler<AffectedRowsEventArgs> RefreshFeaturedEnded;
        public event EventHandler RefreshFeaturedStarted;

        public event EventHandler<AffectedRowsEventArgs> RefreshTweetsEnded;
        public event EventHandler RefreshTweetsStarted;

        /// <summary>
        /// Builds a Basic value from "userId:deviceToken" in UTF-8 and Base64. For example, user 42
        /// with token "abc" gives "42:abc", which yields "Basic NDI6YWJj". It returns null when the
        /// user id is missing or the token is null or whitespace.
        /// </summary>
        private string AuthorizationHeader
        {
            get
            {
                if (authorizationUserId.HasValue
                    && !string.IsNullOrWhiteSpace(authorizationDeviceToken))
                {
                    return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(
                        $"{authorizationUserId}:{authorizationDeviceToken}"));
                }

                return null;
            }
        }

        /// <summary>
        /// Posts the favorite and then stores the tweet the server returns; see
        /// ToggleFavoriteAsync.
        /// </summary>
        public async Task AddFavoriteAsync(string tweetId)
        {
            await ToggleFavoriteAsync(
                tweetId, HttpMethod.Post).ConfigureAwait(false);
        }

        /// <summary>
        /// Later requests carry no Authorization header, and calls that require one return without
        /// sending.
        /// </summary>
        public void ClearAuthorization()
        {
            authorizationUserId = null;
            authorizationDeviceToken = null;
        }

        /// <summary>
        /// Same flow as AddFavoriteAsync, sent with the DELETE method.
        /// </summary>
        public async Task DeleteFavoriteAsync(string tweetId)
        {
            await ToggleFavoriteAsync(
                tweetId, HttpMethod.Delete).ConfigureAwait(false);
        }

        /// <summary>
        /// Authorization is optional here, so the request is never null. The result is null when
        /// the call fails for any reason.
        /// </summary>
        public async Task<string> ForgotPassword(string email)
        {
            var request = CreateRequestWithAuthorizationHeader("Accounts/ForgotPassword", method: HttpMethod.Post);

            request.AddParameter(new ForgotPassword { Email = email });

            return await ExecuteRequestAndEatExceptionsAsync<string>(request).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the credentials without requiring an existing login. Storing the returned identity
        /// through SetAuthorization is left to the caller.
        /// </summary>
        public async Task<LoginResponse> LoginWithEmailAsync(string email, string password)
        {
            var request = CreateRequestWithAuthorizationHeader("Accounts/LoginWithEmail", method: HttpMethod.Post);

            request.AddParameter(new EmailLogin
            {
                Email = email,
                Password = password
            });

            return await ExecuteRequestAndEatExceptionsAsync<LoginResponse>(request).ConfigureAwait(false);
        }

        public async Task<LoginResponse> LoginWithFacebookAsync(string accessToken)
        {
            var request = CreateRequestWithAuthorizationHeader("Accounts/LoginwithFacebook", method: HttpMethod.Post);

            request.AddParameter(new FacebookLogin
            {
                AccessToken = accessToken
            });

            return await ExecuteRequestAndEatExceptionsAsync<LoginResponse>(request).ConfigureAwait(false);
        }

        /// <summary>
        /// The order matters. Categories come before contributors, tweets, featured and favorites,
        /// because InsertOrReplaceTweetsAsync drops tweets whose category is not yet stored
        /// locally. Each step takes and releases the shared refresh flag in turn, so a step is
        /// skipped if some other refresh holds the flag at that moment.
        /// </summary>
        public async Task RefreshAfterLoginAsync()
        {
            await RefreshDeletedAsync();
            await RefreshCategoriesAsync();
            await RefreshContributorsAsync();
            await RefreshTweetsAsync();
            await RefreshFeaturedAsync();
            await RefreshFavoritesAsync();
        }

        public async Task RefreshCategoriesAsync()
        {
            // Runs only if no refresh of any kind is in progress. Otherwise the call completes at
            // once, without fetching anything or raising events.
            await RefreshWhileNotRefreshing(async () =>
            {
                OnRefreshCategoriesStarted();

                var affectedRows = 0;
                try
                {
                    var request = CreateRequestWithAuthorizationHeader("Categories");

                    // A non-required request is never null, so this return is reached only if
                    // CreateRequestWithAuthorizationHeader changes.
                    if (request == null) return;

                    // Null means the request failed, and then nothing local is changed.
                    var categories = await ExecuteRequestAndEatExceptionsAsync<List<Category>>(request).ConfigureAwait(false);

                    // categoryIsRemoved is true for a local category whose id is absent from the
                    // server list. Those are the rows removed below.
                    Func<Category, bool> categoryIsRemoved =
                        category => categories.All(c => c.CategoryId != category.CategoryId);

                    // A null list leaves the local data alone. An empty list marks every local
                    // category as removed, because All is true for an empty sequence, so all
                    // categories and their tweets are deleted.
                    if (categories != null)
                    {
                        var localCategories = await database.Table<Category>().ToListAsync().ConfigureAwait(false);

                        var removedCategoryIds =
                            localCategories.Where(categoryIsRemoved).Select(c => c.CategoryId).ToList();

                        if (removedCategoryIds.Any())
                        {
                            try
                            {
                                // Deletes all tweets that belong to the categories we're going to delete.
                                await database.ExecuteAsync($@"DELETE FROM Tweet WHERE CategoryId IN ('{
                                    string.Join("','", removedCategoryIds)}')").ConfigureAwait(false);

                                // Categories are deleted after their tweets, so no stored tweet is
                                // left pointing at a missing category.
                                await database.ExecuteAsync($@"DELETE FROM Category WHERE CategoryId IN ('{
                                    string.Join("','", removedCategoryIds)}')").ConfigureAwait(false);
                            }
                            catch (Exception)
                            {
                            }
                            // The count comes from the id list, not from the database, and it is
                            // set even when the deletes above threw.
                            affectedRows = removedCategoryIds.Count;
                        }

                        // Adds the rows written for every category the server sent, including ones
                        // that did not change.
                        affectedRows += await InsertOrReplaceCategoriesAsync(categories).ConfigureAwait(false);
                    }
                }
                finally
                {
                    // Raised from finally, so listeners get the Ended event even after an early
                    // return or an exception, with the count reached so far.
                    OnRefreshCategoriesEnded(affectedRows);
                }
            });
        }

        public async Task RefreshContributorsAsync()
        {
            await RefreshWhileNotRefreshing(async () =>
            {
                OnRefreshContributorsStarted();

                var affectedRows = 0;
                try
                {
                    var request = CreateRequestWithAuthorizationHeader("Contributors");

                    // Never null, for the same reason as in RefreshCategoriesAsync.
                    if (request == null) return;

                    var contributors = await ExecuteRequestAndEatExceptionsAsync<List<Contributor>>(request).ConfigureAwait(false);

                    // contributorIsRemoved is true for a local contributor whose id is absent from the
                    // server list. Those contributors and their tweets are removed below.
                    Func<Contributor, bool> contributorIsRemoved =
                        contributor => contributors.All(c => c.ContributorId != contributor.ContributorId);

                    // As with categories, an empty server list removes every local contributor and
                    // that contributor's tweets, while null changes nothing.
                    if (contributors != null)
                    {
                        var localContributors = await database.Table<Contributor>().ToListAsync().ConfigureAwait(false);

                        var removedContributorIds =
                            localContributors.Where(contributorIsRemoved)
                                             .Select(c => c.ContributorId)
                                             .ToList();

                        if (removedContributorIds.Any())
                        {
                            try
                            {
                                // Deletes all tweets that belong to the contributors we're going to delete.
                                await database.ExecuteAsync($@"DELETE FROM Tweet WHERE ContributorId IN ('{
                                    string.Join("','", removedContributorIds)}')").ConfigureAwait(false);

                                await database.ExecuteAsync($@"DELETE FROM Contributor WHERE ContributorId IN ('{
                                    string.Join("','", removedContributorIds)}')").ConfigureAwait(false);
                            }
                            catch (Exception)
                            {
                            }
                            affectedRows = removedContributorIds.Count;
                        }

                        // Maps the API shape to the local row. PhotoUrl is stored as ImageUrl and
                        // Bio as Resume; all other fields keep their names.
                        affectedRows += await database.InsertOrReplaceAllAsync(contributors.Select(contributor =>
                            new Data.Models.Contributor
                            {
                                ContributorId = contributor.ContributorId,
                                EmailAddress = contributor.EmailAddress,
                                Position = contributor.Position,
                                ImageUrl = contributor.PhotoUrl,
                                LinkedInProfileUrl = contributor.LinkedInProfileUrl,
                                Name = contributor.Name,
                                PhoneNumber = contributor.PhoneNumber,
                                Resume = contributor.Bio,
                                TwitterUsername = contributor.TwitterUsername
                            })).ConfigureAwait(false);

                        // Each contributor's nested tweets are flattened into one list. That list
                        // still passes the known-category filter inside
                        // InsertOrReplaceTweetsAsync.
                        affectedRows += await InsertOrReplaceTweetsAsync(contributors.SelectMany(c => c.Tweets).ToList()).ConfigureAwait(false);
                    }
                }
                finally
                {
                    OnRefreshContributorsEnded(affectedRows);
                }
            });
        }

        public async Task RefreshDeletedAsync()
        {
            // Raises no Started or Ended events, and any exception, including one from the
            // database, is swallowed.
            await RefreshWhileNotRefreshing(async () =>
            {
                try
                {
                    var deletedTweets = await GetDeletedAsync().ConfigureAwait(false);

                    // Every id has its single quotes doubled before being joined into the IN list.
                    // An empty list gives IN (''), which matches no tweet ids unless one is empty.
                    if (deletedTweets != null)
                    {
                        // Delete all tweets that have been deleted.
                        await database.ExecuteAsync($@"DELETE FROM Tweet WHERE TweetId IN ('{
                            string.Join("','", deletedTweets.Select(EscapeSqlLiteral))}')").ConfigureAwait(false);
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        public async Task RefreshFavoritesAsync()
        {
            await RefreshWhileNotRefreshing(async () =>
            {
                OnRefreshFavoritesStarted();

                var affectedRows = 0;
                try
                {
                    // Favorites need authorization, so without a login GetFavoritesAsync returns
                    // null, the count stays 0, and only the Started and Ended events fire.
                    var tweets = await GetFavoritesAsync().ConfigureAwait(false);

                    if (tweets != null)
                    {
                        affectedRows = await InsertOrReplaceTweetsAsync(tweets).ConfigureAwait(false);
                    }
                }
                finally
                {
                    OnRefreshFavoritesEnded(affectedRows);
                }
            });
        }

        public async Task RefreshFeaturedAsync()
        {
            await RefreshWhileNotRefreshing(async () =>
            {
                OnRefreshFeaturedStarted();

                var affectedRows = 0;
                try
                {
                    // Featured tweets are fetched without requiring a login, and the header is
                    // sent only if one is set.
                    var tweets = await GetFeaturedAsync().ConfigureAwait(false);

                    if (tweets != null)
                    {
                        affectedRows = await InsertOrReplaceTweetsAsync(tweets).ConfigureAwait(false);
                    }
                }
                finally
                {
                    OnRefreshFeaturedEnded(affectedRows);
                }
            });
        }

        /// <summary>
        /// With null, the request carries no categoryIds parameter. With ids, each one is sent as
        /// its own categoryIds query value.
        /// </summary>
        public async Task RefreshTweetsAsync(IEnumerable<int> categoryIds = null)
        {
            await RefreshWhileNotRefreshing(async () =>
            {
                OnRefreshTweetsStarted();

                var affectedRows = 0;
                try
                {
                    var request = CreateRequestWithAuthorizationHeader("Tweets");

                    if (request == null) return;

                    if (categoryIds != null)
                    {
                        foreach (var categoryId in categoryIds)
                        {
                            // Repeats the key for each id, so ids 3 and 7 produce two categoryIds
                            // parameters.
                            request.AddQueryString("categoryIds", categoryId);
                        }
                    }

                    var tweets = await ExecuteRequestAndEatExceptionsAsync<List<Tweet>>(request).ConfigureAwait(false);

                    if (tweets != null)
                    {
                        affectedRows = await InsertOrReplaceTweetsAsync(tweets).ConfigureAwait(false);
                    }
                }
                finally
                {
                    OnRefreshTweetsEnded(affectedRows);
                }
            });
        }

        /// <summary>
        /// Like the login calls, this never needs prior authorization and returns null on any
        /// failure.
        /// </summary>
        public async Task<LoginResponse> RegisterWithEmailAsync(string email, string password, string firstname, string lastname)
        {
            var request = CreateRequestWithAuthorizationHeader("Accounts/RegisterWithEmail", method: HttpMethod.Post);

            request.AddParameter(new EmailRegister
            {
                Email = email,
                Firstname = firstname,
                Lastname = lastname,
                Password = password
            });

            return await ExecuteRequestAndEatExceptionsAsync<LoginResponse>(request).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the email, the code and the new password in one body, and returns the login
        /// response, or null on failure.
        /// </summary>
        public async Task<LoginResponse> ResetPassword(string email, string code, string password)
        {
            var request = CreateRequestWithAuthorizationHeader("Accounts/ResetPassword", method: HttpMethod.Post);

            request.AddParameter(new ResetPassword
            {
                Email = email,
                Code = code,
                Password = password
            });

            return await ExecuteRequestAndEatExceptionsAsync<LoginResponse>(request).ConfigureAwait(false);
        }

        /// <summary>
        /// Affects only requests built after this call; requests already created keep the header
        /// they were given.
        /// </summary>
        public void SetAuthorization(int userId, string deviceToken)
        {
            authorizationUserId = userId;
            authorizationDeviceToken = deviceToken;
        }

        public async Task UpdateGoogleDeviceRegistrationId(string deviceRegistrationId)
        {
            // Requires authorization and returns quietly without it. The body pairs the new push
            // id with the device token from SetAuthorization.
            var request = CreateRequestWithAuthorizationHeader("Accounts/GoogleDeviceRegistrationId", true,
                HttpMethod.Post);

            if (request == null) return;

            request.AddParameter(new DevicePushToken
            {
                PushToken = deviceRegistrationId, 
                DeviceToken = authorizationDeviceToken
            });

            await ExecuteRequestAndEatExceptionsAsync<string>(request).ConfigureAwait(false);
        }

        public async Task UpdateIosDevicePushToken(string pushToken)
        {
            // Same flow as the Google registration, sent to the iOS endpoint.
            var request = CreateRequestWithAuthorizationHeader("Accounts/IosDevicePushToken", true, HttpMethod.Post);

            if (request == null) return;

            request.AddParameter(new DevicePushToken
            {
                PushToken = pushToken, 
                DeviceToken = authorizationDeviceToken
            });

            await ExecuteRequestAndEatExceptionsAsync<string>(request).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the local subscription list to the server and then writes the server's reply back
        /// to the local store.
        /// </summary>
        public async Task UpdateSubscribedCategories()
        {
            var request = CreateRequestWithAuthorizationHeader("Categories", true, HttpMethod.Post);

            if (request == null) return;

            // Reads only the categories the user subscribed to, in the user's order, so the order
            // values sent match the local sort.
            var categories = await database.Table<Data.Models.Category>().Where(c => c.IsUserCategory).OrderBy(c => c.UserOrder).ToListAsync().ConfigureAwait(false);

            request.AddParameter(categories.Select(c => new SubscribedCategory
            {
                CategoryId = c.CategoryId,
                Order = c.UserOrder
            }));

            // If the call fails this is null, and InsertOrReplaceCategoriesAsync then writes
            // nothing.
            var updatedCategories = await ExecuteRequestAndEatExceptionsAsync<List<Category>>(request).ConfigureAwait(false);

            // Update local subscribed categories
            await InsertOrReplaceCategoriesAsync(updatedCategories).ConfigureAwait(false);
        }

        /// <summary>
        /// Each On... method copies the event to a local variable before invoking it, so a handler
        /// removed at the same moment cannot cause a null call. Subclasses can override these to
        /// react before or instead of the listeners.
        /// </summary>
        protected virtual void OnRefreshCategoriesEnded(int affectedRows)
        {
            var handler = RefreshCategoriesEnded;

            handler?.Invoke(this, new AffectedRowsEventArgs(affectedRows));
        }

        protected virtual void OnRefreshCategoriesStarted()
        {
            var handler = RefreshCategoriesStarted;

            handler?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnRefreshContributorsEnded(int affectedRows)
        {
            var handler = RefreshContributorsEnded;

            handler?.Invoke(this, new AffectedRowsEventArgs(affectedRows));
        }

        protected virtual void OnRefreshContributorsStarted()
        {
            var handler = RefreshContributorsStarted;

            handler?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnRefreshFavoritesEnded(int affectedRows)
        {
            var handler = RefreshFavoritesEnded;

            handler?.Invoke(this, new AffectedRowsEventArgs(affectedRows));
        }

        protected virtual void OnRefreshFavoritesStarted()
        {
            var handler = RefreshFavoritesStarted;

            handler?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnRefreshFeaturedEnded(int affectedRows)
        {
            var handler = RefreshFeaturedEnded;

            handler?.Invoke(this, new AffectedRowsEventArgs(affectedRows));
        }

        protected virtual void OnRefreshFeaturedStarted()
        {
            var handler = RefreshFeaturedStarted;

            handler?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnRefreshTweetsEnded(int affectedRows)
        {
            var handler = RefreshTweetsEnded;

            handler?.Invoke(this, new AffectedRowsEventArgs(affectedRows));
        }

        protected virtual void OnRefreshTweetsStarted()
        {
            var handler = RefreshTweetsStarted;

            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL literal, so "it's" becomes
        /// "it''s". Null stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns null only when requireAuthorization is true and no header can be built;
        /// otherwise it returns a JSON request, authorized if possible. The method defaults to GET.
        /// </summary>
        private RestRequest CreateRequestWithAuthorizationHeader(string resource,
            bool requireAuthorization = false, HttpMethod method = null)
        {
            var request = new RestRequest(resource, method: method ?? HttpMethod.Get)
            {
                ContentType = ContentTypes.Json
            };

            var authorizationHeader = AuthorizationHeader;

            if (authorizationHeader != null)
            {
                request.AddHeader("Authorization", authorizationHeader);
            }
            else if (requireAuthorization)
            {
                return null;
            }

            return request;
        }

        /// <summary>
        /// Any exception from the client, including failed HTTP calls or bad JSON, becomes a null
        /// result. The class constraint is what allows null to be returned for every TResult.
        /// </summary>
        private async Task<TResult> ExecuteRequestAndEatExceptionsAsync<TResult>(
            RestRequest request) where TResult : class
        {
            try
            {
                return await restClient.Value.ExecuteAsync<TResult>(request).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// These three getters share one pattern: null when the request cannot be built, otherwise
        /// the result of the request, which is itself null on failure. Only Favorites requires
        /// authorization.
        /// </summary>
        private async Task<List<string>> GetDeletedAsync()
        {
            var request = CreateRequestWithAuthorizationHeader("Deleted");

            return request == null
                ? null
                : await ExecuteRequestAndEatExceptionsAsync<List<string>>(request).ConfigureAwait(false);
        }

        private async Task<List<Tweet>> GetFavoritesAsync()
        {
            var request = CreateRequestWithAuthorizationHeader("Favorites", true);

            return request == null
                ? null
                : await ExecuteRequestAndEatExceptionsAsync<List<Tweet>>(request).ConfigureAwait(false);
        }

        private async Task<List<Tweet>> GetFeaturedAsync()
        {
            var request = CreateRequestWithAuthorizationHeader("Featured");

            return request == null
                ? null
                : await ExecuteRequestAndEatExceptionsAsync<List<Tweet>>(request).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns 0 for null input. Non-subscribed categories get int.MaxValue as UserOrder, so
        /// they sort after every subscribed one when ordered by UserOrder.
        /// </summary>
        private async Task<int> InsertOrReplaceCategoriesAsync(IEnumerable<Category> categories)
        {
            if (categories == null) return 0;

            return await database.InsertOrReplaceAllAsync(categories.Select(category => new Data.Models.Category
            {
                CategoryId = category.CategoryId,
                Name = category.Name,
                Description = category.Description,
                Color = Style.Color.FromRgbHex(category.ColorCode),
                UserOrder = category.IsUserCategory ? category.Order : int.MaxValue,
                IsUserCategory = category.IsUserCategory
            })).ConfigureAwait(false);
        }

        /// <summary>
        /// Writes tweets and then their hashtags, and returns the sum of both row counts. Returns 0
        /// for a null list.
        /// </summary>
        private async Task<int> InsertOrReplaceTweetsAsync(List<Tweet> tweets)
        {
            if (tweets == null) return 0;

            var knownCategories = await database.Table<Data.Models.Category>().ToListAsync().ConfigureAwait(false);
            // Reads the current local categories on every call, so a category inserted just before
            // this call is already counted as known.
            var knownCategoryIds = knownCategories.Select(c => c.CategoryId).ToList();

            // Only the first category id of a tweet is checked and stored. A tweet with no
            // category ids gets the type's default value, and it is kept only if a local category
            // has that id.
            var knownTweets =
                tweets.Where(t => knownCategoryIds.Contains(t.CategoryIds.FirstOrDefault())).ToList();

            var affectedRows = await database.InsertOrReplaceAllAsync(knownTweets.Select(tweet => new Data.Models.Tweet
            {
                TweetId = tweet.TweetId,
                ContributorId = tweet.AuthorId,
                CategoryId = tweet.CategoryIds.FirstOrDefault(),
                Status = tweet.Status,
                CreationDate = tweet.CreationDate,
                IsFeatured = tweet.IsFeatured,
                IsFavorite = tweet.IsFavorite,
                LinkedDomain = tweet.LinkDomain,
                LinkedUrl = tweet.LinkUrl,
                LinkedShortUrl = tweet.ShortLinkUrl,
                LinkedTitle = tweet.LinkTitle,
                LinkedImageUrl = tweet.LinkImageUrl,
                LinkReadableUrl = tweet.LinkReadableUrl,
                LinkedType = tweet.LinkType,
            })).ConfigureAwait(false);

            // Hashtags are built from the whole input list, including tweets dropped by the
            // category filter above.
            var tweetsWithHashtags = tweets.Where(t => t.HashTags != null);

            var hashtags = from tweet in tweetsWithHashtags
                from hashtag in tweet.HashTags
                select new Data.Models.Hashtag
                {
                    // The key is the hash code of the tweet id followed by the hashtag text,
                    // turned into a string, so one tweet/hashtag pair maps to one key.
                    TweetHashtag = (tweet.TweetId + hashtag).GetHashCode().ToString(),
                    TweetId = tweet.TweetId,
                    Text = hashtag
                };

            // Old hashtags of these tweets are removed first, so a tag dropped on the server does
            // not remain locally. This step is skipped when the list is empty.
            if (tweets.Any())
            {
                await database.ExecuteAsync($@"DELETE FROM HashTag WHERE TweetId IN ('{
                    string.Join("','", tweets.Select(t => EscapeSqlLiteral(t.TweetId)))}')").ConfigureAwait(false);
            }

            // The query is only enumerated here, after the delete, so the rows written are the
            // fresh ones.
            affectedRows += await database.InsertOrReplaceAllAsync(hashtags).ConfigureAwait(false);
            return affectedRows;
        }

        /// <summary>
        /// Gate shared by every Refresh method: at most one action runs at a time, and the others
        /// return at once instead of waiting.
        /// </summary>
        private async Task RefreshWhileNotRefreshing(Func<Task> action)
        {
            // Sets the flag from 0 to 1 in one step. Any result other than 0 means a refresh
            // already holds it.
            if (Interlocked.CompareExchange(ref refreshing, 1, 0) != 0) return;

            try
            {
                await action().ConfigureAwait(false);
            }
            finally
            {
                // Released in finally, so an action that throws does not block later refreshes.
                Volatile.Write(ref refreshing, 0);
            }
        }

        /// <summary>
        /// Requires authorization and does nothing without it. POST adds the favorite and DELETE
        /// removes it.
        /// </summary>
        private async Task ToggleFavoriteAsync(string tweetId, HttpMethod method)
        {
            var request = CreateRequestWithAuthorizationHeader("Favorite", true, method);

            if (request == null) return;

            request.AddParameter(new FavoriteTweet
            {
                TweetId = tweetId
            });

            var tweet = await ExecuteRequestAndEatExceptionsAsync<Tweet>(request).ConfigureAwait(false);

            // Stores the tweet the server returned, including its IsFavorite value. The tweet is
            // dropped by the category filter if its category is not stored locally.
            if (tweet != null)
            {
                await InsertOrReplaceTweetsAsync(new List<Tweet> { tweet }).ConfigureAwait(false);
            }
        }
    }
}
