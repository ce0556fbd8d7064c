/*
 * Presents the login screen and sends every successful path through Login, which stores the user
 * id and device token, authorizes the CMS API service and replaces this screen with MainActivity.
 * Twitter and LinkedIn go through WebAuthActivity, started for a result with request code 1, and
 * OnActivityResult reads the id, token and auth type from its extras. Facebook goes through the
 * SDK LoginButton: once user info arrives, its callback calls OnFbLoggedIn, which trades the
 * session access token for app credentials through AccountService. Each lifecycle override calls
 * the base and then forwards to the Facebook UiLifecycleHelper, which needs every one of those
 * calls.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using One.App.Android.Utils;
using One.App.Common;
using One.App.Common.Services;
using One.Cms.Api.Models;
using Xamarin.Facebook;
using Xamarin.Facebook.Model;
using Xamarin.Facebook.Widget;

namespace One.App.Android.Activities
{
    [Activity(Label = "LoginActivity", Theme = "@style/LoginTheme")]
    class LoginActivity : BaseActivity
    {
        /// <summary>
        /// Lazy defers building each service until Value is first read, in OnFbLoggedIn or Login.
        /// </summary>
        private readonly Lazy<AccountService> accountService;
        /// <summary>
        /// Built in the constructor so the same instance is ready to hand to UiLifecycleHelper in
        /// OnCreate.
        /// </summary>
        private readonly Session.IStatusCallback facebookCallback;
        private readonly Lazy<OneCmsApiService> oneCmsApiService;

        private LoginButton facebookLoginButton;
        /// <summary>
        /// Assigned in OnCreate; the other lifecycle overrides and OnActivityResult use it without
        /// a null check.
        /// </summary>
        private UiLifecycleHelper facebookUiHelper;

        public LoginActivity()
        {
            accountService = ServiceLocator.Instance.AccountService;
            oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;
            facebookCallback = new FbStatusCallback(this);
        }

        protected override string ScreenName
        {
            get { return ScreenNames.LoginScreen; }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Forwarded before the request-code check so results meant for the Facebook SDK reach
            // it whatever their code.
            facebookUiHelper.OnActivityResult(requestCode, (int) resultCode, data);

            // Only request code 1, used by StartWebAuthActivity, carries credentials; canceled or
            // failed web logins return without a message.
            if (requestCode != 1 || resultCode != Result.Ok)
                return;

            int userId = data.Extras.GetInt(IntentExtras.UserId);
            string deviceToken = data.Extras.GetString(IntentExtras.DeviceToken);
            // Any value other than Twitter selects the LinkedIn message below.
            var authType = (WebAuthActivity.AuthTypes) data.Extras.GetInt(IntentExtras.AuthType);

            // A missing UserId extra reads as 0, so login needs both a positive id and a non-blank
            // token.
            if (userId > 0 && !string.IsNullOrWhiteSpace(deviceToken))
            {
                string message = authType == WebAuthActivity.AuthTypes.Twitter
                    ? InterfaceText.Texts.LoggedInAsTwitterUser
                    : InterfaceText.Texts.LoggedInAsLinkedInUser;

                RunOnUiThread(() =>
                {
                    Utils.Utils.ShowAlert(this, InterfaceText.Titles.Success, message);
                });
                // Login finishes this activity after starting MainActivity, so nothing may follow
                // this call.
                Login(userId, deviceToken);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_login);

            // Closing and clearing any open session means the user must go through Facebook login
            // again on this screen.
            var activeSession = Session.ActiveSession;
            if (!ReferenceEquals(activeSession, null))
            {
                activeSession.CloseAndClearTokenInformation();
            }

            facebookUiHelper = new UiLifecycleHelper(this, facebookCallback);
            facebookUiHelper.OnCreate(bundle);

            //Login buttons
            View facebookButton = FindViewById(Resource.Id.loginWithFacebookButton);
            facebookLoginButton = FindViewById<LoginButton>(Resource.Id.fbLoginButton);

            View twitterButton = FindViewById(Resource.Id.loginWithTwitterButton);

            View linkedInButton = FindViewById(Resource.Id.loginWithLinkedInButton);
            View brasafenButton = FindViewById(Resource.Id.loginWithBrasafenButton);
            View registerButton = FindViewById(Resource.Id.registerAccountButton);
            View withoutButton = FindViewById(Resource.Id.loginWithoutAccountButton);

            var brasafenTextView = FindViewById<TextView>(Resource.Id.login_btn_brasafen_text);

            // Facebook success is detected when user info is fetched; the status callback only
            // reports errors.
            facebookLoginButton.UserInfoChangedCallback = new FbUserInfoChangedCallback(this);

            InitializeSocialMediaButton(facebookButton, Resource.Drawable.facebook_button, Resource.Drawable.icon_facebook, Resource.String.button_login_with_facebook);
            InitializeSocialMediaButton(twitterButton, Resource.Drawable.twitter_button, Resource.Drawable.icon_twitter, Resource.String.button_login_with_twitter);
            InitializeSocialMediaButton(linkedInButton, Resource.Drawable.linkedin_button, Resource.Drawable.icon_linkedin, Resource.String.button_login_with_linkedin);
            // Lets links inside this text respond to taps.
            brasafenTextView.MovementMethod = LinkMovementMethod.Instance;

            twitterButton.Click += HandleLoginWithTwitterButtonClicked;
            facebookButton.Click += HandleLoginWithFacebookButtonClicked;
            linkedInButton.Click += HandleLoginWithLinkedInButtonClicked;
            brasafenButton.Click += HandleLoginWithBrasafenButtonClicked;
            registerButton.Click += HandleRegisterAccountButtonClicked;
            withoutButton.Click += HandleLoginWithoutAccountButtonClicked;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            facebookUiHelper.OnDestroy();
        }

        protected override void OnPause()
        {
            base.OnPause();
            facebookUiHelper.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
            facebookUiHelper.OnResume();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            facebookUiHelper.OnSaveInstanceState(outState);
        }

        private void HandleLoginWithFacebookButtonClicked(object sender, EventArgs e)
        {
            // The styled button forwards its click to the SDK LoginButton, which runs the Facebook
            // login flow.
            facebookLoginButton.CallOnClick();
        }

        private void HandleLoginWithBrasafenButtonClicked(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof (LoginOrRegisterActivity));
            StartActivity(intent);
        }

        private void HandleLoginWithLinkedInButtonClicked(object sender, EventArgs e)
        {
            StartWebAuthActivity(WebAuthActivity.AuthTypes.LinkedIn);
        }

        private void HandleLoginWithTwitterButtonClicked(object sender, EventArgs e)
        {
            StartWebAuthActivity(WebAuthActivity.AuthTypes.Twitter);
        }

        private void HandleLoginWithoutAccountButtonClicked(object sender, EventArgs e)
        {
            // A user id of -1 and an empty token are stored and sent to the API just like real
            // credentials.
            Login(-1, string.Empty);
        }

        private void HandleRegisterAccountButtonClicked(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof (LoginOrRegisterActivity));
            // Opens the same activity as the Brasafen button; only this extra tells the two apart.
            intent.PutExtra("register", true);
            StartActivity(intent);
        }

        /// <summary>
        /// Expects a ViewGroup with an ImageView at index 0 and a TextView at index 1; any other
        /// View only gets its background.
        /// </summary>
        private void InitializeSocialMediaButton(View button, int backgroundResource, int iconResource, int textResource)
        {
            button.SetBackgroundResource(backgroundResource);

            var viewGroup = button as ViewGroup;
            if (ReferenceEquals(viewGroup, null))
            {
                return;
            }

            var image = (ImageView) viewGroup.GetChildAt(0);
            var text = (TextView) viewGroup.GetChildAt(1);

            image.SetImageResource(iconResource);
            text.Text = GetString(textResource);
        }

        /// <summary>
        /// Every login path ends here, including the no-account path with -1 and an empty token.
        /// </summary>
        private void Login(int userId, string deviceToken)
        {
            ISharedPreferences sharedPreferences = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private);
            ISharedPreferencesEditor editor = sharedPreferences.Edit();

            editor.PutInt("LoginUserId", userId);
            editor.PutString("LoginDeviceToken", deviceToken);
            // Commit writes synchronously, so the stored credentials exist before MainActivity
            // starts.
            editor.Commit();

            oneCmsApiService.Value.SetAuthorization(userId, deviceToken);

            // Falls back to an empty string when no registration id has been stored, and that
            // value is still sent.
            string registrationId = sharedPreferences.GetString(Constants.PropertyRegistrationId, string.Empty);
            // Queued on a pool thread and not awaited, so the navigation below does not wait for
            // this update.
            ThreadPool.QueueUserWorkItem(async o => await oneCmsApiService.Value.UpdateGoogleDeviceRegistrationId(registrationId));

            var intent = new Intent(this, typeof (MainActivity));
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Runs when FbUserInfoChangedCallback reports a user; the session must also be open,
        /// otherwise an error alert is shown.
        /// </summary>
        private async void OnFbLoggedIn(IGraphUser user)
        {
            if (ReferenceEquals(user, null) || ReferenceEquals(Session.ActiveSession, null) || !Session.ActiveSession.IsOpened)
            {
                Utils.Utils.ShowAlert(this, GetString(Resource.String.title_error), GetString(Resource.String.error_facebook_login));
                return;
            }

            // Trades the Facebook access token for the app's own user id and device token.
            LoginResponse response = await accountService.Value.LoginWithFacebookAsync(Session.ActiveSession.AccessToken);
            // A null response is the only failure signal checked here.
            if (ReferenceEquals(response, null))
            {
                // Marshalled to the UI thread because the code after the await may not be running
                // on it.
                RunOnUiThread(() =>
                {
                    Utils.Utils.ShowAlert(this, GetString(Resource.String.title_error), GetString(Resource.String.error_facebook_login));
                });
                
                return;
            }

            Utils.Utils.ShowAlert(this, GetString(Resource.String.title_success), InterfaceText.Texts.LoggedInAsFacebookUser);
            Login(response.UserId, response.DeviceToken);
        }

        /// <summary>
        /// Only cancellation and authorization exceptions raise an alert; other states and
        /// exceptions are ignored here.
        /// </summary>
        private void OnFbSessionStateChanged(Session session, SessionState state, Exception exception)
        {
            if (exception is FacebookOperationCanceledException ||
                exception is FacebookAuthorizationException)
            {
                Utils.Utils.ShowAlert(this, GetString(Resource.String.title_error), GetString(Resource.String.error_facebook_login));
            }
        }

        private void StartWebAuthActivity(WebAuthActivity.AuthTypes authType)
        {
            var intent = new Intent(this, typeof (WebAuthActivity));
            intent.PutExtra(IntentExtras.AuthType, (int) authType);

            // This request code must match the check in OnActivityResult.
            StartActivityForResult(intent, 1);
        }

        /// <summary>
        /// Forwards the Java status-callback interface to the owning activity; Java interfaces
        /// implemented in Xamarin must derive from Java.Lang.Object.
        /// </summary>
        private class FbStatusCallback : Java.Lang.Object, Session.IStatusCallback
        {
            private readonly LoginActivity owner;

            public FbStatusCallback(LoginActivity owner)
            {
                this.owner = owner;
            }

            public void Call(Session session, SessionState state, Java.Lang.Exception exception)
            {
                owner.OnFbSessionStateChanged(session, state, exception);
            }
        }

        private class FbUserInfoChangedCallback : Java.Lang.Object, LoginButton.IUserInfoChangedCallback
        {
            private readonly LoginActivity owner;

            public FbUserInfoChangedCallback(LoginActivity owner)
            {
                this.owner = owner;
            }

            public void OnUserInfoFetched(IGraphUser user)
            {
                // Null users are dropped here, so OnFbLoggedIn's null-user alert is never reached
                // through this path.
                if (!ReferenceEquals(user, null))
                {
                    owner.OnFbLoggedIn(user);
                }
            }
        }
    }
}
