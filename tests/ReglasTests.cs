/*
 * Checks the catalogue's input rules and the video lookup without the UI. Each rejection is an
 * ArgumentException whose message is the text the form's alert shows.
 */
using System;
using Xunit;

namespace GetApp.Tests
{
    [Collection("Telefono")]
    public class ReglasTests
    {
        [Theory]
        [InlineData(-1, -1, "Puente", 5, "La fecha solo puede ser programda de la fecha actual en adelante.")]
        [InlineData(0, -1, "Puente", 5, "La hora solo puede se programada de la hora actual en adelante.")]
        [InlineData(1, 0, " ", 5, "Seleccione el ejercicio que desea realizar.")]
        [InlineData(1, 0, "Puente", 0, "La cantidad a realizar no es valida. Verifique que sea el fomato correcto")]
        [InlineData(1, 0, "Puente", -3, "La cantidad a realizar no es valida. Verifique que sea el fomato correcto")]
        public void AgregarRechazaUnaEntradaMala(int dias, int segundos, string ejercicio, int cantidad, string mensaje)
        {
            // dias shifts the date from today and segundos shifts the time from now. For example,
            // (0,-1) is one second ago today, which the hour rule rejects, and (1,0) passes both
            // date and time, so only the name or the count can fail.
            var e = new Ejercicio { fecha = DateTime.Today.AddDays(dias), hora = DateTime.Now.AddSeconds(segundos), ejercicio = ejercicio, cantidad = cantidad };
            Assert.Equal(mensaje, Assert.Throws<ArgumentException>(() => new CatalagoEjercicio().Agregar(e)).Message);
        }

        [Fact]
        public void VideosDaElIdDelEjercicioOError()
        {
            Assert.Equal("d7x_7X8aYeg", new Videos().Video("Puente"));
            // An unknown name gives the string "error" rather than throwing.
            Assert.Equal("error", new Videos().Video("Correr"));
        }
    }
}
