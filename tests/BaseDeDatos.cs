// Test data made by the tests themselves, through the site's stored procedures in PostgreSQL (db/).
using System;
using Npgsql;

namespace MiraTro.Tests
{
    public static class BaseDeDatos
    {
        private const string Conexion = "Host=127.0.0.1;Port=5432;Username=miratro;Password=miratro;Database=miratro";

        // Runs `sql` with $1, $2... bound to `valores`; returns the first column of the first row.
        public static object Ejecutar(string sql, params object[] valores)
        {
            using var conn = new NpgsqlConnection(Conexion);
            conn.Open();
            using var cmd = new NpgsqlCommand(sql, conn);
            foreach (var v in valores)
                cmd.Parameters.AddWithValue(v);
            return cmd.ExecuteScalar();
        }

        public static string Unico(string prefijo) => prefijo + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
    }
}
