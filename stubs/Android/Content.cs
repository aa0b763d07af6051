// Stand-in for Android's Android.Content and Android.Content.PM classes (Mono.Android): contexts,
// intents, broadcast receivers and the app's assets. An intent for another app is printed.
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public class Context
    {
        public Context ApplicationContext => Application.Context;

        public AssetManager Assets { get; } = new AssetManager();

        public void StartActivity(Intent intent)
        {
            // Android refuses a new activity started from outside an activity without a new task.
            if (!(this is Activity) && !intent.Flags.HasFlag(ActivityFlags.NewTask))
                throw new InvalidOperationException("StartActivity from outside an activity needs ActivityFlags.NewTask");
            if (intent.Component == null)
                Console.WriteLine($"activity: {intent.Action} {intent.Data}");
            else
                Looper.MainLooper.Post(() => Activity.Start(intent));
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }

        public Intent(Context context, Type type)
        {
            // The component is kept as the activity or receiver type itself, while on Android it
            // is a ComponentName that names the class.
            Component = type;
        }

        public Type Component { get; }
        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            extras[name] = value;
            return this;
        }

        public bool HasExtra(string name) => extras.ContainsKey(name);

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value as string : null;
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1 }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        // The app's assets lie in the Assets folder beside it; an absent one throws FileNotFoundException.
        public AssetFileDescriptor OpenFd(string fileName)
        {
            var file = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
            return new AssetFileDescriptor { FileDescriptor = file, Length = file.Length };
        }
    }

    public class AssetFileDescriptor
    {
        public FileStream FileDescriptor { get; set; }
        /// <summary>
        /// This is never set here, so it stays 0 and Length covers the whole file, while on Android
        /// an asset usually starts at an offset inside the APK.
        /// </summary>
        public long StartOffset { get; set; }
        public long Length { get; set; }

        public void Close() => FileDescriptor.Dispose();
    }
}
