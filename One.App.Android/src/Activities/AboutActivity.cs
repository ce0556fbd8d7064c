/*
 * Builds the about screen from its layout, puts the installed package's version name into the
 * version label, and closes itself on a click on the close view, which returns to whatever screen
 * opened it.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace One.App.Android.Activities
{
    /// <summary>
    /// The about text and the app version.
    /// </summary>
    [Activity(Label = "@string/title_about")]
    class AboutActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_about);

            var versionLabel = FindViewById<TextView>(Resource.Id.aboutAppVersion);
            versionLabel.Text = PackageManager.GetPackageInfo(PackageName, 0).VersionName;

            FindViewById(Resource.Id.aboutClose).Click += (sender, args) => Finish();
        }
    }
}
