// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): no screen here,
// so instead of rendering pages it follows the page shown, raises Appearing and Disappearing as
// the renderers do, and prints each page shown and each alert.
using System;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Page root;
        Page shown;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        public void LoadApplication(Application application)
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"alert: {alert.Title}: {alert.Message}");
                // Every alert is answered at once as if it had been dismissed, while on Android a
                // dialog waits for a tap and gives that answer.
                alert.SetResult(false);
            });
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    ShowRoot(application.MainPage);
            };
            ShowRoot(application.MainPage);
        }

        void ShowRoot(Page page)
        {
            root?.SendDisappearing();
            root = page;
            root.IsPlatformEnabled = true;
            shown = root;
            if (root is NavigationPage navigation)
            {
                navigation.Pushed += Navigated;
                navigation.Popped += Navigated;
                shown = navigation.CurrentPage;
            }
            shown.IsPlatformEnabled = true;
            Print();
            root.SendAppearing();
        }

        void Navigated(object sender, NavigationEventArgs e)
        {
            if (sender != root)
                return;
            shown.SendDisappearing();
            shown = ((NavigationPage)root).CurrentPage;
            shown.IsPlatformEnabled = true;
            Print();
            shown.SendAppearing();
        }

        void Print() => Console.WriteLine("page: " + (string.IsNullOrEmpty(shown.Title) ? shown.GetType().Name : shown.Title));
    }
}

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(global::Android.Content.Context activity, Bundle bundle)
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        // The main looper stands in for Android's UI thread.
        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

            public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(action);

            public System.Reflection.Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

            // Android's text sizes in sp.
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
                size == NamedSize.Micro ? 10 : size == NamedSize.Medium ? 17 : size == NamedSize.Large ? 22 : 14;

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// Every native view measures as an empty size here, while on Android the renderer
            /// measures the view it draws.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

            /// <summary>
            /// These members and the ones below throw here, while on Android they run timers, hash,
            /// fetch streams, open URIs and quit the app.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException();

            public string GetHash(string input) => throw new NotSupportedException();

            public string GetMD5Hash(string input) => throw new NotSupportedException();

            public System.Threading.Tasks.Task<System.IO.Stream> GetStreamAsync(Uri uri, System.Threading.CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => throw new NotSupportedException();

            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

            public void QuitApplication() => throw new NotSupportedException();
        }
    }
}
