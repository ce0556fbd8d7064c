/*
 * Turns an incoming GCM push into a system notification. A message without Alert text is dropped.
 * If the message has a TweetId, tapping the notification opens that tweet's detail screen;
 * otherwise it opens the main activity.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using One.App.Android.Activities;

namespace One.App.Android.Notifications
{
    [BroadcastReceiver]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
    class GcmBroadcastReceiver : BroadcastReceiver
    {
        // A fixed ID, so each new push replaces the previous notification instead of adding
        // another.
        const int NotificationId = 1;

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action != "com.google.android.c2dm.intent.RECEIVE")
            {
                // Not for us. Nothing to do.
                return;
            }

            // Missing keys fall back to empty strings, which the blank checks below handle.
            var alert = intent.Extras.GetString("Alert", string.Empty);
            var tweetId = intent.Extras.GetString("TweetId", string.Empty);

            if (string.IsNullOrWhiteSpace(alert))
            {
                return;
            }

            Intent notificationIntent;

            if (string.IsNullOrWhiteSpace(tweetId))
            {
                notificationIntent = new Intent(context, typeof (MainActivity));
            }
            else
            {
                notificationIntent = new Intent(context, typeof (TweetDetailActivity));
                notificationIntent.PutExtra(IntentExtras.TweetId, tweetId);
                notificationIntent.PutExtra(IntentExtras.TweetDetailType, (int) Common.TweetDetailType.All);
            }

            // BigTextStyle shows the full alert when the notification is expanded, and
            // SetContentText shows it collapsed. With request code 0 and UpdateCurrent, the
            // pending intent is reused and its extras are replaced by the latest ones. AutoCancel
            // dismisses the notification when it is tapped.
            var builder = new Notification.Builder(context)
                .SetSmallIcon(Resource.Drawable.ic_message_white_18dp)
                .SetLargeIcon(BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.Icon))
                .SetContentTitle("BRASAFEN One")
                .SetStyle(new Notification.BigTextStyle().BigText(alert))
                .SetContentText(alert)
                .SetContentIntent(PendingIntent.GetActivity(context, 0, notificationIntent, PendingIntentFlags.UpdateCurrent))
                .SetAutoCancel(true);
            
            var notificationManager = (NotificationManager) context.GetSystemService(Context.NotificationService);
            notificationManager.Notify(NotificationId, builder.Build());
        }
    }
}
