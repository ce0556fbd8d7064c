/*
 * Shared-preference keys used across the app, for example the stored GCM registration ID read
 * after a password reset.
 */
namespace One.App.Android
{
    class Constants
    {
        public const string FirstRunHelpShownPref = "FirstRunHelpShownMain";
        public const string FirstRunTermsAcceptedPref = "FirstRunTermsAccepted";
        public const string PropertyAppVersion = "AppVersion";
        public const string PropertyRegistrationId = "RegistrationId";
    }
}
