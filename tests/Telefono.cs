/*
 * A collection fixture that starts the app once for all test classes in the Telefono collection
 * and gives them helpers. Console output is captured, and tests read the lines the stubs print
 * through Salida. Each test takes a mark before acting and then waits for a line printed after it.
 * Page helpers run on the main looper through Device.InvokeOnMainThreadAsync and block until it
 * finishes. Parallel runs are off because the tests share one app, one database and one output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GetApp.Tests
{
    // La app que comparten las pruebas, iniciada como la inicia el lanzador del telefono, sobre una
    // base de datos vacia fuera del repositorio. Lo que los sustitutos imprimen queda en Salida.
    public class Telefono
    {
        static readonly StringWriter texto = new StringWriter();
        /// <summary>
        /// Each write to the synchronized writer locks on that writer, and Salida takes the same
        /// lock, so it never reads a half-written line.
        /// </summary>
        static readonly TextWriter salida = TextWriter.Synchronized(texto);

        /// <summary>
        /// This is a new temporary directory on every run, so the database starts empty.
        /// </summary>
        public static string Documentos { get; } = Path.Combine(Directory.CreateTempSubdirectory().FullName, "Documents");

        public Telefono()
        {
            Directory.CreateDirectory(Documentos);
            // HOME becomes the parent of Documentos, so the Documents folder under HOME is this
            // one.
            Environment.SetEnvironmentVariable("HOME", Path.GetDirectoryName(Documentos));
            // Output is redirected before the launch, so the first page line is captured.
            Console.SetOut(salida);
            // Start returns only after the looper has run the activity start queued before it.
            Launcher.Start();
        }

        public static string Salida
        {
            get { lock (salida) return texto.ToString(); }
        }

        // Espera a que se imprima la linea despues de la marca, una posicion en Salida.
        public static void Esperar(int marca, string linea, int segundos = 20)
        {
            // This polls every 100 ms, so the default 20 s gives about 200 checks.
            for (var fin = DateTime.Now.AddSeconds(segundos); DateTime.Now < fin; Thread.Sleep(100))
                if (Salida.Substring(marca).Contains(linea + Environment.NewLine))
                    return;
            Assert.Fail($"no se imprimio \"{linea}\":{Environment.NewLine}{Salida.Substring(marca)}");
        }

        /// <summary>
        /// This blocks the test thread until the looper runs the function, and an exception comes
        /// back wrapped in an AggregateException.
        /// </summary>
        public static T EnUI<T>(Func<T> funcion) => Device.InvokeOnMainThreadAsync(funcion).Result;

        public static void EnUI(Action accion) => Device.InvokeOnMainThreadAsync(accion).Wait();

        /// <summary>
        /// The cast throws if MainPage is not a NavigationPage.
        /// </summary>
        public static Page Mostrada => EnUI(() => ((NavigationPage)Application.Current.MainPage).CurrentPage);

        public static MainPage MenuPrincipal => Assert.IsType<MainPage>(Mostrada);

        /// <summary>
        /// The names come in list order, and Hacer uses that order as the row index to tap.
        /// </summary>
        public static List<string> Lista(MainPage menu, string nombre) =>
            EnUI(() => ((IEnumerable<Ejercicio>)menu.FindByName<ListView>(nombre).ItemsSource).Select(x => x.ejercicio).ToList());

        public static Agregar AbrirAgregar()
        {
            var menu = MenuPrincipal;
            // Activate runs the first toolbar item of the current tab as a tap would.
            EnUI(() => ((IMenuItemController)menu.CurrentPage.ToolbarItems[0]).Activate());
            return Assert.IsType<Agregar>(Mostrada);
        }

        // Llena el formulario de Agregar y pulsa "Agregar".
        public static void Agregar(Agregar agregar, DateTime fecha, TimeSpan hora, string ejercicio, string cantidad) => EnUI(() =>
        {
            agregar.FindByName<DatePicker>("dpkrFecha").Date = fecha;
            agregar.FindByName<TimePicker>("tpkrHora").Time = hora;
            var ejercicios = agregar.FindByName<Picker>("pkrEjercicios");
            // A name that is not among the items gives -1, which leaves no exercise selected.
            ejercicios.SelectedIndex = ejercicios.Items.IndexOf(ejercicio);
            agregar.FindByName<Entry>("nmrCantidad").Text = cantidad;
            agregar.FindByName<Button>("btnAgregar").SendClicked();
        });

        // Agrega el ejercicio para manana, lo toca en "Todos los dias" y espera a MostrarEjercicio.
        public static MostrarEjercicio Hacer(string ejercicio, int cantidad)
        {
            // Tomorrow at 9:00 passes both the date and the time rules.
            Agregar(AbrirAgregar(), DateTime.Today.AddDays(1), TimeSpan.FromHours(9), ejercicio, cantidad.ToString());
            var menu = MenuPrincipal;
            var marca = Salida.Length;
            // If the name appears more than once, the first row is tapped.
            var fila = Lista(menu, "lstEjercicios").IndexOf(ejercicio);
            EnUI(() => menu.FindByName<ListView>("lstEjercicios").NotifyRowTapped(fila, null));
            Esperar(marca, "page: MostrarEjercicio");
            return Assert.IsType<MostrarEjercicio>(Mostrada);
        }

        public static void Pulsar<T>(MostrarEjercicio pagina) where T : View =>
            EnUI(() => ((IButtonController)((StackLayout)pagina.Content).Children.OfType<T>().Single()).SendClicked());
    }

    [CollectionDefinition("Telefono")]
    public class ColeccionTelefono : ICollectionFixture<Telefono> { }
}
