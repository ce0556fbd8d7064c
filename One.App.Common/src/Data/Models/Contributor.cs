/*
 * A stored contributor record keyed by ContributorId, holding contact details, profile links and
 * the options for showing their Twitter replies and retweets, with no behaviour beyond plain
 * properties.
 */
using SQLite.Net.Attributes;

namespace One.App.Common.Data.Models
{
    public class Contributor
    {
        [PrimaryKey]
        public int ContributorId { get; set; }

        public string EmailAddress { get; set; }
        public string Position { get; set; }
        public string LinkedInProfileUrl { get; set; }
        public string LinkedInProfileId { get; set; }
        public string Name { get; set; }
        public string PhoneNumber { get; set; }
        public string Resume { get; set; }
        public bool ShowTwitterReplies { get; set; }
        public bool ShowTwitterRetweets { get; set; }
        public string TwitterUsername { get; set; }
        public string ImageUrl { get; set; }
    }
}
