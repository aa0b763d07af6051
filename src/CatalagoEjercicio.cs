/*
 * Stores exercise entries in a SQLite file in the documents folder and creates the table when the
 * catalog is built. Reads list entries newest date first. Adding copies the entry and throws
 * ArgumentException for a past date, a past time today, a blank exercise name or a quantity below
 * 1. Only a valid entry is inserted. Deleting removes the given entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace GetApp
{
    public class CatalagoEjercicio
    {
        SQLiteConnection bd;

        public CatalagoEjercicio()
        {
            bd = new SQLiteConnection(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                                      "ejercicios.db3"), true);
            bd.CreateTable<Ejercicio>();
        }

        public IEnumerable<Ejercicio> Ejercicios()
        {
            // The query runs against the table only when the caller enumerates it.
            var consulta = from x in bd.Table<Ejercicio>()
                           orderby x.fecha descending
                           select x;
            return consulta;
        }

        public void Agregar(Ejercicio e)
        {
            var ejercicio = new Ejercicio{
                fecha = e.fecha,
                hora = e.hora,
                ejercicio = e.ejercicio,
                cantidad = e.cantidad
            };

            if(ejercicio.fecha.Date < DateTime.Now.Date) {
                throw new ArgumentException("La fecha solo puede ser programda de la fecha actual en adelante.");
            }

            // The time is compared only for today's entries. Example: at 10:00, today at 09:30
            // fails here, but tomorrow at 09:30 passes.
            if(ejercicio.fecha.Date == DateTime.Now.Date && ejercicio.hora.TimeOfDay < DateTime.Now.TimeOfDay) {
                throw new ArgumentException("La hora solo puede se programada de la hora actual en adelante.");
            }

            if (string.IsNullOrWhiteSpace(ejercicio.ejercicio))
            {
                throw new ArgumentException("Seleccione el ejercicio que desea realizar.");
            }

            if (ejercicio.cantidad < 1)
            {
                throw new ArgumentException("La cantidad a realizar no es valida. Verifique que sea el fomato correcto");
            }

            bd.Insert(ejercicio);
        }

        public void Eliminar(Ejercicio e)
        {
            bd.Delete(e);
        }
    }
}
