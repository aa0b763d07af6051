/*
 * Builds an exercise entry from the page's date, time, picker and quantity inputs and passes it to
 * the shared catalog to check and store. On success it returns to the previous page. Any parse or
 * check failure is shown as an alert.
 */
using System;
using Xamarin.Forms;

namespace GetApp
{
    public partial class Agregar : ContentPage
    {
        CatalagoEjercicio catalogo;
        public Agregar(CatalagoEjercicio catalogo)
        {
            InitializeComponent();
            this.catalogo = catalogo;
        }

        void btnAgregar_Clicked(object sender, EventArgs e)
        {
            try
            {
                var ejercicio = new Ejercicio {
                    fecha = dpkrFecha.Date,
                    hora = DateTime.Parse(tpkrHora.Time.ToString()),
                    ejercicio = pkrEjercicios.SelectedItem.ToString(),
                    cantidad = int.Parse(nmrCantidad.Text)
                };
                catalogo.Agregar(ejercicio);
                // This is reached only when Agregar did not throw, so an invalid entry leaves the
                // page open.
                Navigation.PopAsync();
            }
            catch(Exception ex) {
                DisplayAlert("Atención", ex.Message, "Ok");
            }


        }
    }
}
