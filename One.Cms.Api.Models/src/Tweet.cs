/*
 * Describes one tweet as settable fields: author ids, flags, hashtags, category ids and link
 * details, with no logic tying them together.
 */
using System;
using System.Collections.Generic;

namespace One.Cms.Api.Models{
    public class Tweet{
        public int AuthorContributorId {get; set;}
        public int AuthorId {get; set;}
        /// <summary>
        /// An unset value is DateTime.MinValue with Kind Unspecified.
        /// </summary>
        public DateTime CreationDate {get; set;}
        public bool IsFavorite {get; set;}
        public bool IsFeatured {get; set;}
        /// <summary>
        /// Both lists are null until assigned, so callers must check before iterating.
        /// </summary>
        public List<string> HashTags {get; set;}
        public List<int> CategoryIds { get; set; }
        public string LinkDomain {get; set;}
        public string LinkImageUrl {get; set;}
        public string LinkReadableUrl { get; set; }
        public string LinkTitle { get; set; }
        public string LinkType { get; set; }
        public string LinkUrl { get; set; }
        public string ShortLinkUrl { get; set; }
        public string Status { get; set; }
        public string TweetId {get; set;}
    }
}
