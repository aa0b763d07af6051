// Stand-in for the phone's launcher: starts the app's main activity as Android does when its icon
// is tapped, and keeps the app running until Enter or the end of input.
using System;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;

public static class Launcher
{
    public static void Start()
    {
        var main = typeof(GetApp.App).Assembly.GetTypes()
            .First(type => (Attribute.GetCustomAttribute(type, typeof(ActivityAttribute)) as ActivityAttribute)?.MainLauncher == true);
        Application.Context.StartActivity(new Intent(Application.Context, main).AddFlags(ActivityFlags.NewTask));
        var started = new ManualResetEventSlim();
        Looper.MainLooper.Post(started.Set);
        started.Wait();
    }

    static void Main()
    {
        Start();
        Console.ReadLine();
    }
}
