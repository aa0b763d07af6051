// Stand-in for Android's Android.App classes (Mono.Android): the phone's activities, alarms,
// pending intents and notifications. What the device would show is one line on standard output.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        static Activity running;

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnNewIntent(Intent intent) { }

        public void SetTheme(int resId) { }

        // What Android does, on the main thread, with an intent for one of the app's activities:
        // a single-top activity that is running gets it, otherwise a new activity is created.
        internal static void Start(Intent intent)
        {
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(intent.Component, typeof(ActivityAttribute));
            if (running?.GetType() == intent.Component && attribute.LaunchMode == LaunchMode.SingleTop)
            {
                running.OnNewIntent(intent);
                return;
            }
            running = (Activity)Activator.CreateInstance(intent.Component);
            running.OnCreate(null);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    public class PendingIntent
    {
        readonly Intent intent;
        readonly bool broadcast;

        PendingIntent(Intent intent, bool broadcast)
        {
            this.intent = intent;
            this.broadcast = broadcast;
        }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent, true);

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent, false);

        public void Send() => Looper.MainLooper.Post(() =>
        {
            if (broadcast)
                ((BroadcastReceiver)Activator.CreateInstance(intent.Component)).OnReceive(Application.Context, intent);
            else
                Activity.Start(intent);
        });
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000 }

    public enum AlarmType { RtcWakeup = 0 }

    public class AlarmManager
    {
        public static AlarmManager FromContext(Context context) => new AlarmManager();

        // Delivers the pending intent at the wall-clock time in milliseconds since 1970, at once
        // when that time is past.
        public void SetAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            var wait = Math.Max(0, triggerAtMillis - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            Task.Delay(TimeSpan.FromMilliseconds(wait)).ContinueWith(_ => operation.Send());
        }
    }

    public class Notification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public PendingIntent ContentIntent { get; set; }
    }

    public enum NotificationDefaults { All = -1 }

    public enum NotificationPriority { High = 1 }

    public class NotificationManager
    {
        static readonly NotificationManager manager = new NotificationManager();

        // The notifications posted, kept so that one can be tapped.
        public List<Notification> Posted { get; } = new List<Notification>();

        public static NotificationManager FromContext(Context context) => manager;

        public void Notify(int id, Notification notification)
        {
            lock (Posted)
                Posted.Add(notification);
            Console.WriteLine($"notification: {notification.Title}: {notification.Text}");
        }
    }
}
