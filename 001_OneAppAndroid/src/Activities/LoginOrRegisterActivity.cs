using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using One.App.Common.Services;
using System;
using One.App.Common.Models;
using One.App.Android.Utils;
using One.Cms.Api.Models;

namespace One.App.Android.Activities
{
	[Activity(Theme = "@style/LoginTheme")]
	class LoginOrRegisterActivity : BaseActivity
	{
		Lazy<AccountService> accountService;
		Lazy<OneCmsApiService> oneCmsApiService;

		protected override string ScreenName => Common.ScreenNames.LoginOrRegisterWithEmailScreen;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			var register = false;
			var extras = Intent.Extras;
			// Only an explicit "register" extra switches the screen to registration; a missing
			// extra or missing bundle leaves it on login.
			if ((extras != null) && extras.ContainsKey("register"))
			{
				register = extras.GetBoolean("register");
			}

			this.accountService = ServiceLocator.Instance.AccountService;
			this.oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;

			SetContentView(Resource.Layout.ActivityLoginOrRegisterWithEmail);

			var registerCheckBox = FindViewById<CheckBox>(Resource.Id.RegisterOrForgotCheckbox);
			var email = FindViewById<EditText>(Resource.Id.Email);
			var email2 = FindViewById<EditText>(Resource.Id.Email2);
			var password = FindViewById<EditText>(Resource.Id.Password);
			var password2 = FindViewById<EditText>(Resource.Id.Password2);
			var name = FindViewById<EditText>(Resource.Id.Name);
			var familyName = FindViewById<EditText>(Resource.Id.FamilyName);
			var acceptTerms = FindViewById<CheckBox>(Resource.Id.AcceptTerms);
			var cancelButton = FindViewById<Button>(Resource.Id.CancelButton);
			var loginButton = FindViewById<Button>(Resource.Id.LoginButton);
			var registerButton = FindViewById<Button>(Resource.Id.RegisterButton);
            var forgotPasswordButton = FindViewById<Button>(Resource.Id.ForgotPasswordButton);


            registerCheckBox.CheckedChange += (object sender, CheckBox.CheckedChangeEventArgs args) =>
			{
				// Registration-only fields and the login-only buttons are always shown in opposite
				// states, driven by the same checkbox value.
				email2.Visibility = password2.Visibility = name.Visibility = familyName.Visibility = acceptTerms.Visibility = registerButton.Visibility = args.IsChecked ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
				loginButton.Visibility = forgotPasswordButton.Visibility = args.IsChecked ? global::Android.Views.ViewStates.Gone : global::Android.Views.ViewStates.Visible;

				// The cancel button is anchored left of whichever action button is visible; when
				// the cancel button's parent is not a RelativeLayout the rule is skipped.
				var layoutParams = cancelButton.LayoutParameters as global::Android.Widget.RelativeLayout.LayoutParams;
				if (layoutParams != null)
				{
					layoutParams.AddRule(global::Android.Widget.LayoutRules.LeftOf, args.IsChecked ? Resource.Id.RegisterButton : Resource.Id.LoginButton);
				}
			};
			// Assigned after the handler is attached so the initial state lays out the views;
			// setting false on an unchecked box raises no event, so the layout's own defaults must
			// match login mode.
			registerCheckBox.Checked = register;

			cancelButton.Click += (object sender, EventArgs args) =>
			{
				this.Finish();
			};
			loginButton.Click += (object sender, EventArgs args) =>
			{
				this.Login(email.Text, password.Text);
			};
            forgotPasswordButton.Click += HandleForgotPasswordButtonClicked;
			registerButton.Click += (object sender, EventArgs args) =>
			{
				this.Register(email.Text, email2.Text, password.Text, password2.Text, name.Text, familyName.Text);
			};
		}

        void HandleForgotPasswordButtonClicked(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(ForgotPasswordActivity));
            this.StartActivity(intent);
        }

		/// <summary>
		/// Async void because it runs from a click handler; a null result from the service means
		/// the login failed.
		/// </summary>
		async void Login(string email, string password)
		{
			var login = await this.accountService.Value.LoginWithEmailAsync(email, password);
			if (login == null)
			{
				Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, InterfaceText.Texts.ErrorLogin);
			}
			else
			{
				Utils.Utils.ShowAlert(this, InterfaceText.Titles.Success, string.Format(InterfaceText.Texts.LoggedInAs, email));

				this.SetLoginAndNavigateToMain(login);
			}
		}

		async void Register(string email, string email2, string password, string password2, string name, string lastName)
		{
			var responseIdStringResource = 0;
			// A loose shape check: any text containing both "@" and "." passes, in any order.
			if (string.IsNullOrEmpty(email) || !email.Contains("@") || !email.Contains("."))
			{
				responseIdStringResource = Resource.String.RegisterEmailError;
			}
			else if (email != email2)
			{
				responseIdStringResource = Resource.String.RegisterEmail2Error;
			}
			else if (string.IsNullOrEmpty(password) || (password.Length < 6))
			{
				responseIdStringResource = Resource.String.RegisterPasswordError;
			}
			else if (password != password2)
			{
				responseIdStringResource = Resource.String.RegisterPassword2Error;
			}
			else if (string.IsNullOrEmpty(name) || (name.Length < 2))
			{
				responseIdStringResource = Resource.String.RegisterNameError;
			}
			else if (string.IsNullOrEmpty(lastName))
			{
				responseIdStringResource = Resource.String.RegisterFamilyNameError;
			}
			if (responseIdStringResource > 0)
			{
				Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, this.GetString(responseIdStringResource));
			}
			else
			{
				var login = await this.accountService.Value.RegisterWithEmailAsync(email, password, name, lastName);
				if (login == null)
				{
					Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, InterfaceText.Texts.ErrorRegister);
				}
				else
				{
					Utils.Utils.ShowAlert(this, InterfaceText.Titles.Success, string.Format(InterfaceText.Texts.RegistrationSucces, email));

					this.SetLoginAndNavigateToMain(login);
				}
			}
		}

		/// <summary>
		/// The session is committed synchronously before authorization is set and the main screen
		/// opens, so the stored user id and token are written before this screen finishes.
		/// </summary>
		void SetLoginAndNavigateToMain(LoginResponse login)
		{
			var preferences = Application.Context.GetSharedPreferences(this.ApplicationContext.PackageName, FileCreationMode.Private);
			var editor = preferences.Edit();
			editor.PutInt("LoginUserId", login.UserId);
			editor.PutString("LoginDeviceToken", login.DeviceToken);

			editor.Commit();

			this.oneCmsApiService.Value.SetAuthorization(login.UserId, login.DeviceToken);

			var intent = new Intent(this, typeof(MainActivity));
			this.StartActivity(intent);
			// Finishing removes this screen so Back from the main screen does not return here.
			this.Finish();
		}
	}
}
