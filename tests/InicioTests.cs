/*
 * Checks the main menu of the shared app. It has two tabs, and its database file exists under
 * Documentos. Its today list holds only exercises dated today, while its all-days list holds every
 * exercise. Its two ad views turn visible between 9 and 12 seconds after the menu reappears.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xunit;
using static GetApp.Tests.Telefono;

namespace GetApp.Tests
{
    [Collection("Telefono")]
    public class InicioTests
    {
        [Fact]
        public void ElMenuMuestraLosEjerciciosDeLaBaseYLosAnunciosTras10Segundos()
        {
            // Cada aparicion del menu vuelve a mostrar los anuncios a los 10 s: se deja pasar la de
            // la prueba anterior.
            Thread.Sleep(10000);
            var navegacion = Assert.IsType<NavigationPage>(Application.Current.MainPage);
            var menu = MenuPrincipal;
            Assert.Equal(new[] { "Hoy", "Todos los dias" }, menu.Children.Select(x => x.Title));
            Assert.True(File.Exists(Path.Combine(Documentos, "ejercicios.db3")));

            var catalogo = new CatalagoEjercicio();
            // 86399 s after midnight is 23:59:59 today, so the time is still ahead of now and a
            // date of today is accepted.
            catalogo.Agregar(new Ejercicio { fecha = DateTime.Today, hora = DateTime.Today.AddSeconds(86399), ejercicio = "Abdominales", cantidad = 20 });
            // The future date lets a midnight time pass and keeps Burpees out of today's list.
            catalogo.Agregar(new Ejercicio { fecha = DateTime.Today.AddDays(3), hora = DateTime.Today, ejercicio = "Burpees", cantidad = 5 });
            // El menu lee la base cada vez que aparece: se abre "+" y se vuelve atras.
            AbrirAgregar();
            EnUI(() => navegacion.SendBackButtonPressed());

            Assert.Same(menu, Mostrada);
            Assert.Contains("Abdominales", Lista(menu, "lstEjerciciosHoy"));
            Assert.DoesNotContain("Burpees", Lista(menu, "lstEjerciciosHoy"));
            Assert.Contains("Abdominales", Lista(menu, "lstEjercicios"));
            Assert.Contains("Burpees", Lista(menu, "lstEjercicios"));
            var anuncios = new[] { "myAds", "myAds2" }.Select(x => menu.FindByName<View>(x)).ToList();
            Assert.All(anuncios, x => Assert.False(x.IsVisible));
            // After 9 s the ads are still hidden, and by 12 s they show, so the 10 s delay falls
            // between the two checks.
            Thread.Sleep(9000);
            Assert.All(anuncios, x => Assert.False(x.IsVisible));
            Thread.Sleep(3000);
            Assert.All(anuncios, x => Assert.True(x.IsVisible));
        }
    }
}
