// Stand-in for Android notifications (Android.App.Notification with its Builder and BigTextStyle, NotificationManager, PendingIntent): a list the device shows and opens; pending intents are kept and reused as on a phone.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.App
{
    public class Notification : Java.Lang.Object
    {
        public int Icon { get; private set; }
        public Bitmap LargeIcon { get; private set; }
        public string Title { get; private set; }
        public string Text { get; private set; }
        public string BigText { get; private set; }
        public PendingIntent ContentIntent { get; private set; }
        public bool AutoCancel { get; private set; }

        public override string ToString()
        {
            return Title + ": " + (BigText ?? Text);
        }

        public class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            internal string Text { get; private set; }

            public BigTextStyle BigText(string text)
            {
                Text = text;
                return this;
            }
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetSmallIcon(int icon)
            {
                notification.Icon = icon;
                return this;
            }

            public Builder SetLargeIcon(Bitmap icon)
            {
                notification.LargeIcon = icon;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetStyle(Style style)
            {
                notification.BigText = (style as BigTextStyle)?.Text;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                notification.AutoCancel = autoCancel;
                return this;
            }

            public Notification Build()
            {
                // Android accepts a notification without a small icon at build time and throws
                // this error from NotificationManager.notify instead.
                if (notification.Icon == 0)
                {
                    throw new ArgumentException("Invalid notification (no valid small icon)");
                }
                return (Notification)notification.MemberwiseClone();
            }
        }
    }

    /// <summary>The shade: posted notifications by id, newest first; the device lists them and opens one.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        private readonly List<KeyValuePair<int, Notification>> posted = new List<KeyValuePair<int, Notification>>();

        internal List<PendingIntent> PendingIntents { get; } = new List<PendingIntent>();

        public IList<Notification> Notifications
        {
            get
            {
                lock (posted)
                {
                    return posted.Select(p => p.Value).ToList();
                }
            }
        }

        public void Notify(int id, Notification notification)
        {
            lock (posted)
            {
                posted.RemoveAll(p => p.Key == id);
                posted.Insert(0, new KeyValuePair<int, Notification>(id, notification));
            }
        }

        private void Cancel(int id)
        {
            lock (posted)
            {
                posted.RemoveAll(p => p.Key == id);
            }
        }

        /// <summary>The device's `notification N` (1 = newest): sends its content intent; auto-cancel removes it.</summary>
        public bool Open(int number)
        {
            KeyValuePair<int, Notification> entry;
            lock (posted)
            {
                if (number < 1 || number > posted.Count)
                {
                    return false;
                }
                entry = posted[number - 1];
            }
            if (entry.Value.AutoCancel)
            {
                Cancel(entry.Key);
            }
            entry.Value.ContentIntent?.Send();
            return true;
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x08000000
    }

    public class PendingIntent : Java.Lang.Object
    {
        private readonly Context context;
        private readonly int requestCode;
        private Intent intent;

        private PendingIntent(Context context, int requestCode, Intent intent)
        {
            this.context = context;
            this.requestCode = requestCode;
            this.intent = intent;
        }

        /// <summary>
        /// As on a phone, a request for the same code and target (extras aside) as one the device
        /// still holds gets that one back, with its first extras unless UpdateCurrent is set.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            var held = ((NotificationManager)context.GetSystemService(Context.NotificationService)).PendingIntents;
            lock (held)
            {
                // Matching here compares only component type, action and data; Android's
                // Intent.filterEquals also compares MIME type, package and categories.
                var same = held.FirstOrDefault(p => p.requestCode == requestCode && p.intent.ComponentType == intent.ComponentType
                    && p.intent.Action == intent.Action && p.intent.Data?.ToString() == intent.Data?.ToString());
                if (same == null)
                {
                    held.Add(same = new PendingIntent(context, requestCode, intent));
                }
                else if (flags.HasFlag(PendingIntentFlags.UpdateCurrent))
                {
                    same.intent = intent;
                }

                return same;
            }
        }

        public void Send()
        {
            context.StartActivity(intent);
        }
    }
}
