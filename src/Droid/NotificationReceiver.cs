using System;
using Android.Support.V4.App;
using Android.Content;
using Android.App;
using Xamarin.Forms;

namespace GetApp.Droid
{
    //Aqui creamos el servicio para la notificacion
    [BroadcastReceiver(Enabled = true)]
    public class NotificationReceiver : BroadcastReceiver
    {
        //Recibe los datos del ejercicio, es decir nos hace un Intent
        public override void OnReceive(Context context, Intent intent)
        {
            // Broadcasts without an exercise name are ignored and show nothing.
            if (intent.HasExtra("ejercicio"))
            {
                var servicio = new Intent(context, typeof(MainActivity));
                // This extra is what MainActivity.OnNewIntent checks to return to the menu.
                servicio.PutExtra("Abrir", true);
                // Every notification uses request code 100 with the same intent, so they share one
                // pending intent; OneShot lets it fire only once.
                var pintent = PendingIntent.GetActivity(context, 100, servicio, PendingIntentFlags.OneShot);

                string msg = intent.GetStringExtra("ejercicio");//La Guardamos en un variable para utilizarla

                NotificationCompat.Builder builder = new NotificationCompat.Builder(context);
                //Personalizar la notificacion
                builder.SetDefaults((int)NotificationDefaults.All)
                .SetPriority((int)NotificationPriority.High)
                .SetSmallIcon(Resource.Drawable.logo)
                .SetContentTitle("GetApp")
                .SetContentText("Comienza con tus " + msg)//Atraer el nombre del ejercicio
                .SetAutoCancel(true)
                .SetContentIntent(pintent);
                NotificationManager notificationManager = NotificationManager.FromContext(context);
                // The id comes from the clock ticks cast to int, so each notification normally
                // gets its own id and does not replace earlier ones; the cast keeps only the low
                // 32 bits, which may be negative.
                notificationManager.Notify((int)System.DateTime.Now.Ticks, builder.Build());
            }

        }
    }

}
