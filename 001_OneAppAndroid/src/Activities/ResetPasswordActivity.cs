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

            SetContentView(Resource.Layout.ResetPasswordActivity);

            oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;

            email = FindViewById<EditText>(Resource.Id.email_edittext);
            code = FindViewById<EditText>(Resource.Id.confirmation_code_edittext);
            password = FindViewById<EditText>(Resource.Id.password_edittext);
            password2 = FindViewById<EditText>(Resource.Id.password_edittext2);

            var sendButton = FindViewById<Button>(Resource.Id.send_button);
            var cancelButton = FindViewById<Button>(Resource.Id.cancel_button);

            if (Intent.Extras != null && Intent.Extras.ContainsKey("emailAddress"))
            {
                email.Text = Intent.Extras.GetString("emailAddress");
            }

            sendButton.Click += HandleSendButtonClicked;
            cancelButton.Click += (sender, args) => Finish();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so the user sees one alert at a time.
        /// </summary>
        async void HandleSendButtonClicked(object sender, EventArgs e)
        {
            // Only a rough format check: the address needs an '@' and a '.' anywhere in it.
            if (string.IsNullOrWhiteSpace(email.Text) || !email.Text.Contains("@") || !email.Text.Contains("."))
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.registration_error_email));
                return;
            }
            
            if (string.IsNullOrWhiteSpace(code.Text))
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.resetpassword_error_code));
                return;
            }

            // A password needs at least 6 characters; only the first field's length is checked, as
            // the match test below covers the second.
            if (string.IsNullOrWhiteSpace(password.Text) || string.IsNullOrWhiteSpace(password2.Text) || password.Text.Length < 6)
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.forgotpassword_error_password));
                return;
            }

            if (password.Text != password2.Text)
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.registration_error_passwords));
                return;
            }

            var loginResponse = await oneCmsApiService.Value.ResetPassword(email.Text, code.Text, password.Text);

            // A null response covers every failed reset, and the user stays on this screen to try
            // again.
            if (loginResponse == null)
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.signinactivity_error_snackbar));
                return;
            }

            Utils.Utils.ShowAlert(this, InterfaceText.Titles.Success, GetString(Resource.String.resetpasswordactivity_ready_alert));

            // Password reset succeeded. Save user ID and device token so the user won't have to login again.
            var preferences = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private);
            var editor = preferences.Edit();
            
            editor.PutInt("LoginUserId", loginResponse.UserId);
            editor.PutString("LoginDeviceToken", loginResponse.DeviceToken);
            
            // Commit writes synchronously, so the values are stored before MainActivity starts.
            editor.Commit();

            // Save user ID and device token to service.
            oneCmsApiService.Value.SetAuthorization(loginResponse.UserId, loginResponse.DeviceToken);

            // Open main page.
            var intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            // Finish removes this screen, so Back from the main page does not return to it.
            Finish();
        }
    }
}
