/*
 * Stores a user account and keeps the account kind in two forms: an enum that the store ignores
 * and text that it saves. Setting AccountType writes the matching text. The text setter parses
 * that text back into the enum, so the two stay aligned whichever side is set.
 */
using System;
using SQLite.Net.Attributes;

namespace One.App.Common.Data.Models
{
    public class User
    {
        private AppAccountType accountType;
        private string accountTypeStr;

        public enum AppAccountType
        {
            Twitter,
            Facebook,
            LinkedIn,
            Brasafen
        }

        [Ignore]
        public AppAccountType AccountType
        {
            get
            {
                return accountType;
            }
            set
            {
                accountType = value;
                // Each of the four named kinds maps to its text; a value outside them leaves
                // AccountTypeStr unchanged.
                switch (value)
                {
                    case AppAccountType.Twitter:
                        AccountTypeStr = "Twitter";
                        break;
                    case AppAccountType.Facebook:
                        AccountTypeStr = "Facebook";
                        break;
                    case AppAccountType.LinkedIn:
                        AccountTypeStr = "LinkedIn";
                        break;
                    case AppAccountType.Brasafen:
                        AccountTypeStr = "BRASAFEN";
                        break;
                }
            }
        }

        /// <summary>
        /// The private setter lets only AccountType and the store choose this text; a text read
        /// from the store sets the enum too, so text and enum stay in step.
        /// </summary>
        public string AccountTypeStr
        {
            get
            {
                return accountTypeStr;
            }
            private set
            {
                accountTypeStr = value;
                // Parsing ignores case, so the stored text BRASAFEN reads back as Brasafen. Text
                // that does not parse, including null, sets accountType to its default, Twitter.
                Enum.TryParse(value, true, out accountType);
            }
        }

        public string EmailAddress { get; set; }

        public string HashedPassword { get; set; }

        public string LinkedInId { get; set; }

        public bool LoggedIn { get; set; }

        public string Name { get; set; }

        public string TwitterUsername { get; set; }

        [PrimaryKey]
        public int UserId { get; set; }
    }
}
