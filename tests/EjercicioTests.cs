/*
 * Drives the shared app through the Agregar form and the MostrarEjercicio page and checks the
 * lines the stubs print. All tests use the one running app, so each test ends with the main menu
 * shown again. The last test checks that pressing the page's Button does this.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;
using static GetApp.Tests.Telefono;

namespace GetApp.Tests
{
    [Collection("Telefono")]
    public class EjercicioTests
    {
        [Fact]
        public void AgregarGuardaElEjercicioYVuelveAlMenu_UnaEntradaMalaSeQuedaEnElFormulario()
        {
            var agregar = AbrirAgregar();
            // Output before this mark is ignored, so a line from an earlier test cannot satisfy
            // the wait.
            var marca = Salida.Length;
            // Yesterday's date is refused, and the alert stub answers at once, so the form stays
            // on screen.
            Agregar(agregar, DateTime.Today.AddDays(-1), TimeSpan.FromHours(9), "Tablón", "12");
            Esperar(marca, "alert: Atención: La fecha solo puede ser programda de la fecha actual en adelante.");
            Assert.Same(agregar, Mostrada);

            // Two days ahead passes the date rule, and the app returns to the menu, whose full
            // list now holds the exercise.
            Agregar(agregar, DateTime.Today.AddDays(2), TimeSpan.FromHours(9), "Tablón", "12");
            Assert.Contains("Tablón", Lista(MenuPrincipal, "lstEjercicios"));
        }

        [Fact]
        public void TocarUnEjercicioCuentaDiezSuenaElSilbatoYLoMuestraYDice()
        {
            var inicio = DateTime.Now;
            var mostrar = Hacer("Puente", 15);
            // Hacer's wait for MostrarEjercicio lasts up to 20 s, which leaves room for this
            // countdown of at least ten seconds.
            Assert.True(DateTime.Now - inicio >= TimeSpan.FromSeconds(10));
            // Salida also holds earlier tests' output, but "15 Puente" ties the match to this
            // test.
            Assert.Matches("page: Contador\\s+sound: silbato.mp3\\s+page: MostrarEjercicio\\s+speech: Porfavor comienze con sus 15 Puente", Salida);
            Pulsar<Button>(mostrar);
        }

        [Fact]
        public void LaCamaraAbreElVideoDelEjercicio()
        {
            var mostrar = Hacer("Sentadilla en pared", 8);
            var marca = Salida.Length;
            // The video intent names no component, so the Context stub prints it.
            Pulsar<ImageButton>(mostrar);
            Esperar(marca, "activity: android.intent.action.VIEW https://www.youtube.com/watch?v=a0J1ih4P-0I");
            Pulsar<Button>(mostrar);
        }

        [Fact]
        public void HechoBorraElEjercicioYMuestraUnMenuNuevo()
        {
            var mostrar = Hacer("Flexiones", 30);
            Pulsar<Button>(mostrar);
            // The exercise is checked as gone both in the database, read through a new catalogue,
            // and in the menu's list.
            Assert.DoesNotContain(new CatalagoEjercicio().Ejercicios(), x => x.ejercicio == "Flexiones");
            Assert.DoesNotContain("Flexiones", Lista(MenuPrincipal, "lstEjercicios"));
        }
    }
}
