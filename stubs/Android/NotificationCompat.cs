// Stand-in for the Android support library's NotificationCompat (Android.Support.V4.App): builds
// the notification that NotificationManager posts.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public class NotificationCompat
    {
        public class Builder
        {
            readonly Notification notification = new Notification();

            public Builder(Context context) { }

            /// <summary>
            /// These four settings are ignored here, while on Android auto-cancel removes a
            /// notification once it is tapped.
            /// </summary>
            public Builder SetDefaults(int defaults) => this;

            public Builder SetPriority(int priority) => this;

            public Builder SetSmallIcon(int icon) => this;

            public Builder SetAutoCancel(bool autoCancel) => this;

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

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Notification Build() => notification;
        }
    }
}
