/*
 * Shows the exercise catalogue in two lists, one with every entry and one with those dated today,
 * and lets the user add an exercise or open one in a Contador page. A background loop, started
 * once per process, polls the catalogue and schedules an Android broadcast alarm to
 * NotificationReceiver when an exercise's date and time match the current second. The lists read
 * from ce, while adding and the alarm loop use catalogo, a separate CatalagoEjercicio instance.
 */
using Android.App;
using Android.Content;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GetApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : TabbedPage
    {
        private bool band;
        // The alarm loop runs once for the whole app, not once per menu.
        private static bool alarmaIniciada;

        CatalagoEjercicio ce = new CatalagoEjercicio();

        /// <summary>
        /// Passed to Agregar and polled by AlarmNotification, whereas the lists are filled from ce.
        /// </summary>
        CatalagoEjercicio catalogo = new CatalagoEjercicio();
        Context contexto = Android.App.Application.Context;

        public MainPage()
        {
            InitializeComponent();
            Actualizar();
            // Runs AlarmNotification on a thread-pool thread, only for the first menu; its loop never
            // exits, so that thread stays busy for the life of the app.
            if (!alarmaIniciada)
            {
                alarmaIniciada = true;
                Task.Run(() => AlarmNotification());
            }
        }

        private void Actualizar()
        {
            // Setting ItemsSource to null before reassigning forces each list to rebind. Today's
            // entries are matched by comparing the short date strings of fecha and the current
            // date.
            lstEjercicios.ItemsSource = null;
            lstEjerciciosHoy.ItemsSource = null;
            lstEjercicios.ItemsSource = ce.Ejercicios();
            lstEjerciciosHoy.ItemsSource = ce.Ejercicios().Where(x => x.fecha.ToShortDateString() == DateTime.Now.ToShortDateString());
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new Agregar(catalogo));
        }

        private async void ContentPage_Appearing(object sender, EventArgs e)
        {
            Actualizar();

            // Ads stay hidden for ten seconds after each appearance, then are shown and enabled.
            myAds.IsVisible = false;
            myAds2.IsVisible = false;
            await Task.Delay(10 * 1000);
            myAds.IsVisible = true;
            myAds2.IsVisible = true;
            myAds.IsEnabled = true;
            myAds2.IsEnabled = true;
        }

        private void AlarmNotification()
        {
            AlarmManager manager = AlarmManager.FromContext(contexto);
            Intent intent = new Intent(contexto, typeof(GetApp.Droid.NotificationReceiver));
            // This local flag shadows the field. The loop sees the same exercise many times during
            // its matching second, so the flag lets one match schedule only one alarm. It is
            // re-armed once no exercise matches.
            bool band = true;
            while (true)
            {
                Ejercicio selector = catalogo.Ejercicios().FirstOrDefault(x => x.fecha.ToShortDateString() == DateTime.Now.ToShortDateString() && x.hora.ToLongTimeString() == DateTime.Now.ToLongTimeString());
                if (selector != null)
                {
                    if (band == true)
                    {
                        intent.PutExtra("ejercicio", selector.ejercicio);
                        // Combines the date from fecha with the time from hora at the device's
                        // current UTC offset. ToUnixTimeMilliseconds then gives the absolute
                        // trigger time that RtcWakeup expects.
                        DateTimeOffset phoneDate = new DateTimeOffset(selector.fecha.Year, selector.fecha.Month, selector.fecha.Day, selector.hora.Hour, selector.hora.Minute, selector.hora.Second, DateTimeOffset.Now.Offset);
                        var utcDiffInMs = phoneDate.ToUnixTimeMilliseconds();
                        // The request code is the current tick count cast to int, so successive
                        // alarms usually get different codes and do not replace each other's
                        // pending intents.
                        var pendingIntent = PendingIntent.GetBroadcast(contexto, (int)DateTime.Now.Ticks, intent, PendingIntentFlags.OneShot);
                        manager.SetAndAllowWhileIdle(AlarmType.RtcWakeup, utcDiffInMs, pendingIntent);
                        band = false;
                    }
                }
                else if (selector == null)
                {
                    band = true;
                }
            }
        }

        private void lstEjercicios_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Contador c = new Contador();
            // The field band is set around the push to guard against a second tap starting another
            // push.
            if (band == false)
            {
                band = true;

                Ejercicio item = e.Item as Ejercicio;

                c.BindingContext = item;

                Navigation.PushAsync(c);

                band = false;
            }
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new Agregar(catalogo));
        }
    }
}
