/*
 * Runs the application's queries against the shared connection held by DataBaseAdmin. Construction
 * checks connectivity once per process: it opens the common database and looks up the user's
 * details with credentials read from a settings file. It copies the private and backup connection
 * details and the server type from that row, then opens the private database and leaves it open.
 * Insert, update, delete and fetch set the command type, build a command through DataBaseAdmin,
 * attach the shared connection and transaction, and report the outcome in a DataBaseResults
 * instead of throwing. Each then closes the connection unless a transaction is active, and begin,
 * commit and rollback drive that one shared transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using CommonUtilities;

namespace DataAccessLayer
{
    /// <summary>
    /// Class handles database specific tasks like fetch, insert, update and delete.
    /// </summary>
    public sealed class DataBaseHandler : IDisposable
    {
        #region Public Members
        public static Logger logger = new Logger();
        /// <summary>
        /// Both flags are static, so after the first instance has tried, every later instance
        /// either reuses a success or asks the user whether to retry.
        /// </summary>
        public static bool isN1DBConnectionSuccess = false;
        public static bool hasN1DBConnectionTried = false;
        /// <summary>
        /// InsertData resets this to false after every call, whether the insert succeeded or
        /// failed.
        /// </summary>
        public bool setRowUniqueID;

        #region Private Members
        DataSet ds = new DataSet();
        /// <summary>
        /// Field initializers run before the constructor body, so the adapter's type follows the
        /// server type in force before this instance checks the connection.
        /// </summary>
        IDbDataAdapter da = DataBaseAdmin.GetDataAdapter();
        /// <summary>
        /// These hold the results of this instance's last common and private checks; both must be
        /// true for the connection to count as successful.
        /// </summary>
        bool isN1CommonDBConnected = false;
        bool isN1PrivateDBConnected = false;
        #endregion
        #endregion

        /// <summary> 
        /// Constructor
        /// </summary>
        public DataBaseHandler()
        {
            // Connecting in the constructor means creating a handler may show message boxes and
            // leaves DataBaseAdmin.con pointing at an open private connection.
            ConnectToPrivateDB();
        }

        #region Public Methods
        /// <summary>
        /// this function is to make connection to N1 private database.
        /// </summary>        
        private void ConnectToPrivateDB()
        {
            // The private connection is opened only after a successful check. A failure is logged
            // and not thrown, so callers learn of it only through isN1DBConnectionSuccess or a
            // later failed command.
            if (CheckN1DBConnection())
            {
                try
                {
                    DataBaseAdmin.DBConnection(DataBaseAdmin.GetPrivateDBConnectionString());
                    isN1DBConnectionSuccess = true;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Check N1 database
        /// </summary>
        /// <returns></returns>
        public bool CheckN1DBConnection()
        {
            // Only the first call checks without asking. Afterwards a cached success returns at
            // once, and a cached failure asks the user before checking again; answering No keeps
            // the result false.
            if (hasN1DBConnectionTried)
            {
                if (isN1DBConnectionSuccess)
                    return isN1DBConnectionSuccess;

                if (MessageCatalog.ShowYesNoMessage("N1 database connection has been failed, do you want to try again?",
                         "Connection Try")
                         == DialogResult.Yes)
                {
                    isN1DBConnectionSuccess = CheckAllN1DBConnection();
                }
                else
                {
                    isN1DBConnectionSuccess = false;
                }
            }
            else
            {
                isN1DBConnectionSuccess = CheckAllN1DBConnection();
            }
            return isN1DBConnectionSuccess;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Check all N1 db
        /// </summary>
        /// <returns></returns>
        bool CheckAllN1DBConnection()
        {
            // The flag is set before checking, so even a failed attempt makes later calls ask
            // before retrying.
            hasN1DBConnectionTried = true;
            isN1DBConnectionSuccess = false;

            // Order matters: the common check fills the private server fields that the private
            // check then uses.
            CheckCommonDBConnection();
            CheckPrivateDBConnection();

            if (isN1CommonDBConnected && isN1PrivateDBConnected)
                isN1DBConnectionSuccess = true;
            else
            {
                isN1DBConnectionSuccess = false;
                // The warning reports which of the two connections failed.
                MessageCatalog.ShowWarningMessage("The N1 database connection failed." + "\n\n" +
                                                "N1 common DB connection : " + (isN1CommonDBConnected ? "Succeeded." : "Failed.") + " " + "\n" +
                                                "N1 private DB connection : " + (isN1PrivateDBConnected ? "Succeeded." : "Failed.") + " " + "\n", "N1 Connection Status");
            }
            return isN1DBConnectionSuccess;
        }

        /// <summary>
        /// Check N1 common DB connection
        /// </summary>
        private void CheckCommonDBConnection()
        {
            // Credentials and environment come from an XML settings file in the user's roaming
            // profile. If the file is absent, all three stay empty, the lookup runs with empty
            // credentials and no environment override applies.
            string sPath = Environment.GetEnvironmentVariable("USERPROFILE") + @"\AppData\Roaming\Narrative1\AppSettings.xml";
            string sUserName = "";
            string sPwd = "";
            string sEnvironment = "";

            if (System.IO.File.Exists(sPath))
            {
                XmlDocument xmldoc = new XmlDocument();
                using (XmlTextReader textReader = new XmlTextReader(sPath))
                {
                    // A null resolver stops the reader from fetching external resources referenced
                    // by the document.
                    textReader.XmlResolver = null;
                    xmldoc.Load(textReader);
                }

                // Only the first child element of the root is read. The user name and password are
                // stored encoded and pass through Decrypt, while the environment is used as
                // written.
                sUserName = Decrypt(xmldoc.DocumentElement.ChildNodes[0].Attributes["UserName"].Value);
                sPwd = Decrypt(xmldoc.DocumentElement.ChildNodes[0].Attributes["Password"].Value);
                sEnvironment = xmldoc.DocumentElement.ChildNodes[0].Attributes["Environment"].Value;
            }

            try
            {
                DataBaseAdmin.DBConnection(DataBaseAdmin.GetCommonDBConnectionString(sEnvironment));
                // The common database counts as connected as soon as the connection opens, even if
                // the user lookup that follows returns no row.
                if (DataBaseAdmin.con.State == ConnectionState.Open)
                {
                    DataBaseResults DBResult = new DataBaseResults();
                    isN1CommonDBConnected = true;
                    DataCollection dataCollection = new DataCollection();
                    // Parameters for the user-details procedure: only the web user name and
                    // password carry values, and the rest bind as null.
                    dataCollection.Add(N1UserCommonDetails.ID.ToString(), null);
                    dataCollection.Add(N1UserCommonDetails.N1CompanyID.ToString(), null);
                    dataCollection.Add(N1UserCommonDetails.WebUserName.ToString(), sUserName);
                    dataCollection.Add(N1UserCommonDetails.WebUserPwd.ToString(), sPwd);
                    dataCollection.Add("Editor", null);
                    dataCollection.Add("Filter", null);
                    // FetchData closes the connection in its finally block, so the later
                    // ConnectionClose normally finds it closed and does nothing.
                    FetchData(N1CommonDB.GetUserDetatils, dataCollection, DBResult, CommandType.StoredProcedure);

                    // Only the first row is used. Its IsSqlServerTF column decides the provider
                    // for the private database and for every handler created afterwards.
                    if (DBResult.ResultDataSet != null && DBResult.ResultDataSet.Tables[0].Rows.Count > 0)
                    {
                        DataBaseAdmin.CurrentServerType = (Convert.ToBoolean(DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.IsSqlServerTF.ToString()])
                            ? DataBaseAdmin.ServerType.Sql : DataBaseAdmin.ServerType.Mysql);
                        DataBaseAdmin.N1UserID = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.ID.ToString()].ToString();
                        // Writing the details in public properties of N1private connection
                        DataBaseAdmin.N1PrivateServer = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbServerName.ToString()].ToString();
                        DataBaseAdmin.N1PrivateDB = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbDatabase.ToString()].ToString();
                        DataBaseAdmin.N1PrivatePort = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbServerPort.ToString()].ToString();
                        DataBaseAdmin.N1PrivateUser = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbLoginName.ToString()].ToString();
                        DataBaseAdmin.N1PrivatePass = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbLoginPassword.ToString()].ToString();
                        DataBaseAdmin.N1PrivateBackupServer = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbBackupName.ToString()].ToString();
                        // The backup database, login and password reuse the primary columns; only
                        // the backup server name and port have their own columns.
                        DataBaseAdmin.N1PrivateBackupDB = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbDatabase.ToString()].ToString();
                        DataBaseAdmin.N1PrivateBackupPort = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbBackupPort.ToString()].ToString();
                        DataBaseAdmin.N1PrivateBackupUser = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbLoginName.ToString()].ToString();
                        DataBaseAdmin.N1PrivateBackupPass = DBResult.ResultDataSet.Tables[0].Rows[0][N1UserCommonDetails.DbLoginPassword.ToString()].ToString();
                        // The common backup server is set to the same server as the private
                        // backup.
                        DataBaseAdmin.N1CommonBackupServer = DataBaseAdmin.N1PrivateBackupServer;
                    }
                    ConnectionClose();
                }
                else
                {
                    isN1CommonDBConnected = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                isN1CommonDBConnected = false;
            }
        }

        /// <summary>
        /// Check N1 private DB connection
        /// </summary>
        private void CheckPrivateDBConnection()
        {
            try
            {
                // Uses the fields set by the common check, and only opens and closes the
                // connection to prove it can.
                DataBaseAdmin.DBConnection(DataBaseAdmin.GetPrivateDBConnectionString());
                if (DataBaseAdmin.con.State == ConnectionState.Open)
                {
                    isN1PrivateDBConnected = true;
                    ConnectionClose();
                }
                else
                {
                    isN1PrivateDBConnected = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                isN1PrivateDBConnected = false;
            }
        }
        #endregion

        /// <summary>
        /// Function revert the original string in the given encrypted string
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string Decrypt(string name)
        {
            int iLoop;
            char decryptedString;
            string decryptedText = "";
            // Each character is shifted down by the length of the whole string. For example, 'def'
            // has length 3, so 'd' (100) becomes 'a' (97) and the result is 'abc'; an empty string
            // returns empty.
            long iCount = name.Length;
            for (iLoop = 1; iLoop <= iCount; iLoop++)
            {
                decryptedString = (char)(Convert.ToChar((name.Substring(iLoop - 1, 1))) - iCount);
                decryptedText = decryptedText + decryptedString.ToString();
            }
            return decryptedText;
        }

        /// <summary>
        /// All Transaction related methods
        /// </summary>
        #region Database Operations

        /// <summary>
        /// Open's transaction
        /// </summary>
        public void BeginTransaction()
        {
            try
            {
                // A transaction starts only on an open connection with none active; otherwise the
                // call does nothing, so a second begin joins the transaction already running.
                if ((DataBaseAdmin.con.State == ConnectionState.Open) && (!DataBaseAdmin.HasTransaction))
                {
                    DataBaseAdmin.transaction = DataBaseAdmin.con.BeginTransaction();
                    DataBaseAdmin.HasTransaction = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        ///  Closing transaction
        /// </summary>
        void ConnectionClose()
        {
            // While a transaction is active the connection stays open, so every command between
            // begin and commit runs on it; only when the flag is false does a command's finally
            // block close it.
            if ((!DataBaseAdmin.HasTransaction) && (DataBaseAdmin.con.State != ConnectionState.Closed))
            {
                DataBaseAdmin.con.Close();
            }
        }

        /// <summary>
        /// Commit's transaction
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                // Commit is skipped silently when no transaction is active or the connection is
                // not open. After a successful commit the flag is cleared before ConnectionClose,
                // which would otherwise keep the connection open.
                if (DataBaseAdmin.HasTransaction && (DataBaseAdmin.con.State == ConnectionState.Open))
                {
                    DataBaseAdmin.transaction.Commit();
                    DataBaseAdmin.HasTransaction = false;
                    ConnectionClose();
                }
            }
            catch (Exception ex)
            {
                // A failed commit leaves nothing committed: the caller is told, as BeginTransaction does.
                DataBaseAdmin.HasTransaction = false;
                logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Rollback's transaction
        /// </summary>
        public void RollBackTransaction()
        {
            try
            {
                // Unlike commit, rollback neither closes the connection nor rethrows. The data
                // methods call it from their catch blocks, and their finally blocks then close the
                // connection because the flag is now false.
                if (DataBaseAdmin.HasTransaction && (DataBaseAdmin.con.State == ConnectionState.Open))
                {
                    DataBaseAdmin.transaction.Rollback();
                    DataBaseAdmin.HasTransaction = false;
                }
            }
            catch (Exception ex)
            {
                // The server drops the transaction with a broken connection.
                DataBaseAdmin.HasTransaction = false;
                logger.Error(ex);
            }
        }

        /// <summary>
        /// The below function is to delete the record in the database 
        /// </summary>
        /// <param name="queryElement">Query to be executed</param>
        /// <param name="dataCollection">Array of values to be passed as a parameters to the query</param>
        /// <param name="DBResult">Result of the query execution</param>
        public void DeleteData(object queryElement, DataCollection dataCollection, DataBaseResults DBResult, CommandType commandType = CommandType.Text)
        {
            try
            {
                string query = "";
                // The command type goes into the shared field before GetCommand reads it.
                DataBaseAdmin.CurrentCommandType = commandType;
                // A string is run as the query text; any other object is turned into text by
                // QueryAdmin.GetQuery.
                if (typeof(string) == queryElement.GetType())
                {
                    query = queryElement.ToString();
                }
                else
                {
                    query = QueryAdmin.GetQuery(queryElement);
                }
                // The built command goes into the adapter's delete slot, then takes the shared
                // connection and transaction; the transaction is null when none is active.
                da.DeleteCommand = DataBaseAdmin.GetCommand(query, dataCollection);
                da.DeleteCommand.Connection = DataBaseAdmin.con;
                da.DeleteCommand.Transaction = DataBaseAdmin.transaction;
                // The number of affected rows is returned through DBResult. An exception is not
                // rethrown: it rolls back any active transaction and is reported in DBResult and
                // the log.
                DBResult.RowsAffected = da.DeleteCommand.ExecuteNonQuery();
                DBResult.IsSuccess = true;
            }
            catch (Exception ex)
            {
                if (DataBaseAdmin.HasTransaction)
                {
                    RollBackTransaction();
                }
                DBResult.ErrorMessage = ex.Message;
                DBResult.IsSuccess = false;
                // The query element and the raw value collection are attached to the logged
                // exception.
                ex.Data.Add("QueryElement", queryElement.ToString());
                ex.Data.Add("DataCollection", dataCollection.DataValue);
                logger.Error(ex);
            }
            finally
            {
                ConnectionClose();
            }
        }

        /// <summary>
        /// The below function is to update the database
        /// </summary>
        /// <param name="queryElement">Query to be executed</param>
        /// <param name="dataCollection">Array of values to be passed as a parameters to the query</param>
        /// <param name="DBResult">Result of the query execution</param>
        public void UpdateData(object queryElement, DataCollection dataCollection, DataBaseResults DBResult, CommandType commandType = CommandType.Text)
        {
            try
            {
                string query = "";
                DataBaseAdmin.CurrentCommandType = commandType;
                if (typeof(string) == queryElement.GetType())
                {
                    query = queryElement.ToString();
                }
                else
                {
                    query = QueryAdmin.GetQuery(queryElement);
                }
                // Same flow as DeleteData, using the adapter's update slot.
                da.UpdateCommand = DataBaseAdmin.GetCommand(query, dataCollection);
                da.UpdateCommand.Connection = DataBaseAdmin.con;
                da.UpdateCommand.Transaction = DataBaseAdmin.transaction;
                DBResult.RowsAffected = da.UpdateCommand.ExecuteNonQuery();
                DBResult.IsSuccess = true;
            }
            catch (Exception ex)
            {
                if (DataBaseAdmin.HasTransaction)
                {
                    RollBackTransaction();
                }
                DBResult.ErrorMessage = ex.Message;
                DBResult.IsSuccess = false;
                // Unlike delete and fetch, the exception's data is cleared and replaced by the
                // final command text and each field name and value.
                ex.Data.Clear();
                ex.Data.Add("Query", da.UpdateCommand?.CommandText);
                foreach (DataValues dataValues in dataCollection.DataValue)
                {
                    ex.Data.Add(dataValues.FieldName, dataValues.FieldValue);
                }
                logger.Error(ex);
            }
            finally
            {
                ConnectionClose();
            }

        }

        /// <summary>
        /// The below function is to insert records into the database
        /// </summary>
        /// <param name="queryElement">Query to be executed</param>
        /// <param name="dataCollection">Array of values to be passed as a parameters to the query</param>
        /// <param name="DBResult">Result of the query execution</param>
        public void InsertData(object queryElement, DataCollection dataCollection, DataBaseResults DBResult, CommandType commandType = CommandType.Text)
        {
            string query = "";
            try
            {
                DataBaseAdmin.CurrentCommandType = commandType;
                // A string is run as written; any other object goes through QueryAdmin.GetQuery.
                query = (typeof(string) == queryElement.GetType()) ? queryElement.ToString() : QueryAdmin.GetQuery(queryElement);
                da.InsertCommand = DataBaseAdmin.GetCommand(query, dataCollection);
                da.InsertCommand.Connection = DataBaseAdmin.con;
                da.InsertCommand.Transaction = DataBaseAdmin.transaction;
                // ExecuteScalar returns the first column of the first row, so the query must
                // select the new key for RowUniqueID to hold it; Convert.ToString turns null or
                // DBNull into an empty string.
                DBResult.RowUniqueID = Convert.ToString(da.InsertCommand.ExecuteScalar());
                DBResult.IsSuccess = true;
                if (setRowUniqueID)
                {
                    setRowUniqueID = false;
                }
            }
            catch (Exception ex)
            {
                if (DataBaseAdmin.HasTransaction)
                {
                    RollBackTransaction();
                }
                // The flag is reset on failure as well as on success.
                setRowUniqueID = false;
                DBResult.ErrorMessage = ex.Message;
                DBResult.IsSuccess = false;
                ex.Data.Clear();
                ex.Data.Add("Query", da.InsertCommand?.CommandText);
                foreach (DataValues dataValues in dataCollection.DataValue)
                {
                    ex.Data.Add(dataValues.FieldName, dataValues.FieldValue);
                }
                logger.Error(ex);
            }
            finally
            {
                ConnectionClose();
            }
        }

        /// <summary>
        /// The below function is to fetch a rows from the database
        /// </summary>
        /// <param name="queryElement">Query to be executed</param>
        /// <param name="dataCollection">Array of values to be passed as a parameters to the query</param>
        /// <param name="DBResult">Result of the query execution</param>
        public void FetchData(object queryElement, DataCollection dataCollection, DataBaseResults DBResult, CommandType commandType = CommandType.Text)
        {
            try
            {
                // The command type goes into the shared field before GetCommand reads it.
                DataBaseAdmin.CurrentCommandType = commandType;
                string query = (typeof(string) == queryElement.GetType()) ? queryElement.ToString() : QueryAdmin.GetQuery(queryElement);
                da.SelectCommand = DataBaseAdmin.GetCommand(query, dataCollection);
                da.SelectCommand.Connection = DataBaseAdmin.con;
                da.SelectCommand.Transaction = DataBaseAdmin.transaction;
                // Fill adds the result tables to the caller's DataBaseResults.ResultDataSet.
                da.Fill(DBResult.ResultDataSet);
                DBResult.IsSuccess = true;
            }
            catch (Exception ex)
            {
                if (DataBaseAdmin.HasTransaction)
                {
                    RollBackTransaction();
                }
                DBResult.ErrorMessage = ex.Message;
                DBResult.IsSuccess = false;
                ex.Data.Add("QueryElement", queryElement.ToString());
                ex.Data.Add("DataCollection", dataCollection.DataValue);
                logger.Error(ex);
            }
            finally
            {
                ConnectionClose();
            }
        }

        /// <summary>
        /// The below function is to fetch a rows from the database using Data Reader
        /// </summary>
        /// <param name="queryElement">Query to be executed</param>
        /// <param name="dataCollection">Array of values to be passed as a parameters to the query</param>
        public IDataReader DataRead(object queryElement, DataCollection dataCollection)
        {
            // This method does not set CurrentCommandType, so the type left by the previous call
            // applies. The connection is not closed here because the returned reader still needs
            // it, and the caller owns the reader. On failure it rolls back any active transaction,
            // logs and returns null.
            try
            {
                string query = (typeof(string) == queryElement.GetType()) ? queryElement.ToString() : QueryAdmin.GetQuery(queryElement);
                da.SelectCommand = DataBaseAdmin.GetCommand(query, dataCollection);
                da.SelectCommand.Connection = DataBaseAdmin.con;
                da.SelectCommand.Transaction = DataBaseAdmin.transaction;
                return da.SelectCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                if (DataBaseAdmin.HasTransaction)
                {
                    RollBackTransaction();
                }
                ex.Data.Add("QueryElement", queryElement.ToString());
                ex.Data.Add("DataCollection", dataCollection.DataValue);
                logger.Error(ex);
            }
            return null;

        }
        #endregion

        /// <summary>
        /// declared enum for common user registration columns.
        /// </summary>
        private enum N1UserCommonDetails
        {
            /// <summary>
            /// These names serve both as parameter names and as column names of the user-details
            /// result, so they must match them exactly.
            /// </summary>
            ID,
            N1CompanyID,
            LName,
            FName,
            WebUserName,
            WebUserPwd,
            DbLoginName,
            DbLoginPassword,
            UserRegistrationName,
            UserExpirationdate,
            CompanyName,
            IsSqlServerTF,
            DbServerName,
            DbServerPort,
            DbBackupName,
            DbBackupPort,
            DbDatabase,
            AttachPhpUrl
        };

        /// <summary>
        /// Dispose connection.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // The flag is cleared without a commit or rollback, so ConnectionClose closes the
                // connection even with a transaction pending; errors are only logged.
                DataBaseAdmin.HasTransaction = false;
                ConnectionClose();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}
