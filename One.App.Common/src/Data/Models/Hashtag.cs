/*
 * A stored hashtag row keyed by TweetHashtag and linked to its tweet through TweetId.
 */
using SQLite.Net.Attributes;

namespace One.App.Common.Data.Models
{
    public class Hashtag
    {
        public string Text { get; set; }

        [PrimaryKey]
        public string TweetHashtag { get; set; }

        public string TweetId { get; set; }
    }
}
