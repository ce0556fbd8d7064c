/*
 * Base for screens that report to Google Analytics through the tracker held by the app's
 * application object. A subclass only names its screen. The screen view is sent from OnResume, so
 * coming back to a screen from another one counts again.
 */
using Android.Gms.Analytics;
using Android.Support.V4.App;

namespace One.App.Android.Activities
{
    /// <summary>
    /// Sends a screen view for ScreenName on each resume; a null name is not tracked.
    /// </summary>
    abstract class BaseActivity : FragmentActivity
    {
        public Tracker Tracker
        {
            get { return ((MainApplication)Application).Tracker; }
        }

        protected abstract string ScreenName { get; }

        protected override void OnResume()
        {
            base.OnResume();

            if (ScreenName != null)
            {
                Tracker.SetScreenName(ScreenName);
                Tracker.Send(new global::Android.Gms.Analytics.HitBuilders.ScreenViewBuilder().Build());
            }
        }

        /// <summary>
        /// Parameters arrive as label, action, category, while EventBuilder takes category then
        /// action, so callers must keep this order.
        /// </summary>
        protected void TrackEvent(string label, string action, string category)
        {
            Tracker.Send(new global::Android.Gms.Analytics.HitBuilders.EventBuilder(category, action).SetLabel(label).Build());
        }
    }
}
