/*
 * Wraps one TweetId string, which stays null until a value is set.
 */
namespace One.Cms.Api.Models{
    public class FavoriteTweet
    {
        public string TweetId { get; set; }
    }
}
