/*
 * Builds connection strings for a common database, a private database and their backups. It also
 * opens one shared connection and turns a query plus a DataCollection of named values into a
 * command for the right provider. All state is static: CurrentServerType picks SqlClient or MySQL
 * types in every factory method, and CurrentCommandType, con and transaction are set by the
 * handler before each command is built. The common settings come from the registry and an
 * environment name. The private and backup fields stay unset until the handler copies them from
 * the user-details row, and GetCommand rewrites the query text for the chosen server, so the
 * server type must be settled before it is called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using CommonUtilities;

namespace DataAccessLayer
{
    /// <summary>
    /// Class has methods need to connect DB and execute sql statemments.
    /// </summary>
    internal static class DataBaseAdmin
    {
        #region Public Members

        #region constant host
        /// <summary>
        /// These three hosts replace N1CommonServer when GetCommonDBConnectionString is given a
        /// defined N1Environment name, overriding any server taken from the registry.
        /// </summary>
        public const string DEFAULT_HOST = "n1db1.example";
        public const string DEFAULT_HOST_UAT = "uat-n1mysql.example";
        public const string DEFAULT_HOST_OTHER = "devdb.example";
        #endregion

        #region Database details  
        //initial server type
        public static ServerType CurrentServerType = ServerType.Mysql;

        //set command type as string, stored procedure, Text etc.
        public static CommandType CurrentCommandType = CommandType.Text;

        //common database details.
        public const string N1CommonPort = "3306";
        /// <summary>
        /// Starting value only: a non-blank CommonDBServer registry value replaces it, and a
        /// defined environment name replaces that in turn.
        /// </summary>
        public static string N1CommonServer = "203.0.113.10";
        /// <summary>
        /// Changed only for the UAT and Other environments; Production keeps this name.
        /// </summary>
        public static string N1CommonDB = "N1CommonDB";
        /// <summary>
        /// Kept unless the CommonDBUser registry value is non-blank; a blank user switches the SQL
        /// Server strings to integrated security.
        /// </summary>
        public static string N1CommonUser = "N1CommonExcel";
        public static string N1CommonPass = "<common-db-password>";
        /// <summary>
        /// Empty until DataBaseHandler copies the private backup server name into it after the user
        /// lookup.
        /// </summary>
        public static string N1CommonBackupServer = "";

        //private database details.
        public static string N1PrivateServer;
        /// <summary>
        /// Filled as text from the user-details row; for SQL Server it is folded into the server
        /// name as 'server,port' instead of a separate keyword.
        /// </summary>
        public static string N1PrivatePort;
        public static string N1PrivateDB;
        public static string N1PrivateUser;
        public static string N1PrivatePass;
        /// <summary>
        /// The backup database, user and password are copied from the same columns as the primary
        /// ones, so only server and port can differ.
        /// </summary>
        public static string N1PrivateBackupServer;
        public static string N1PrivateBackupPort;
        public static string N1PrivateBackupDB;
        public static string N1PrivateBackupUser;
        public static string N1PrivateBackupPass;
        /// <summary>
        /// Set from the ID column of the first user-details row.
        /// </summary>
        public static string N1UserID; //holds userid
        #endregion

        #region Other objects
        //Connection object used by all database operations.
        public static IDbConnection con;

        //DataSet to perform any work for data set.
        static DataSet ds = new DataSet();

        //Transaction object to handle the commit and rollback related tasks.
        public static IDbTransaction transaction = null;

        //HasTransaction to check whether the trasaction exists or not
        public static bool HasTransaction = false;

        //variables to handle SQL server functionality
        static SqlCommand SqlCmd = new SqlCommand();

        //variables to handle MySQL server functionality
        static MySqlCommand MySqlCmd = new MySqlCommand();
        #endregion

        //passed class to logger
        public static Logger logger = new Logger();
        #endregion

        /// <summary>
        /// Class use to handle the registry.
        /// </summary>
        /// <returns>Returns the connection string for N1CommonDb</returns>
        public static string GetCommonDBConnectionString(string sEnvironment)
        {
            #region registry
            // Registry overrides come first. Each value is lower-cased and trimmed only for the
            // test, and the stored value is used as read. IsSQLServer equal to 'true' in any
            // letter case switches later factory calls to SqlClient; any other value leaves the
            // current type unchanged.
            if (RegistryProcess.GetValue(RegistryProcess.N1RegistryFields.IsSQLServer.ToString()).ToLower().Trim() == "true")
                CurrentServerType = ServerType.Sql;

            if (RegistryProcess.GetValue(RegistryProcess.N1RegistryFields.CommonDBServer.ToString()).ToLower().Trim() != "")
                N1CommonServer = RegistryProcess.GetValue(RegistryProcess.N1RegistryFields.CommonDBServer.ToString());

            // Enum.IsDefined on a string matches names exactly, so 'UAT' selects the UAT host but
            // 'uat' or an empty string leaves the registry or default server in place.
            if (!string.IsNullOrEmpty(sEnvironment) && Enum.IsDefined(typeof(N1Environment), sEnvironment))
            {
                // Enum.Parse cannot fail here because IsDefined has already accepted the name.
                switch ((N1Environment)Enum.Parse(typeof(N1Environment), sEnvironment))
                {
                    case N1Environment.Production:
                        N1CommonServer = DEFAULT_HOST;
                        break;
                    case N1Environment.UAT:
                        N1CommonServer = DEFAULT_HOST_UAT;
                        N1CommonDB = "n1commondbuat1";
                        break;
                    case N1Environment.Other:
                        N1CommonServer = DEFAULT_HOST_OTHER;
                        // For Other, the database name comes from the OtherDB registry value.
                        N1CommonDB = RegistryProcess.GetValue(RegistryProcess.N1RegistryFields.OtherDB.ToString());
                        break;
                    default:
                        N1CommonServer = DEFAULT_HOST;
                        break;
                }
            }

            // User and password from the registry replace the defaults only when non-blank.
            if (RegistryProcess.GetValue(RegistryProcess.N1RegistryFields.CommonDBUser.ToString()).ToLower().Trim() != "")
                N1CommonUser = RegistryProcess.GetValue(RegistryProcess.N1RegistryFields.CommonDBUser.ToString());

            if (RegistryProcess.GetValue(RegistryProcess.N1RegistryFields.CommonDBPassword.ToString()).ToLower().Trim() != "")
                N1CommonPass = RegistryProcess.GetValue(RegistryProcess.N1RegistryFields.CommonDBPassword.ToString());
            #endregion

            // The MySQL string carries the fixed port and extra driver options, among them Convert
            // Zero Datetime, which only this builder sets.
            if (CurrentServerType == ServerType.Mysql)
            {
                return string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4};Allow User Variables=True;Connection Timeout=30;check parameters=false;Convert Zero Datetime=True",
                                      N1CommonServer, N1CommonPort, N1CommonDB, N1CommonUser, N1CommonPass);
            }
            else
            {
                // For SQL Server a blank user name means Windows integrated security, and the
                // password is not used.
                if (N1CommonUser.Trim() != "")
                    return string.Format("Server={0};Database={1};Uid={2};Pwd={3};Connection Timeout=30",
                                      N1CommonServer, N1CommonDB, N1CommonUser, N1CommonPass);
                else
                    return string.Format("Server={0};Database={1};Integrated Security=Yes;", N1CommonServer, N1CommonDB);
            }
        }

        /// <summary>
        /// Builds the connection string for the common backup database.
        /// </summary>
        /// <returns>Returns the connection string for N1CommonDb Backup</returns>
        public static string GetCommonBackupDBConnectionString()
        {
            // Same shape as the common string, but aimed at N1CommonBackupServer with the common
            // database name and credentials.
            if (CurrentServerType == ServerType.Mysql)
            {
                return string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4};Allow User Variables=True ;Connection Timeout=30;check parameters=false;",
                                      N1CommonBackupServer, N1CommonPort, N1CommonDB, N1CommonUser, N1CommonPass);
            }
            else
            {
                if (N1CommonUser.Trim() != "")
                    return string.Format("Server={0};Database={1};Uid={2};Pwd={3};Connection Timeout=30",
                                      N1CommonBackupServer, N1CommonDB, N1CommonUser, N1CommonPass);
                else
                    return string.Format("Server={0};Database={1};Integrated Security=Yes;", N1CommonBackupServer, N1CommonDB);
            }
        }

        /// <summary>
        /// Builds the connection string for the private database.
        /// </summary>
        /// <returns>Returns the connection string for Private</returns>
        public static string GetPrivateDBConnectionString()
        {
            // Reads the fields DataBaseHandler copied from the user-details row, so the result is
            // only meaningful after that lookup.
            if (CurrentServerType == ServerType.Mysql)
            {
                return string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4};Allow User Variables=True;Connection Timeout=30;check parameters=false;",
                                      N1PrivateServer, N1PrivatePort, N1PrivateDB, N1PrivateUser, N1PrivatePass);
            }
            else
            {
                // SQL Server takes the port inside the server name. Because the field itself is
                // changed, the Contains check keeps repeated calls from appending it twice: server
                // 'db01' with port '1433' becomes 'db01,1433' once and stays so.
                if (!string.IsNullOrEmpty(N1PrivatePort) && !N1PrivateServer.Contains("," + N1PrivatePort))
                    N1PrivateServer = N1PrivateServer + "," + N1PrivatePort;

                // Here a null or empty user selects integrated security, whereas the other
                // builders test Trim() on the user.
                if (!string.IsNullOrEmpty(N1PrivateUser))
                    return string.Format("Server={0};Database={1};Uid={2};Pwd={3};Connection Timeout=30",
                                      N1PrivateServer, N1PrivateDB, N1PrivateUser, N1PrivatePass);
                else
                    return string.Format("Server={0};Database={1};Integrated Security=Yes;", N1PrivateServer, N1PrivateDB);
            }
        }

        /// <summary>
        /// Builds the connection string for the private backup database.
        /// </summary>
        /// <returns>Returns the connection string for Private Backup</returns>
        public static string GetPrivateBackupDBConnectionString()
        {
            if (CurrentServerType == ServerType.Mysql)
            {
                // Backup values are used as stored; in the SQL Server branch a blank backup user
                // chooses integrated security.
                return string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4};Allow User Variables=True;ConnectionTimeout=30;check parameters=false;",
                                     N1PrivateBackupServer, N1PrivateBackupPort, N1PrivateBackupDB, N1PrivateBackupUser, N1PrivateBackupPass);
            }
            else
            {
                if (N1PrivateBackupUser.Trim() != "")
                    return string.Format("Server={0};Database={1};Uid={2};Pwd={3};Connection Timeout=30",
                                      N1PrivateBackupServer, N1PrivateBackupDB, N1PrivateBackupUser, N1PrivateBackupPass);
                else
                    return string.Format("Server={0};Database={1};Integrated Security=Yes;", N1PrivateBackupServer, N1PrivateBackupDB);
            }
        }

        /// <summary>
        /// Connecting to server.
        /// </summary>
        public static void DBConnection(string DBconnectionString)
        {
            // Every call replaces the shared connection used by all later commands and
            // transactions, then opens it; a failed Open throws to the caller.
            con = GetConnection(DBconnectionString);
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
        }

        #region Cross db methods
        /// <summary> 
        /// method to get connection based on which the Database is SQL or MY SQL
        /// </summary>
        internal static IDbConnection GetConnection(string DBconnectionString)
        {
            // The provider is chosen from CurrentServerType at the moment of the call, so a
            // connection made before the type changes keeps its old provider.
            if (CurrentServerType == ServerType.Sql)
            {
                return new SqlConnection(DBconnectionString);
            }
            else if (CurrentServerType == ServerType.Mysql)
            {
                return new MySqlConnection(DBconnectionString);
            }
            return new SqlConnection(DBconnectionString);
        }

        /// <summary> 
        /// method to get DataAdapter based on which the Database is SQL or MY SQL
        /// </summary>
        internal static IDbDataAdapter GetDataAdapter()
        {
            if (CurrentServerType == ServerType.Sql)
            {
                return new SqlDataAdapter();
            }
            else if (CurrentServerType == ServerType.Mysql)
            {
                return new MySqlDataAdapter();
            }
            return new SqlDataAdapter();
        }

        /// <summary> 
        /// method to get Command based on which the Database is SQL or MY SQL
        /// </summary>
        internal static IDbCommand GetCommand(string query, DataCollection dataCollection)
        {
            // Parameters are bound first and the text rewritten second. GetServerTypeQuery may
            // change CurrentCommandType, so CommandType is read only after it has run.
            if (CurrentServerType == ServerType.Sql)
            {
                // The static command field is replaced by a new command on each call; the caller
                // attaches the connection and transaction afterwards.
                SqlCmd = SqlParameterAdd(query, dataCollection);
                SqlCmd.CommandText = GetServerTypeQuery(query);
                SqlCmd.CommandType = CurrentCommandType;
                // Even when SQL takes longer time to run, the commands should not be cleared.
                SqlCmd.CommandTimeout = 90;
                return SqlCmd;
            }
            else if (CurrentServerType == ServerType.Mysql)
            {
                // On MySQL a stored-procedure request comes back from GetServerTypeQuery as Text,
                // so the call statement runs as written.
                MySqlCmd = MySqlParameterAdd(query, dataCollection);
                MySqlCmd.CommandText = GetServerTypeQuery(query);
                MySqlCmd.CommandType = CurrentCommandType;
                // Even when MySQL takes longer time to run, the commands should not be cleared.
                MySqlCmd.CommandTimeout = 90;
                return MySqlCmd;
            }
            return SqlCmd;
        }

        /// <summary> 
        /// method to add parameter for query for SQL servers.
        /// </summary>
        private static SqlCommand SqlParameterAdd(string query, DataCollection dataCollection)
        {
            SqlCommand sqlcmd = new SqlCommand();
            string fieldName = "";
            try
            {
                // Each field becomes '@' plus its name. A null value, or one whose string form is
                // empty, is bound as DBNull. A non-empty value is added only if that name is not
                // bound yet.
                foreach (DataValues dataValues in dataCollection.DataValue)
                {
                    fieldName = "@" + dataValues.FieldName;
                    if ((dataValues.FieldValue != null) && (Convert.ToString(dataValues.FieldValue) != string.Empty))
                    {
                        if (!sqlcmd.Parameters.Contains(fieldName))
                            sqlcmd.Parameters.AddWithValue(fieldName, dataValues.FieldValue);
                    }
                    else
                    {
                        sqlcmd.Parameters.AddWithValue(fieldName, DBNull.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // The name of the failing parameter is attached to the exception, which is logged
                // and rethrown.
                ex.Data.Add("Trouble Field", fieldName);
                logger.Error(ex);
                throw;
            }
            // Returns a command with only its parameters set; GetCommand fills in text, type and
            // timeout.
            return sqlcmd;
        }

        /// <summary>
        /// Method to modify query as per SERVER name
        /// </summary>
        private static string GetServerTypeQuery(string query)
        {
            //SQL server uses MSSLQ syntaxes
            //MySQL server uses MYSQL syntaxes
            if (CurrentServerType == ServerType.Mysql)
            {
                // For MySQL the SQL Server schema prefix is dropped and bracketed names become
                // backquoted: 'select [Name] from dbo.Users' becomes 'select `Name` from Users'.
                query = query.Replace("dbo.", "");
                query = query.Replace("[", "`").Replace("]", "`");
                if (CurrentCommandType == CommandType.StoredProcedure)
                {
                    // This write goes to the shared field, so the type stays Text for GetCommand
                    // and for later calls until a handler method sets the command type again.
                    CurrentCommandType = CommandType.Text;
                }
            }
            else
            {
                // For SQL Server, ifnull in any letter case is rewritten to ISNull.
                query = Regex.Replace(query, "ifnull", "ISNull", RegexOptions.IgnoreCase);
                if (CurrentCommandType == CommandType.StoredProcedure)
                {
                    // A stored-procedure call is cut to the bare procedure name: 'CALL
                    // dbo.GetUser(@ID, @Name)' is split at the parenthesis to 'CALL dbo.GetUser',
                    // loses 'CALL ' and any spaces, and leaves 'dbo.GetUser'.
                    query = query.Split('(')[0];
                    query = query.Replace("Call ", "");
                    query = query.Replace("CALL ", "");
                    query = query.Replace("call ", "");
                    query = query.Replace(" ", "");
                    query = query.Replace("\r\n", "");
                }
            }
            return query;
        }

        /// <summary> 
        /// method to add parameter for query for My SQL servers.
        /// </summary>
        private static MySqlCommand MySqlParameterAdd(string query, DataCollection dataCollection)
        {
            string fieldName = "";
            MySqlCommand mySqlCmd = new MySqlCommand();
            foreach (DataValues dataValues in dataCollection.DataValue)
            {
                fieldName = "@" + dataValues.FieldName;
                // Unlike the SQL Server path, a field is bound only when its '@' name appears in
                // the query, compared without regard to case. A name that is the start of a longer
                // placeholder also counts as present.
                if (query.ToLower().Contains(fieldName.ToLower()))
                {
                    if ((dataValues.FieldValue != null) && (Convert.ToString(dataValues.FieldValue) != string.Empty))
                    {
                        if (!mySqlCmd.Parameters.Contains(fieldName))
                            mySqlCmd.Parameters.AddWithValue(fieldName, dataValues.FieldValue);
                    }
                    else if (query.ToLower().Contains("dynamicview"))
                    {
                        // When the query mentions dynamicview, empty values are bound as an empty
                        // string instead of DBNull.
                        mySqlCmd.Parameters.AddWithValue(fieldName, "");
                    }
                    else
                    {
                        mySqlCmd.Parameters.AddWithValue(fieldName, DBNull.Value);
                    }
                }
            }
            // Returns a command with only its parameters set; GetCommand fills in text, type and
            // timeout.
            return mySqlCmd;
        }
        #endregion

        #region Private member

        #region Enum

        /// <summary>
        /// enumerated type for environment
        /// </summary>
        public enum N1Environment
        {
            /// <summary>
            /// The environment text must match these names exactly for GetCommonDBConnectionString
            /// to use them.
            /// </summary>
            Production,
            UAT,
            Other,
        };

        /// <summary>
        /// enumerated type for server type
        /// </summary>
        public enum ServerType
        {
            /// <summary>
            /// Selects SqlClient or MySQL types in every factory method and decides how queries are
            /// rewritten.
            /// </summary>
            Sql,
            Mysql
        };
        #endregion
        #endregion
    }
}
