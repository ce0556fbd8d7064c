/*
 * Gathers the external endpoints: fixed Google Analytics and push sender ids, and Twitter format
 * strings that take a user name and, for a tweet, a status id. The CMS addresses each append a
 * fixed path to one base URL, which falls back to a local address when the variable is unset or
 * blank.
 */
using System;

namespace One.App.Common
{
    /// <summary>
    /// Addresses and ids of the services the app talks to. Both CMS addresses come from the setting
    /// ONE_CMS_URL, read on each use.
    /// </summary>
    public static class Config
    {
        public const string GoogleAnalyticsTrackingId = "UA-00000000-1";
        public const string GoogleSenderId = "000000000000";
        public const string TweetUrl = "https://twitter.com/{0}/status/{1}";
        public const string TwitterUserUrl = "https://twitter.com/{0}";

        public static string OneCmsApiBaseUrl
        {
            get { return OneCmsUrl + "api/"; }
        }

        public static string OneCmsAuthBaseUrl
        {
            get { return OneCmsUrl + "auth/"; }
        }

        public static string PrivacyPolicyUrl
        {
            get { return OneCmsUrl + "privacy"; }
        }

        public static string TermsOfUseUrl
        {
            get { return OneCmsUrl + "terms"; }
        }

        private static string OneCmsUrl
        {
            get
            {
                string url = Environment.GetEnvironmentVariable("ONE_CMS_URL");
                if (string.IsNullOrWhiteSpace(url))
                {
                    url = "http://localhost:5080/";
                }

                // Adds the slash that a base without one lacks, so the appended paths are never
                // glued onto the host or port.
                return url.EndsWith("/") ? url : url + "/";
            }
        }
    }
}
