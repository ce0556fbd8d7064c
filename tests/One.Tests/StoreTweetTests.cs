// TweetService's lists and its previous/next steps, on a real SQLite file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using One.App.Common;
using One.App.Common.Data.Models;
using Xunit;

namespace One.Tests
{
    public class StoreTweetTests
    {
        /// <summary>
        /// Start is one day back, so every tweet, even the one at minute 11, lies in the past. It
        /// is read once for the whole class.
        /// </summary>
        private static readonly DateTime Start = DateTime.Now.AddDays(-1);

        [Fact]
        public async Task Lists_hold_only_tweets_of_known_contributors_with_their_hashtags()
        {
            using (var services = new SharedServices())
            {
                await services.Database.InsertOrReplaceAllAsync(new object[]
                {
                    new Category { CategoryId = 1, Name = "News" },
                    new Contributor { ContributorId = 1, Name = "Ann" },
                    Tweet("known", 1, 1, 0, featured: true),
                    Tweet("plain", 1, 1, 1, featured: true),
                    Tweet("stranger", 1, 99, 2, featured: true),
                    new Hashtag { TweetHashtag = "k1", TweetId = "known", Text = "one" },
                    new Hashtag { TweetHashtag = "k2", TweetId = "known", Text = "two" },
                    new Hashtag { TweetHashtag = "s1", TweetId = "stranger", Text = "three" },
                });

                List<Tweet> tweets = (await services.Tweets.GetFeaturedTweetsAsync()).OrderBy(t => t.TweetId).ToList();

                Assert.Equal(new[] { "known", "plain" }, tweets.Select(t => t.TweetId));
                Assert.Equal(new[] { "one", "two" }, tweets[0].Hashtags.Select(h => h.Text).OrderBy(x => x));
                // A tweet with no hashtags gets an empty list, not null.
                Assert.Empty(tweets[1].Hashtags);
                Assert.All(tweets, t => Assert.Equal("Ann", t.Contributor.Name));
                Assert.All(tweets, t => Assert.Equal("News", t.Category.Name));
            }
        }

        [Fact]
        public async Task All_page_holds_the_50_newest_tweets_of_subscribed_categories()
        {
            using (var services = new SharedServices())
            {
                await services.Database.InsertOrReplaceAllAsync(new object[]
                {
                    new Category { CategoryId = 1, Name = "Mine", IsUserCategory = true, UserOrder = 0 },
                    new Category { CategoryId = 2, Name = "Other", UserOrder = int.MaxValue },
                    new Contributor { ContributorId = 1, Name = "Ann" },
                });
                // Category "Mine" holds 60 tweets at minutes 0-59. The 5 tweets of the
                // unsubscribed category are newer but must be left out.
                await services.Database.InsertOrReplaceAllAsync(Enumerable.Range(0, 60).Select(i => Tweet("m" + i, 1, 1, i)));
                await services.Database.InsertOrReplaceAllAsync(Enumerable.Range(60, 5).Select(i => Tweet("o" + i, 2, 1, i)));

                List<Tweet> tweets = await services.Tweets.GetAllSubscribedTweetsAsync();

                // Only the 50 newest tweets of the subscribed category remain, m59 down to m10.
                // The 10 oldest are cut off.
                Assert.Equal(Enumerable.Range(10, 50).Reverse().Select(i => "m" + i), tweets.Select(t => t.TweetId));
                Assert.All(tweets, t => Assert.True(t.Hashtags != null && t.Category.Name == "Mine" && t.Contributor.Name == "Ann"));
            }
        }

        /// <summary>
        /// Around tweet P (category 1, contributor 1, favorite, featured; categories 1 and 2 subscribed)
        /// each older and newer tweet is the nearest match of exactly one list; the tweets at either end,
        /// of a contributor not stored, match every list but are never a step.
        /// </summary>
        [Theory]
        [InlineData(TweetDetailType.All, "t4,t0", "n0,n4")]
        [InlineData(TweetDetailType.Category, "t0", "n4")]
        [InlineData(TweetDetailType.Contributor, "t1", "n3")]
        [InlineData(TweetDetailType.Favorites, "t2", "n2")]
        [InlineData(TweetDetailType.Featured, "t3", "n1")]
        public async Task Detail_steps_to_the_previous_and_next_tweet_of_its_list(TweetDetailType type, string previous, string next)
        {
            using (var services = new SharedServices())
            {
                await services.Database.InsertOrReplaceAllAsync(new object[]
                {
                    new Category { CategoryId = 1, Name = "One", IsUserCategory = true, UserOrder = 0 },
                    new Category { CategoryId = 2, Name = "Two", IsUserCategory = true, UserOrder = 1 },
                    new Category { CategoryId = 3, Name = "Three", UserOrder = int.MaxValue },
                    new Contributor { ContributorId = 1 },
                    new Contributor { ContributorId = 2 },
                    Tweet("t0", 1, 2, 0), Tweet("t1", 3, 1, 1), Tweet("t2", 3, 2, 2, favorite: true),
                    Tweet("t3", 3, 2, 3, featured: true), Tweet("t4", 2, 2, 4),
                    Tweet("P", 1, 1, 5, true, true),
                    Tweet("n0", 2, 2, 6), Tweet("n1", 3, 2, 7, featured: true), Tweet("n2", 3, 2, 8, favorite: true),
                    Tweet("n3", 3, 1, 9), Tweet("n4", 1, 2, 10),
                    Tweet("s0", 1, 99, -1, true, true), Tweet("s1", 1, 99, 11, true, true),
                });
                Tweet pivot = await services.Tweets.GetTweetByIdAsync("P");

                Assert.Equal(previous.Split(',')[0], (await services.Tweets.GetPreviousTweetAsync(pivot, type)).TweetId);
                Assert.Equal(next.Split(',')[0], (await services.Tweets.GetNextTweetAsync(pivot, type)).TweetId);
                Assert.Equal(previous, string.Join(",", await services.Tweets.Get25PreviousTweetIdsAsync(pivot, type)));
                Assert.Equal(next, string.Join(",", await services.Tweets.Get25NextTweetIdsAsync(pivot, type)));
                // The last tweet of each list has no further step, because the tweets beyond it
                // belong to the contributor that is not stored.
                Assert.Null(await services.Tweets.GetNextTweetAsync(await services.Tweets.GetTweetByIdAsync(next.Split(',').Last()), type));
                Assert.Null(await services.Tweets.GetPreviousTweetAsync(await services.Tweets.GetTweetByIdAsync(previous.Split(',').Last()), type));
            }
        }

        /// <summary>
        /// The fourth argument is the offset in minutes from Start and decides the order of the
        /// tweets. The two flags are positional in the pivot's call.
        /// </summary>
        private static Tweet Tweet(string id, int category, int contributor, int minute, bool favorite = false, bool featured = false)
        {
            return new Tweet
            {
                TweetId = id,
                CategoryId = category,
                ContributorId = contributor,
                CreationDate = Start.AddMinutes(minute),
                IsFavorite = favorite,
                IsFeatured = featured,
            };
        }
    }
}
