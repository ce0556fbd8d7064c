/*
 * First screen for a user who has not accepted the terms. It shows FirstRunDialog over its layout
 * and, on TermsAccepted, records acceptance, starts MainActivity and finishes itself so Back
 * cannot return here.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using One.App.Android.Views;
using One.App.Common;

namespace One.App.Android.Activities
{
    /// <summary>
    /// Shows the terms until they are accepted, then stores the flag and goes on to MainActivity.
    /// </summary>
    [Activity(Theme = "@style/LoginTheme")]
    class FirstRunActivity : BaseActivity
    {
        protected override string ScreenName
        {
            get { return ScreenNames.FirstRunScreen; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_first_run);

            var firstRunDialog = new FirstRunDialog();
            firstRunDialog.TermsAccepted += HandleTermsAccepted;
            firstRunDialog.Show(SupportFragmentManager, "FirstRunDialog");
        }

        void HandleTermsAccepted(object sender, EventArgs e)
        {
            // The preference file is named after the package and private to the app; whatever
            // reads the flag must open the same file and use the same key.
            var editor = Application.Context.GetSharedPreferences(ApplicationContext.PackageName, FileCreationMode.Private).Edit();
            editor.PutBoolean(Constants.FirstRunTermsAcceptedPref, true);
            // Commit writes synchronously, so the flag is stored before MainActivity starts.
            editor.Commit();

            StartActivity(new Intent(this, typeof(MainActivity)));
            Finish();
        }
    }
}
