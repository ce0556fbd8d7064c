/*
 * Handles the first step of a password reset. The send button checks the typed address, asks the
 * CMS service to send a code and, on a non-null answer, opens ResetPasswordActivity with the
 * address. The second button opens ResetPasswordActivity with no address, and cancel closes the
 * screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using One.App.Android.Utils;
using One.App.Common;
using One.App.Common.Services;

namespace One.App.Android.Activities
{
    /// <summary>
    /// Asks the server to mail a reset code, then opens ResetPasswordActivity with the address.
    /// </summary>
    [Activity(Label = "ForgotPasswordActivity", Theme = "@style/LoginTheme")]
    class ForgotPasswordActivity : BaseActivity
    {
        EditText email;
        Lazy<OneCmsApiService> oneCmsApiService;

        protected override string ScreenName
        {
            get { return ScreenNames.PasswordForgotScreen; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_forgot_password);

            oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;

            email = FindViewById<EditText>(Resource.Id.email);

            var sendButton = FindViewById<Button>(Resource.Id.sendButton);
            var hasCodeButton = FindViewById<Button>(Resource.Id.hasCodeButton);
            var cancelButton = FindViewById<Button>(Resource.Id.cancelButton);

            sendButton.Click += HandleSendButtonClicked;
            hasCodeButton.Click += (sender, args) => StartActivity(new Intent(this, typeof(ResetPasswordActivity)));
            cancelButton.Click += (sender, args) => Finish();
        }

        async void HandleSendButtonClicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(email.Text) || !email.Text.Contains("@") || !email.Text.Contains("."))
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, GetString(Resource.String.error_email_address_invalid));
                return;
            }

            // Only a null reply counts as failure and shows the generic error; any other value
            // goes on to the reset screen.
            if (await oneCmsApiService.Value.ForgotPassword(email.Text) == null)
            {
                Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, InterfaceText.Texts.Error);
                return;
            }

            var intent = new Intent(this, typeof(ResetPasswordActivity));
            // ResetPasswordActivity has to read this exact key, and this screen stays open
            // underneath it.
            intent.PutExtra("emailAddress", email.Text);
            StartActivity(intent);
        }
    }
}
