/*
 * SQLite row for the "Ejercicios" table whose id the database assigns by auto-increment; the
 * countdown page passes an instance on as binding context.
 */
using System;
using SQLite;


namespace GetApp
{
    [Table("Ejercicios")]
    public class Ejercicio
    {
        [PrimaryKey, AutoIncrement]
        public int id { get; set; }
        public DateTime fecha { get; set; }
        public DateTime hora { get; set; }
        public string ejercicio { get; set; }
        public int cantidad { get; set; }
        public Ejercicio()
        {

        }
    }
}
