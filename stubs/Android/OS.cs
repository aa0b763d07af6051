// Stand-in for Android's Android.OS, Android.Net and Android.Media classes (Mono.Android). The
// main looper is the app's UI thread: it runs what is posted to it one at a time. The media
// player prints the sound it would play.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace Android.OS
{
    public class Bundle { }

    public class Looper : SynchronizationContext
    {
        public static Looper MainLooper { get; } = new Looper();

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;

        Looper()
        {
            thread = new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var action in queue.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrentThread => Thread.CurrentThread == thread;

        public void Post(Action action) => queue.Add(action);

        public override void Post(SendOrPostCallback callback, object state) => Post(() => callback(state));
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string text) => new Uri(text);

        public override string ToString() => text;
    }
}

namespace Android.Media
{
    public class MediaPlayer
    {
        string source;

        public event EventHandler Prepared;

        public void SetDataSource(FileStream fd, long offset, long length)
        {
            source = Path.GetFileName(fd.Name);
        }

        public void Prepare() => Prepared?.Invoke(this, EventArgs.Empty);

        // Nothing is really played, so the sound is over as soon as it is printed.
        public event EventHandler Completion;

        public void Start()
        {
            Console.WriteLine("sound: " + source);
            Completion?.Invoke(this, EventArgs.Empty);
        }

        public void Release() => source = null;
    }
}
