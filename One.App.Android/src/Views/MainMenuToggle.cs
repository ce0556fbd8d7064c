/*
 * Drawer toggle for the main activity that, whenever the drawer opens or closes, rebuilds the
 * activity's options menu and sends an analytics event.
 */
namespace One.App.Android.Views
{
    using global::Android.Gms.Analytics.HitBuilders;
    using global::Android.Support.V4.App;
    using global::Android.Support.V4.Widget;
    using global::Android.Views;

    using One.App.Android.Activities;

    internal class MainMenuToggle : ActionBarDrawerToggle
    {
        private readonly MainActivity activity;

        public MainMenuToggle(MainActivity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
            this.activity = activity;
        }

        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);
            // Invalidating makes the activity build its options menu again so it can match the
            // drawer state.
            this.activity.InvalidateOptionsMenu();

            this.TrackEvent(false);
        }

        public override void OnDrawerOpened(View drawerView)
        {
            base.OnDrawerOpened(drawerView);
            this.activity.InvalidateOptionsMenu();

            this.TrackEvent(true);
        }

        /// <summary>
        /// Sends category "ui_action", action "button_press" and label "menu_open" or "menu_close"
        /// through the activity's Tracker.
        /// </summary>
        protected void TrackEvent(bool open)
        {
            this.activity.Tracker.Send(new EventBuilder("ui_action", "button_press").SetLabel(open ? "menu_open" : "menu_close").Build());
        }
    }
}
