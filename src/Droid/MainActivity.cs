using Android.App;
using Android.Content.PM;
using Android.OS;

using Xamarin.Forms.Platform.Android;
using Android.Gms.Ads;
using Xamarin.Forms;

namespace GetApp.Droid
{
    /// <summary>
    /// Handling size and orientation changes here keeps the activity, and the Forms app inside it,
    /// from being recreated on rotation.
    /// </summary>
    [Activity(Label = "GetApp", Icon = "@drawable/icon", Theme = "@style/splashcreen", MainLauncher = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)] 
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            // The launcher theme is a splash style; switching to MainTheme before base.OnCreate
            // makes the real theme apply to the inflated views.
            base.SetTheme(Resource.Style.MainTheme);
            base.OnCreate(savedInstanceState);

            
            // Google AdMobs Initialize
            MobileAds.Initialize(ApplicationContext, "ca-app-pub-0000000000000000~0000000000");

            // Forms must be initialised before LoadApplication creates App and its pages.
            Forms.Init(this, savedInstanceState);
            LoadApplication(new App());

        }

        //Metodo para abrir el menu al darle un click a la notificacion
        //Se realiza mediante un Intent
        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            base.OnNewIntent(intent);
           // Only intents marked by NotificationReceiver reset the screen; other intents leave the
           // current page alone.
           if(intent.HasExtra("Abrir"))
           {
               // Wrapped in a NavigationPage, as after finishing an exercise, so pages can be pushed.
               Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new MainPage());                 
           }

        }
    }
}
