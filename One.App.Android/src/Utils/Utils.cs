/*
 * Static helpers for the Android UI: a user-agent string, view ids, hashtag styling of tweet text
 * and a simple alert dialog.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Java.Lang;
using One.App.Android.Extensions;
using One.App.Common;
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace One.App.Android.Utils
{
    public static class Utils
    {
        private static int nextViewId = 1;
        private static string appVersion;

        public static string UserAgent
        {
            get
            {
                // appVersion stays null until SetAppVersion is called, and string.Format renders
                // null as empty.
                return string.Format("BRASAFEN.One.App/{0} ({1} {2}; Android {3})", appVersion, Build.Manufacturer, Build.Model, Build.VERSION.Release);
            }
        }

        public static int GenerateViewId()
        {
            // Below API 17, ids come from a static counter that starts at 1 and rises by one per
            // call.
            return Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1 ? View.GenerateViewId() : nextViewId++;
        }

        public static SpannableString GetStyledTwitterStatus(this string status)
        {
            // The t.co links are removed first, then entities are decoded and whitespace runs
            // collapse to one space, so the match indexes below refer to this final text.
            status = Regex.Replace(status, @"http[s]?://t.co/\w+", string.Empty);
            status = WebUtility.HtmlDecode(status);
            status = Regex.Replace(status, @"\s+", " ");
            var removedHashCount = 0;
            var regex = new Regex(@"#(\w*)");
            // Every '#' matches, since \w* may be empty, so each removed '#' is counted and shifts
            // later spans left by one. Example: "a #b #c" becomes "a b c"; #b (index 2, length 2)
            // spans 2 to 3, and #c (index 5) spans 4 to 5.
            var styledStatus = new SpannableString(status.Replace("#", string.Empty));
            foreach (Match match in regex.Matches(status))
            {
                var spanStart = match.Index - removedHashCount;
                var spanEnd = spanStart + match.Length - 1;
                styledStatus.SetSpan(new BackgroundColorSpan(Style.Colors.HashtagBackground.ToColor()), spanStart, spanEnd, 0);
                styledStatus.SetSpan(new ForegroundColorSpan(Style.Colors.TextTheme.ToColor()), spanStart, spanEnd, 0);
                removedHashCount++;
            }
            return styledStatus;
        }

        public static void SetAppVersion(string version)
        {
            appVersion = version;
        }

        /// <summary>
        /// The OK handler is empty; the button only closes the dialog.
        /// </summary>
        public static void ShowAlert(Context context, string title, string message)
        {
            new AlertDialog
                .Builder(context)
                .SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton(InterfaceText.Buttons.Ok, (sender, id) => { })
                .Show();
        }
    }
}
