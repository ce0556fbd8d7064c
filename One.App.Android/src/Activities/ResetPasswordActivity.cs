/*
 * Lets a user set a new password with a reset code. The send handler validates the form fields in
 * order and calls the CMS API. On success it stores the returned user ID and device token in
 * shared preferences and in the API service, then opens the main activity with the user already
 * signed in. The email field can be prefilled from an "emailAddress" intent extra, and Cancel just
 * finishes the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using One.App.Android.Utils;
using One.App.Common;
using One.App.Common.Services;
using One.Cms.Api.Models;

namespace One.App.Android.Activities
{
    [Activity(Label = "ResetPasswordActivity", Theme = "@style/LoginTheme")]
    class ResetPasswordActivity : BaseActivity
    {
        EditText code;
        EditText email;
        /// <summary>
        /// Set from the service locator in OnCreate, so it is null until then.
        /// </summary>
        Lazy<OneCmsApiService> oneCmsApiService;
        EditText password;
        EditText password2;

        protected override string ScreenName
        {
            get { return ScreenNames.ResetPasswordScreen; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_reset_password);

            oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;

            email = FindViewById<EditText>(Resource.Id.email);
            code = FindViewById<EditText>(Resource.Id.code);
            password = FindViewById<EditText>(Resource.Id.password);
            password2 = FindViewById<EditText>(Resource.Id.password2);

            var sendButton = FindViewById<Button>(Resource.Id.sendButton);
            var cancelButton = FindViewById<Button>(Resource.Id.cancelButton);

            // Extras may be absent entirely, so both the bundle and the key are checked before
            // prefilling.
            if (Intent.Extras != null && Intent.Extras.ContainsKey("emailAddress"))
            {
                email.Text = Intent.Extras.GetString("emailAddress");
            }

            sendButton.Click += HandleSendButtonClicked;
            cancelButton.Click += (sender, args) => Finish();
        }

        /// <summary>
        /// Each check shows an error alert and returns, so only the first failing rule is reported
        /// per press.
        /// </summary>
        async void HandleSendButtonClicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(email.Text) || !email.Text.Contains("@") || !email.Text.Contains("."))
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.error_email_address_invalid));
                return;
            }
            
            if (string.IsNullOrWhiteSpace(code.Text))
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.error_code_empty));
                return;
            }

            // Both fields must be non-blank and the first at least 6 characters; the equality
            // check below holds the second to the same length.
            if (string.IsNullOrWhiteSpace(password.Text) || string.IsNullOrWhiteSpace(password2.Text) || password.Text.Length < 6)
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.error_password_too_short));
                return;
            }

            if (password.Text != password2.Text)
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.error_passwords_do_not_match));
                return;
            }

            var loginResponse = await oneCmsApiService.Value.ResetPassword(email.Text, code.Text, password.Text);

            // A null response is treated as a rejected code, and nothing is stored.
            if (loginResponse == null)
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.error_code_invalid));
                return;
            }

            Utils.Utils.ShowAlert(this, InterfaceText.Titles.Success, GetString(Resource.String.success_password_changed));

            // Password reset succeeded. Save user ID and device token so the user won't have to login again.
            var preferences = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private);
            // Private-mode preferences named after the package; the GCM registration ID read below
            // comes from the same file.
            var editor = preferences.Edit();
            
            editor.PutInt("LoginUserId", loginResponse.UserId);
            editor.PutString("LoginDeviceToken", loginResponse.DeviceToken);
            
            // Commit writes synchronously, so the values are stored before the main activity
            // starts.
            editor.Commit();

            // Save user ID and device token to service.
            oneCmsApiService.Value.SetAuthorization(loginResponse.UserId, loginResponse.DeviceToken);
            // The registration update runs on a thread-pool thread and is not awaited here; an
            // empty string is sent if no ID was stored.
            System.Threading.ThreadPool.QueueUserWorkItem(async o => await oneCmsApiService.Value.UpdateGoogleDeviceRegistrationId(preferences.GetString(Constants.PropertyRegistrationId, string.Empty)));

            // Open main page.
            var intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            // Finishing removes this screen, so Back from the main activity does not return to it.
            Finish();
        }
    }
}
