/*
 * Plays a packaged asset file on Android with a new MediaPlayer for each call, and is registered
 * as the Xamarin.Forms dependency for IAudio.
 */
using Android.Media;
using Android.Content.Res;
using Android.App;

[assembly: Xamarin.Forms.Dependency(typeof(GetApp.AudioService))]

namespace GetApp
{
    public class AudioService : IAudio
    {
        public AudioService() { }

        public void PlayAudioFile(string fileName)
        {
            MediaPlayer player = new MediaPlayer();
            AssetFileDescriptor fd = global::Android.App.Application.Context.Assets.OpenFd(fileName);
            // The handlers are attached before Prepare so that playback starts once preparation
            // completes.
            player.Prepared += (s, e) =>
            {
                player.Start();
            };
            // Each player frees itself when it finishes.
            player.Completion += (s, e) => player.Release();
            player.SetDataSource(fd.FileDescriptor, fd.StartOffset, fd.Length);
            fd.Close();
            player.Prepare();
        }

    }
}
