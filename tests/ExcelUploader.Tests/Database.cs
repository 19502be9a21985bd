using System.Data;
using MySql.Data.MySqlClient;

namespace ExcelUploader.Tests
{
    /// <summary>
    /// Reads the tests' own private database that setup-db.sh loads, to check what the jobs wrote.
    /// </summary>
    internal static class Database
    {
        public static DataTable Query(string sql, params (string Name, object Value)[] parameters)
        {
            using (var connection = new MySqlConnection("Server=127.0.0.1;Port=3306;Database=n1test;Uid=n1tester;Pwd=n1tester-local;Allow User Variables=True"))
            using (var command = new MySqlCommand(sql, connection))
            {
                foreach (var (name, value) in parameters)
                    command.Parameters.AddWithValue(name, value);
                var table = new DataTable();
                new MySqlDataAdapter(command).Fill(table);
                return table;
            }
        }
    }
}
