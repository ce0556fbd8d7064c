/*
 * Detail kinds start at one, so default zero matches no member.
 */
namespace One.App.Common
{
    public enum TweetDetailType
    {
        All = 1,
        Category = 2,
        Contributor = 3,
        Favorites = 4,
        Featured = 5
    }
}
