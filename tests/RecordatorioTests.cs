/*
 * Adds an exercise a few seconds ahead and waits for its notification. Tapping that notification
 * must bring a new main menu inside the same Forms application. With two menus built, the next
 * exercise must be announced only once.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Xunit;
using static GetApp.Tests.Telefono;

namespace GetApp.Tests
{
    [Collection("Telefono")]
    public class RecordatorioTests
    {
        [Fact]
        public void AlaHoraLlegaLaNotificacionYTocarlaMuestraUnMenuNuevoEnLaMismaApp()
        {
            var app = Xamarin.Forms.Application.Current;
            // Four seconds ahead keeps the time after now, and just before midnight hora.Date
            // simply becomes tomorrow.
            var hora = DateTime.Now.AddSeconds(4);
            var marca = Salida.Length;
            Agregar(AbrirAgregar(), hora.Date, new TimeSpan(hora.Hour, hora.Minute, hora.Second), "Saltos de tijera", "10");
            Esperar(marca, "notification: GetApp: Comienza con tus Saltos de tijera");

            var menu = MenuPrincipal;
            marca = Salida.Length;
            // This sends the content intent as a tap would, and Last picks the newest match
            // because Posted keeps notifications from every test.
            NotificationManager.FromContext(Application.Context).Posted.Last(x => x.Text.EndsWith("Saltos de tijera")).ContentIntent.Send();
            Esperar(marca, "page: Ejercicios");
            Assert.Same(app, Xamarin.Forms.Application.Current);
            Assert.NotSame(menu, MenuPrincipal);
            AbrirAgregar();
            EnUI(() => app.MainPage.SendBackButtonPressed());

            // Con dos menus creados, el siguiente ejercicio se recuerda una sola vez.
            hora = DateTime.Now.AddSeconds(2);
            marca = Salida.Length;
            new CatalagoEjercicio().Agregar(new Ejercicio { fecha = hora.Date, hora = hora, ejercicio = "Zancada lateral", cantidad = 5 });
            Esperar(marca, "notification: GetApp: Comienza con tus Zancada lateral");
            // One more second gives a duplicate time to print before the notifications are
            // counted.
            Thread.Sleep(1000);
            Assert.Single(Regex.Matches(Salida.Substring(marca), "notification: "));
        }
    }
}
