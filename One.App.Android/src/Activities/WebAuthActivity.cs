/*
 * Runs a LinkedIn or Twitter sign-in page in a WebView and returns the outcome to the caller
 * through SetResult. Once a page under the callback URL finishes loading, the activity reads the
 * page's JavaScript variables by injecting console.log calls one at a time: status, then userId,
 * then deviceToken. Each reply arrives through the chrome client's console event and triggers the
 * next request. The user ID and token form LoginResponse, which OnResult packs into the result
 * intent with the auth type before finishing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using One.App.Common;
using One.App.Android.UI;
using Java.Lang;
using One.Cms.Api.Models;

namespace One.App.Android.Activities
{
    [Activity(Label = "WebAuthActivity")]
    class WebAuthActivity : Activity
    {
        /// <summary>
        /// These prefixes tag each console message so HandleJsConsoleLog can tell which of the
        /// three values it carries.
        /// </summary>
        private const string StatusKey = "status=";
        private const string UserIdKey = "userId=";
        private const string DeviceTokenKey = "deviceToken=";

        /// <summary>
        /// URL of the provider's sign-in page; the callback page is this URL plus "Callback".
        /// </summary>
        private string authUrl;
        private WebView webView;
        private OneWebViewClient webViewClient;
        private OneWebChromeClient webChromeClient;

        /// <summary>
        /// Kept between console callbacks because userId and deviceToken arrive in separate
        /// messages.
        /// </summary>
        private int userId;
        private string deviceToken;

        public enum AuthTypes
        {
            None,
            Facebook,
            Twitter,
            LinkedIn
        }

        public AuthTypes AuthType { get; private set; }
        
        public LoginResponse LoginResponse { get; private set; }
        
        protected virtual void HandlePageFinished(object sender, EventArgs args)
        {
            // Only URLs that start with the callback address go on; for example, with authUrl
            // ending in "Twitter", only URLs starting with that base plus "TwitterCallback"
            // trigger the status query.
            if (webView.Url == null || !webView.Url.StartsWith(authUrl + "Callback")) return;
            // The literal prefix is joined with the page's status variable, so the logged text
            // reads like status=OK.
            webView.LoadUrl(string.Format("javascript:console.log('{0}'+ status);", StatusKey));
        }

        protected void HandleJsConsoleLog(object sender, EventArgs args)
        {
            var jsMessage = webChromeClient.JsConsoleMessage;
            if (jsMessage.StartsWith(StatusKey))
            {
                // Double quotes are removed, so a quoted "OK" still matches.
                var status = jsMessage.Substring(StatusKey.Length).Replace("\"", string.Empty);
                // Any status other than Cancel or OK is ignored, and the activity stays open.
                switch (status)
                {   
                    case "Cancel":
                        OnResult(Result.Canceled);
                        break;
                    case "OK":
                        webView.LoadUrl(string.Format("javascript:console.log('{0}'+ userId);", UserIdKey));
                        break;
                }
            }
            else if (jsMessage.StartsWith(UserIdKey))
            {
                // The text after the prefix must be an integer for int.Parse.
                userId = int.Parse(jsMessage.Substring(UserIdKey.Length).Replace("\"", string.Empty));
                webView.LoadUrl(string.Format("javascript:console.log('{0}'+ deviceToken);", DeviceTokenKey));
            }
            else if (jsMessage.StartsWith(DeviceTokenKey))
            {
                deviceToken = jsMessage.Substring(DeviceTokenKey.Length).Replace("\"", string.Empty);

                // Without a nonzero user ID and a non-blank token, LoginResponse stays null but
                // the result is still Ok, so the caller receives user ID 0 and a null token.
                if (userId != 0 && !string.IsNullOrWhiteSpace(deviceToken))
                {
                    LoginResponse = new LoginResponse {DeviceToken = deviceToken, UserId = userId};
                }

                OnResult(Result.Ok);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.activity_web_auth);

            if (Intent.Extras != null && Intent.Extras.ContainsKey(IntentExtras.AuthType))
            {
                // Without the extra, AuthType keeps its default None, which the switch below
                // rejects.
                AuthType = (AuthTypes)Intent.Extras.GetInt(IntentExtras.AuthType);
            }

            switch (AuthType)
            {
                case AuthTypes.LinkedIn:
                    Title = GetString(Resource.String.button_login_with_linkedin);
                    authUrl = Config.OneCmsAuthBaseUrl + "LinkedIn";
                    break;
                case AuthTypes.Twitter:
                    Title = GetString(Resource.String.button_login_with_twitter);
                    authUrl = Config.OneCmsAuthBaseUrl + "Twitter";
                    break;
                // None and Facebook have no URL here and end creation with an exception.
                default:
                    throw new Java.Lang.Exception("Invalid authType");
            }

            webView = FindViewById<WebView>(Resource.Id.auth_webview);
            webViewClient = new OneWebViewClient();
            webViewClient.PageFinished += HandlePageFinished;

            webChromeClient = new OneWebChromeClient();
            webChromeClient.JsConsoleLog += HandleJsConsoleLog;

            // Settings
            webView.Settings.UseWideViewPort = true;
            webView.Settings.BuiltInZoomControls = true;
            webView.Settings.SetSupportZoom(true);
            // JavaScript must be on for the injected console.log calls to run.
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.LoadWithOverviewMode = true;

            webView.SetWebViewClient(webViewClient);
            webView.SetWebChromeClient(webChromeClient);
            webView.LoadUrl(authUrl);
        }

        protected virtual void OnResult(Result result)
        {
            var intent = new Intent();
            // When LoginResponse is null, the extras carry 0 and null.
            intent.PutExtra(IntentExtras.UserId, LoginResponse != null ? LoginResponse.UserId : 0);
            intent.PutExtra(IntentExtras.DeviceToken, LoginResponse != null ? LoginResponse.DeviceToken : null);
            intent.PutExtra(IntentExtras.AuthType, (int) AuthType);

            SetResult(result, intent);
            // Finish is posted to the UI thread because this can be reached from a console
            // callback.
            RunOnUiThread(Finish);
        }
    }
}
