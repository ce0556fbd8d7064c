/*
 * Builds the help screen: a ViewPager whose adapter gets the requested help kind, and a close view
 * that finishes the activity.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.View;
using One.App.Android.Fragments;

namespace One.App.Android.Activities
{
    /// <summary>
    /// Help pages of the kind given by the int extra "type"; without it, all pages.
    /// </summary>
    [Activity(Label = "@string/title_help")]
    class HelpActivity : Activity
    {
        /// <summary>
        /// These values are sent as ints in the extra, so their declaration order fixes them: All
        /// is 0, OverviewOnly 1, DetailsOnly 2.
        /// </summary>
        public enum Type
        {
            All,
            OverviewOnly,
            DetailsOnly
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_help);

            // Any other int still casts without error and reaches the adapter unchanged.
            var type = (Type)Intent.GetIntExtra("type", (int)Type.All);
            var helpPager = FindViewById<ViewPager>(Resource.Id.helpPager);
            helpPager.Adapter = new HelpPagerAdapter(FragmentManager, type);

            FindViewById(Resource.Id.helpClose).Click += (sender, args) => Finish();
        }
    }
}
