namespace One.App.Android
{
    /// <summary>
    /// Intent extra key names, shared by the activities that write and read them.
    /// </summary>
    static class IntentExtras
    {
        public const string AuthType = "AuthType";
        public const string ContributorId = "ContributorId";
        public const string DeviceToken = "DeviceToken";
        public const string TweetDetailType = "TweetDetailType";
        public const string TweetId = "TweetId";
        public const string UserId = "UserId";
    }
}
