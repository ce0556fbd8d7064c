/*
 * Holds the app's services behind Lazy wrappers in one static Instance, which stays null until
 * assigned. Each service is built on the first read of its Value, as in
 * ServiceLocator.Instance.TweetService.Value.
 */
using One.App.Common.Services;
using System;

namespace One.App.Android.Utils
{
    public class ServiceLocator
    {
        public ServiceLocator(
            Lazy<AccountService> accountService,
            Lazy<CategoryService> categoryService,
            Lazy<OneCmsApiService> oneCmsApiService,
            Lazy<TweetService> tweetService)
        {
            TweetService = tweetService;
            OneCmsApiService = oneCmsApiService;
            CategoryService = categoryService;
            AccountService = accountService;
        }

        public static ServiceLocator Instance { get; set; }

        public Lazy<AccountService> AccountService { get; private set; }
        public Lazy<CategoryService> CategoryService { get; private set; }
        public Lazy<OneCmsApiService> OneCmsApiService { get; private set; }
        public Lazy<TweetService> TweetService { get; private set; }
    }
}
