/*
 * Reads tweets, contributors and categories from the local database, and keeps a tweet's favorite
 * flag in step with a remote CMS service. List methods go through GetTweetsAsync, which keeps only
 * tweets whose contributor row exists and attaches contributor, category and hashtag objects in
 * memory. Single lookups go through GetTweetByIdAsync. Navigation to neighbouring tweets fills a
 * SQL template's {0} slot with a filter clause chosen by TweetDetailType and compares CreationDate
 * with the given tweet. The category and CMS services are held as Lazy values, so the constructor
 * resolves neither.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using One.App.Common.Data;
using System.Linq.Expressions;
using One.App.Common.Data.Models;

namespace One.App.Common.Services
{
    /// <summary>
    /// Service over the local tweet tables. Every public read method awaits the database and uses
    /// ConfigureAwait(false), so continuations may run off the caller's context.
    /// </summary>
    public class TweetService
    {
        public enum Filter
        {
            All,
            Favorites,
            Featured,
            Category
        }

        /// <summary>
        /// Row shape for QueryAsync, which maps the single TweetId column of the multi-row
        /// navigation queries onto this property.
        /// </summary>
        private class TweetIdWrapper
        {
            public string TweetId { get; set; }
        }

        /// <summary>
        /// Lazy, so the category service is resolved only when a method first reads Value.
        /// </summary>
        private readonly Lazy<CategoryService> categoryService;

        private readonly Database database;

        /// <summary>
        /// Lazy, so the CMS service is resolved only when a favorite is toggled.
        /// </summary>
        private readonly Lazy<OneCmsApiService> oneCmsApiService;

        /// <summary>
        /// Checks all three arguments before assigning any field, so a null argument throws
        /// ArgumentNullException and leaves no partly built service.
        /// </summary>
        public TweetService(Database database, Lazy<CategoryService> categoryService, Lazy<OneCmsApiService> oneCmsApiService)
        {
            if (database == null)
            {
                throw new ArgumentNullException(nameof(database));
            }

            if (categoryService == null)
            {
                throw new ArgumentNullException(nameof(categoryService));
            }

            if (oneCmsApiService == null)
            {
                throw new ArgumentNullException(nameof(oneCmsApiService));
            }

            this.database = database;
            this.categoryService = categoryService;
            this.oneCmsApiService = oneCmsApiService;
        }

        /// <summary>
        /// Raised by ToggleTweetAsFavoriteAsync only when the database update reports at least one
        /// changed row, with the updated tweet as the item.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs<Tweet>> FavoriteTweetChanged;

        /// <summary>
        /// Returns up to 25 ids of tweets created strictly after the given tweet, oldest first, so
        /// index 0 is the immediate successor. Tweets sharing the exact CreationDate are excluded
        /// by the strict comparison.
        /// </summary>
        public async Task<List<string>> Get25NextTweetIdsAsync(Tweet tweet, TweetDetailType detailType)
        {
            List<TweetIdWrapper> wrappers = await this.GetPrevNextTweetsAsync(
                                                   @"SELECT TweetId
                                         FROM Tweet
                                        WHERE CreationDate > ? 
                                          {0}
                                     ORDER BY CreationDate 
                                        LIMIT 25",
                                                   tweet,
                                                   detailType).ConfigureAwait(false);

            return wrappers.Select(t => t.TweetId).ToList();
        }

        /// <summary>
        /// Sorted descending, so index 0 is the immediate predecessor and the list runs backwards
        /// in time, at most 25 ids.
        /// </summary>
        public async Task<List<string>> Get25PreviousTweetIdsAsync(Tweet tweet, TweetDetailType detailType)
        {
            List<TweetIdWrapper> wrappers = await this.GetPrevNextTweetsAsync(
                                                   @"SELECT TweetId
                                FROM Tweet
                               WHERE CreationDate < ?
                                 {0}
                            ORDER BY CreationDate DESC
                               LIMIT 25",
                                                   tweet,
                                                   detailType).ConfigureAwait(false);

            return wrappers.Select(t => t.TweetId).ToList();
        }

        /// <summary>
        /// Every matching tweet is loaded, then sorted newest first and cut to 50 in memory. If the
        /// user has no categories, Contains never matches and the result is empty, unlike the All
        /// navigation case, which then drops the category filter.
        /// </summary>
        public async Task<List<Tweet>> GetAllSubscribedTweetsAsync()
        {
            List<Category> categories = await this.categoryService.Value.GetUserCategoriesAsync().ConfigureAwait(false);
            IEnumerable<int> userCategoryIds = categories.Select(c => c.CategoryId);

            List<Tweet> tweets = await this.GetTweetsAsync(t => userCategoryIds.Contains(t.CategoryId)).ConfigureAwait(false);
            return tweets.OrderByDescending(t => t.CreationDate).Take(50).ToList();
        }

        /// <summary>
        /// Returns null when no contributor has this id.
        /// </summary>
        public async Task<Contributor> GetContributorByIdAsync(int contributorId)
        {
            return await this.database.Table<Contributor>()
                                          .Where(c => c.ContributorId == contributorId)
                                          .FirstOrDefaultAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike GetTweetsAsync, this sorts and limits to 50 in the query, sets the passed
        /// contributor object on every row and leaves Hashtags unset. Category is null when the
        /// row's id is not among all categories.
        /// </summary>
        public async Task<List<Tweet>> GetContributorTweetsAsync(Contributor contributor)
        {
            List<Category> categories = await this.categoryService.Value.GetAllCategoriesAsync().ConfigureAwait(false);

            List<Tweet> tweets = await this.database.Table<Tweet>()
                                           .Where(t => t.ContributorId == contributor.ContributorId)
                                           .OrderByDescending(t => t.CreationDate)
                                           .Take(50)
                                           .ToListAsync()
                                           .ConfigureAwait(false);

            foreach (var row in tweets)
            {
                row.Contributor = contributor;
                row.Category = categories.FirstOrDefault(c => c.CategoryId == row.CategoryId);
            }

            return tweets;
        }

        /// <summary>
        /// Ordered by name for display lists.
        /// </summary>
        public async Task<List<Contributor>> GetContributorsAsync()
        {
            return await this.database.Table<Contributor>().OrderBy(c => c.Name).ToListAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Goes through GetTweetsAsync, so only tweets with a stored contributor are returned, and
        /// no ordering is applied.
        /// </summary>
        public async Task<List<Tweet>> GetFavoriteTweetsAsync()
        {
            return await this.GetTweetsAsync(t => t.IsFavorite).ConfigureAwait(false);
        }

        public async Task<List<Tweet>> GetFeaturedTweetsAsync()
        {
            // Same path and rules as the favorites list, filtered on IsFeatured.
            return await this.GetTweetsAsync(t => t.IsFeatured).ConfigureAwait(false);
        }

        /// <summary>
        /// Two steps: find the neighbour's id, then load it fully. Returns null when no later tweet
        /// passes the filter.
        /// </summary>
        public async Task<Tweet> GetNextTweetAsync(Tweet tweet, TweetDetailType detailType)
        {
            string tweetId = await this.GetNextTweetIdAsync(tweet, detailType).ConfigureAwait(false);
            if (tweetId == null)
            {
                return null;
            }

            return await this.GetTweetByIdAsync(tweetId).ConfigureAwait(false);
        }

        /// <summary>
        /// Same filter and ordering as Get25NextTweetIdsAsync with LIMIT 1, so it returns that
        /// list's first id.
        /// </summary>
        public async Task<string> GetNextTweetIdAsync(Tweet tweet, TweetDetailType detailType)
        {
            return await this.GetPrevNextTweetIdAsync(
                                @"SELECT TweetId
                                         FROM Tweet
                                        WHERE CreationDate > ? 
                                          {0}
                                     ORDER BY CreationDate 
                                        LIMIT 1",
                                tweet,
                                detailType).ConfigureAwait(false);
        }

        public async Task<Tweet> GetPreviousTweetAsync(Tweet tweet, TweetDetailType detailType)
        {
            string tweetId = await this.GetPreviousTweetIdAsync(tweet, detailType).ConfigureAwait(false);
            if (tweetId == null)
            {
                return null;
            }

            return await this.GetTweetByIdAsync(tweetId).ConfigureAwait(false);
        }

        public async Task<string> GetPreviousTweetIdAsync(Tweet tweet, TweetDetailType detailType)
        {
            return await this.GetPrevNextTweetIdAsync(
                                @"SELECT TweetId
                                FROM Tweet
                               WHERE CreationDate < ?
                                 {0}
                            ORDER BY CreationDate DESC
                               LIMIT 1",
                                tweet,
                                detailType).ConfigureAwait(false);
        }

        /// <summary>
        /// Contributor and Category are filled by separate queries; Hashtags are not loaded.
        /// Returns null for an unknown id, and either filled property can be null if its row is
        /// missing.
        /// </summary>
        public async Task<Tweet> GetTweetByIdAsync(string tweetId)
        {
            Tweet tweet = await this.database.Table<Tweet>().Where(t => t.TweetId == tweetId)
                              .FirstOrDefaultAsync().ConfigureAwait(false);

            if (tweet != null)
            {
                tweet.Contributor = await this.GetContributorByIdAsync(tweet.ContributorId).ConfigureAwait(false);
                tweet.Category = await this.GetCategoryByIdAsync(tweet.CategoryId).ConfigureAwait(false);
            }

            return tweet;
        }

        /// <summary>
        /// Goes through GetTweetsAsync, so it applies the same contributor check and in-memory
        /// joins.
        /// </summary>
        public async Task<List<Tweet>> GetTweetsByCategoryIdAsync(int categoryId)
        {
            return await this.GetTweetsAsync(t => t.CategoryId == categoryId).ConfigureAwait(false);
        }

        public async Task MarkTweetAsFavoriteAsync(Tweet tweet)
        {
            await this.ToggleTweetAsFavoriteAsync(tweet, true).ConfigureAwait(false);
        }

        public async Task UnmarkTweetAsFavoriteAsync(Tweet tweet)
        {
            await this.ToggleTweetAsFavoriteAsync(tweet, false).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed on another
        /// thread between check and call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnFavoriteTweetChanged(Tweet tweet)
        {
            EventHandler<ItemChangedEventArgs<Tweet>> handler = this.FavoriteTweetChanged;
            if (handler != null)
            {
                handler(this, new ItemChangedEventArgs<Tweet>(tweet));
            }
        }

        private async Task<Category> GetCategoryByIdAsync(int categoryId)
        {
            return await this.database.Table<Category>().Where(c => c.CategoryId == categoryId)
                                    .FirstOrDefaultAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the WHERE extension for the template and binds tweet.CreationDate to its ?
        /// parameter. Example: Category with CategoryId 4 gives "AND CategoryId = 4 AND
        /// ContributorId IN (...)". A detail type not listed leaves only the contributor clause.
        /// </summary>
        private async Task<string> GetPrevNextTweetIdAsync(string baseQuery, Tweet tweet, TweetDetailType detailType)
        {
            string filterClause = string.Empty;
            switch (detailType)
            {
                case TweetDetailType.Category:
                    filterClause = $"AND CategoryId = {tweet.CategoryId}";
                    break;
                case TweetDetailType.Contributor:
                    filterClause = $"AND ContributorId = {tweet.ContributorId}";
                    break;
                case TweetDetailType.Favorites:
                    filterClause = "AND IsFavorite = 1";
                    break;
                case TweetDetailType.Featured:
                    filterClause = "AND IsFeatured = 1";
                    break;
                case TweetDetailType.All:

                    // Example: user categories 3 and 7 give "AND CategoryId IN (3,7)". With no
                    // user categories the joined string is empty, so no category restriction is
                    // added and navigation spans all categories.
                    List<Category> categories = await this.categoryService.Value.GetUserCategoriesAsync().ConfigureAwait(false);

                    string list = string.Join(",", categories.Select(c => c.CategoryId));
                    if (!string.IsNullOrWhiteSpace(list))
                    {
                        filterClause = "AND CategoryId IN (" + list + ")";
                    }
                    break;
            }

            // Like the lists (GetTweetsAsync), a step skips tweets whose contributor is not stored.
            filterClause += " AND ContributorId IN (SELECT ContributorId FROM Contributor)";
            // string.Format fills {0}; the template must contain no other braces, or formatting
            // throws.
            string query = string.Format(baseQuery, filterClause);

            // Returns the first column of the first row; callers treat a null result as no
            // neighbour.
            return await this.database.ExecuteScalarAsync<string>(query, tweet.CreationDate).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the same clause as GetPrevNextTweetIdAsync. The two switches must stay identical,
        /// or single-step and 25-step navigation would pick different neighbours.
        /// </summary>
        private async Task<List<TweetIdWrapper>> GetPrevNextTweetsAsync(string baseQuery, Tweet tweet, TweetDetailType detailType)
        {
            string filterClause = string.Empty;
            switch (detailType)
            {
                case TweetDetailType.Category:
                    filterClause = $"AND CategoryId = {tweet.CategoryId}";
                    break;
                case TweetDetailType.Contributor:
                    filterClause = $"AND ContributorId = {tweet.ContributorId}";
                    break;
                case TweetDetailType.Favorites:
                    filterClause = "AND IsFavorite = 1";
                    break;
                case TweetDetailType.Featured:
                    filterClause = "AND IsFeatured = 1";
                    break;
                case TweetDetailType.All:

                    List<Category> categories = await this.categoryService.Value.GetUserCategoriesAsync().ConfigureAwait(false);

                    string list = string.Join(",", categories.Select(c => c.CategoryId));
                    if (!string.IsNullOrWhiteSpace(list))
                    {
                        filterClause = "AND CategoryId IN (" + list + ")";
                    }
                    break;
            }

            // Like the lists (GetTweetsAsync), a step skips tweets whose contributor is not stored.
            filterClause += " AND ContributorId IN (SELECT ContributorId FROM Contributor)";
            string query = string.Format(baseQuery, filterClause);

            // Each result row becomes one TweetIdWrapper, in the order the template's ORDER BY
            // gives.
            return await this.database.QueryAsync<TweetIdWrapper>(query, tweet.CreationDate).ConfigureAwait(false);
        }

        /// <summary>
        /// Loads all contributors and all categories, then the filtered tweets limited to known
        /// contributor ids, then all hashtags for those tweet ids in one query, and joins them in
        /// memory by linear search per row.
        /// </summary>
        private async Task<List<Tweet>> GetTweetsAsync(Expression<Func<Tweet, bool>> filterExpression)
        {
            List<Contributor> contributors = await this.database.Table<Contributor>()
                                                     .ToListAsync()
                                                     .ConfigureAwait(false);
            List<int> contributorIds = contributors.Select(c => c.ContributorId).ToList();

            var categories = await this.categoryService.Value.GetAllCategoriesAsync().ConfigureAwait(false);

            List<Tweet> tweets = await this.database.Table<Tweet>().Where(filterExpression)
                                     .Where(t => contributorIds.Contains(t.ContributorId))
                                     .ToListAsync().ConfigureAwait(false);

            IEnumerable<string> tweetIds = tweets.Select(t => t.TweetId);
            List<Hashtag> hashtags =
                await this.database.Table<Hashtag>().Where(t => tweetIds.Contains(t.TweetId)).ToListAsync().ConfigureAwait(false);

            foreach (var row in tweets)
            {
                row.Contributor = contributors.FirstOrDefault(c => c.ContributorId == row.ContributorId);
                row.Category = categories.FirstOrDefault(c => c.CategoryId == row.CategoryId);
                // A tweet with no hashtags gets an empty list rather than null.
                row.Hashtags = hashtags.Where(t => t.TweetId == row.TweetId).ToList();
            }

            return tweets;
        }

        /// <summary>
        /// The flag is set on the passed object before the update, so the caller's instance changes
        /// even if no row is updated. The event fires only when a row changed, and before the CMS
        /// call, which is made in every case. If the CMS call throws, the local change stays.
        /// </summary>
        private async Task ToggleTweetAsFavoriteAsync(Tweet tweet, bool isFavorite)
        {
            tweet.IsFavorite = isFavorite;

            int rows = await this.database.UpdateAsync(tweet).ConfigureAwait(false);
            if (rows > 0)
            {
                this.OnFavoriteTweetChanged(tweet);
            }

            if (isFavorite)
            {
                await this.oneCmsApiService.Value.AddFavoriteAsync(tweet.TweetId).ConfigureAwait(false);
            }
            else
            {
                await this.oneCmsApiService.Value.DeleteFavoriteAsync(tweet.TweetId).ConfigureAwait(false);
            }
        }
    }
}
