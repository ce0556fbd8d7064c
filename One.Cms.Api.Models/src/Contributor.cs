/*
 * Carries a contributor's profile fields as plain settable properties, with no validation or
 * logic.
 */
using System.Collections.Generic;

namespace One.Cms.Api.Models{
    public class Contributor
    {
        public string Bio { get; set; }
        public int ContributorId { get; set; }
        public string EmailAddress { get; set; }
        public bool IsFeatured { get; set; }
        public string LinkedInProfileUrl { get; set; }
        public string LinkedInProfileId { get; set; }
        public string Name { get; set; }
        public string PhoneNumber { get; set; }
        public string PhotoUrl { get; set; }
        public string Position { get; set; }
        public string TwitterUsername { get; set; }
        /// <summary>
        /// This is null unless assigned, and as an IEnumerable it may be a lazy sequence that runs
        /// again on each enumeration.
        /// </summary>
        public IEnumerable<Tweet> Tweets { get; set; }
    }
}
