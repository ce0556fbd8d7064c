/*
 * Drives an email login screen that also serves as a registration form. A checkbox switches which
 * fields and buttons are visible, and an intent extra named "register" sets its starting state.
 * Login and registration each call the account service and show an alert with the outcome. On a
 * non-null response, a shared step stores the user id and device token, authorizes the CMS API
 * service, sends the stored push registration id in the background, and opens MainActivity while
 * closing this screen. Registration input is checked locally first, and the first failed check
 * stops the request.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using One.App.Common.Services;
using System;
using One.App.Android.Utils;
using One.Cms.Api.Models;

namespace One.App.Android.Activities
{
	[Activity(Theme = "@style/LoginTheme")]
	class LoginOrRegisterActivity : BaseActivity
	{
		/// <summary>
		/// Both services are taken from ServiceLocator in OnCreate; Value is first read when a
		/// button action runs, not while the screen is built.
		/// </summary>
		Lazy<AccountService> accountService;
		Lazy<OneCmsApiService> oneCmsApiService;

		protected override string ScreenName => Common.ScreenNames.LoginOrRegisterWithEmailScreen;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Stays in login mode when there are no extras or no "register" key.
			var register = false;
			var extras = Intent.Extras;
			if ((extras != null) && extras.ContainsKey("register"))
			{
				register = extras.GetBoolean("register");
			}

			this.accountService = ServiceLocator.Instance.AccountService;
			this.oneCmsApiService = ServiceLocator.Instance.OneCmsApiService;

			SetContentView(Resource.Layout.activity_login_or_register);

			var registerCheckBox = FindViewById<CheckBox>(Resource.Id.checkbox);
			var email = FindViewById<EditText>(Resource.Id.email);
			var email2 = FindViewById<EditText>(Resource.Id.email2);
			var password = FindViewById<EditText>(Resource.Id.password);
			var password2 = FindViewById<EditText>(Resource.Id.password2);
			var name = FindViewById<EditText>(Resource.Id.name);
			var familyName = FindViewById<EditText>(Resource.Id.familyName);
			var acceptTerms = FindViewById<CheckBox>(Resource.Id.acceptTerms);
			var cancelButton = FindViewById<Button>(Resource.Id.cancelButton);
			var loginButton = FindViewById<Button>(Resource.Id.loginButton);
			var registerButton = FindViewById<Button>(Resource.Id.registerButton);
            var forgotPasswordButton = FindViewById<Button>(Resource.Id.forgotPasswordButton);


            // Attached before Checked is set below, so setting it to true runs this handler.
            // CheckedChange fires only on an actual change, so when it stays false the layout's
            // own starting visibility applies.
            registerCheckBox.CheckedChange += (object sender, CheckBox.CheckedChangeEventArgs args) =>
			{
				email2.Visibility = password2.Visibility = name.Visibility = familyName.Visibility = acceptTerms.Visibility = registerButton.Visibility = args.IsChecked ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
				loginButton.Visibility = forgotPasswordButton.Visibility = args.IsChecked ? global::Android.Views.ViewStates.Gone : global::Android.Views.ViewStates.Visible;

				var layoutParams = cancelButton.LayoutParameters as global::Android.Widget.RelativeLayout.LayoutParams;
				if (layoutParams != null)
				{
					// Keeps the cancel button left of whichever action button is visible; AddRule
					// replaces the earlier LeftOf anchor rather than adding a second one.
					layoutParams.AddRule(global::Android.Widget.LayoutRules.LeftOf, args.IsChecked ? Resource.Id.registerButton : Resource.Id.loginButton);
				}
			};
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
		/// A null response shows the generic login error and leaves the user on this screen to
		/// retry.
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
			// Zero means no error; Android resource ids are positive, so the later
			// greater-than-zero test tells a found error from none.
			var errorStringResourceId = 0;
			// Checks run in order and only the first failure is shown. For example, "a@b" fails
			// here for lacking a dot before the two emails are compared. The password needs at
			// least 6 characters, the first name at least 2, and the family name only needs to be
			// non-empty.
			if (string.IsNullOrEmpty(email) || !email.Contains("@") || !email.Contains("."))
			{
				errorStringResourceId = Resource.String.error_email_address_invalid;
			}
			else if (email != email2)
			{
				errorStringResourceId = Resource.String.error_email_addresses_do_not_match;
			}
			else if (string.IsNullOrEmpty(password) || (password.Length < 6))
			{
				errorStringResourceId = Resource.String.error_password_too_short;
			}
			else if (password != password2)
			{
				errorStringResourceId = Resource.String.error_passwords_do_not_match;
			}
			else if (string.IsNullOrEmpty(name) || (name.Length < 2))
			{
				errorStringResourceId = Resource.String.error_name_too_short;
			}
			else if (string.IsNullOrEmpty(lastName))
			{
				errorStringResourceId = Resource.String.error_last_name_too_short;
			}
			if (errorStringResourceId > 0)
			{
				Utils.Utils.ShowAlert(this, InterfaceText.Titles.Error, this.GetString(errorStringResourceId));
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

		void SetLoginAndNavigateToMain(LoginResponse login)
		{
			// The private preferences file is named after the package. Commit writes
			// synchronously, so the stored login exists before the API service is authorized.
			var preferences = Application.Context.GetSharedPreferences(this.ApplicationContext.PackageName, FileCreationMode.Private);
			var editor = preferences.Edit();
			editor.PutInt("LoginUserId", login.UserId);
			editor.PutString("LoginDeviceToken", login.DeviceToken);

			editor.Commit();

			this.oneCmsApiService.Value.SetAuthorization(login.UserId, login.DeviceToken);
			// The registration id read here is an empty string if none is stored. It is sent on a
			// thread-pool thread so navigation does not wait for the request.
			System.Threading.ThreadPool.QueueUserWorkItem(async o => await this.oneCmsApiService.Value.UpdateGoogleDeviceRegistrationId(preferences.GetString(Constants.PropertyRegistrationId, string.Empty)));

			var intent = new Intent(this, typeof(MainActivity));
			this.StartActivity(intent);
			// Removes this screen from the back stack, so pressing back in MainActivity does not
			// return to login.
			this.Finish();
		}
	}
}
