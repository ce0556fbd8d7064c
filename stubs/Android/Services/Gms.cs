// Stand-in for Google Play services (Android.Gms.Common, .Gcm, .Analytics): always available, GCM registration ids made up per call, analytics hits printed on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Services;

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
    }

    public static class GooglePlayServicesUtil
    {
        public static int IsGooglePlayServicesAvailable(Context context)
        {
            // Always reports success whatever the device, where the real check can report services
            // missing, outdated or disabled.
            return ConnectionResult.Success;
        }

        public static bool IsUserRecoverableError(int errorCode)
        {
            return errorCode != ConnectionResult.Success;
        }

        public static Dialog GetErrorDialog(int errorCode, Activity activity, int requestCode)
        {
            // Never null and offers no action; the real dialog lets the user install, update or
            // enable Play services and is null for errors that can't be resolved.
            return new AlertDialog.Builder(activity).SetMessage("Google Play services error " + errorCode).Create();
        }
    }
}

namespace Android.Gms.Gcm
{
    public class GoogleCloudMessaging : Java.Lang.Object
    {
        private GoogleCloudMessaging()
        {
        }

        public static GoogleCloudMessaging GetInstance(Context context)
        {
            return new GoogleCloudMessaging();
        }

        /// <summary>Blocks like the network call it stands for; each call gives a new registration id.</summary>
        public string Register(params string[] senderIds)
        {
            if (senderIds == null || senderIds.Length == 0 || senderIds.Any(string.IsNullOrWhiteSpace))
            {
                throw new ArgumentException("No senderIds");
            }
            Thread.Sleep(200);
            return "APA91" + Guid.NewGuid().ToString("N") + Convert.ToBase64String(Guid.NewGuid().ToByteArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}

namespace Android.Gms.Analytics
{
    public class GoogleAnalytics : Java.Lang.Object
    {
        private GoogleAnalytics()
        {
        }

        public static GoogleAnalytics GetInstance(Context context)
        {
            return new GoogleAnalytics();
        }

        public Tracker NewTracker(string trackingId)
        {
            if (string.IsNullOrWhiteSpace(trackingId))
            {
                throw new ArgumentException("No tracking id");
            }
            return new Tracker();
        }
    }

    public class Tracker : Java.Lang.Object
    {
        private string screenName;

        internal Tracker()
        {
        }

        public void SetScreenName(string name)
        {
            screenName = name;
        }

        /// <summary>Prints the hit as the device shows it: "tracked: screen=NAME" or "tracked: event CATEGORY/ACTION/LABEL".</summary>
        public void Send(IDictionary<string, string> hit)
        {
            string type, label;
            hit.TryGetValue("&t", out type);
            if (type == "event")
            {
                DeviceHooks.Print(string.Format("tracked: event {0}/{1}/{2}", hit["&ec"], hit["&ea"], hit.TryGetValue("&el", out label) ? label : string.Empty));
            }
            else
            {
                DeviceHooks.Print(string.Format("tracked: {0}={1}", type == "screenview" ? "screen" : type, screenName));
            }
        }
    }
}

namespace Android.Gms.Analytics.HitBuilders
{
    public class EventBuilder
    {
        private readonly Dictionary<string, string> hit = new Dictionary<string, string> { { "&t", "event" } };

        public EventBuilder(string category, string action)
        {
            hit["&ec"] = category;
            hit["&ea"] = action;
        }

        public EventBuilder SetLabel(string label)
        {
            hit["&el"] = label;
            return this;
        }

        public IDictionary<string, string> Build()
        {
            return new Dictionary<string, string>(hit);
        }
    }

    public class ScreenViewBuilder
    {
        public IDictionary<string, string> Build()
        {
            return new Dictionary<string, string> { { "&t", "screenview" } };
        }
    }
}
