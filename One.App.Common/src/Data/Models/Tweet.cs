/*
 * Describes a stored tweet and a link row between tweets and categories. Category, Contributor and
 * Hashtags are marked Ignore, so the store keeps only the ids, and these objects must be filled in
 * separately. Only IsFavorite raises PropertyChanged, and only when its value changes.
 */
using System;
using System.Collections.Generic;
using One.Cms.Api.Models;
using SQLite.Net.Attributes;

namespace One.App.Common.Data.Models
{
    public class Tweet : ModelChangeNotifier
    {
        private bool isFavorite;

        [Ignore]
        public Category Category { get; set; }
        public int CategoryId { get; set; }

        [Ignore]
        public Contributor Contributor { get; set; }
        public int ContributorId { get; set; }

        public DateTime CreationDate { get; set; }

        [Ignore]
        public List<Hashtag> Hashtags { get; set; }

        public bool IsFavorite
        {
            get
            {
                return isFavorite;
            }
            set
            {
                if (value == isFavorite)
                    return;
                isFavorite = value;
                NotifyPropertyChanged(nameof(IsFavorite), isFavorite);
            }
        }

        public bool IsFeatured { get; set; }
        public string LinkReadableUrl { get; set; }
        public string LinkedDomain { get; set; }
        public string LinkedImageUrl { get; set; }
        public string LinkedShortUrl { get; set; }
        public string LinkedTitle { get; set; }
        public string LinkedType { get; set; }
        public string LinkedUrl { get; set; }
        public string Status { get; set; }

        [PrimaryKey]
        public string TweetId { get; set; }

        /// <summary>
        /// Picks a link in order: the readable link, then the linked URL, then the tweet's own
        /// address built from Config.TweetUrl. Whitespace-only values count as missing. The last
        /// step reads Contributor, so Contributor must be loaded first.
        /// </summary>
        public string GetUrl()
        {
            if (!string.IsNullOrWhiteSpace(LinkReadableUrl))
                return LinkReadableUrl;
            if (!string.IsNullOrWhiteSpace(LinkedUrl))
                return LinkedUrl;
            return string.Format(Config.TweetUrl, Contributor.TwitterUsername, TweetId);
        }
    }

    /// <summary>
    /// Pairs one TweetId with one CategoryId under its own integer key.
    /// </summary>
    internal class TweetCategory
    {
        public int CategoryId { get; set; }
        
        [PrimaryKey]
        public int TweetCategoryId { get; set; }

        public string TweetId { get; set; }
    }
}
