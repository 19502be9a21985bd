// Stand-in for Dapper.Contrib (Dapper.Contrib.Extensions), which the package registry here does not
// serve: TableAttribute, KeyAttribute and IDbConnection.Insert<T>, the members the models and
// DBOperationDAL use. The insert itself is handed on to Dapper (served). Written for the MySQL
// path: the new identity is read with LAST_INSERT_ID().
using System;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Dapper.Contrib.Extensions
{
    /// <summary>
    /// Names the table a model class is written to; without it the class name is the table name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string tableName)
        {
            Name = tableName;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// Marks the database-generated key, which is left out of inserts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute
    {
    }

    /// <summary>
    /// The insert of Dapper.Contrib.
    /// </summary>
    public static class SqlMapperExtensions
    {
        /// <summary>
        /// Inserts the entity into its table, every public property but the key as a column, and
        /// returns the new identity. The key is the property with KeyAttribute, else the one named
        /// Id (any case).
        /// </summary>
        public static long Insert<T>(this IDbConnection connection, T entityToInsert, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            Type type = typeof(T);
            TableAttribute table = type.GetCustomAttribute<TableAttribute>(false);
            string tableName = table != null ? table.Name : type.Name;

            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            PropertyInfo key = properties.FirstOrDefault(p => p.GetCustomAttribute<KeyAttribute>() != null)
                ?? properties.FirstOrDefault(p => string.Equals(p.Name, "id", StringComparison.OrdinalIgnoreCase));
            string[] columns = properties.Where(p => p != key && p.CanRead).Select(p => p.Name).ToArray();

            // Column names are quoted: some (Condition, View) are MySQL keywords.
            string sql = "INSERT INTO " + tableName
                + " (" + string.Join(", ", columns.Select(c => "`" + c + "`")) + ")"
                + " VALUES (" + string.Join(", ", columns.Select(c => "@" + c)) + ");"
                + " SELECT LAST_INSERT_ID();";

            return connection.ExecuteScalar<long>(sql, entityToInsert, transaction, commandTimeout);
        }
    }
}
