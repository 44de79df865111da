/*
 * Each instance owns one MySqlConnection. Execute opens it on first use and leaves it open until
 * CloseConnection, so every caller must close it. The three public methods differ only in what
 * they do with the command: fill a table, fill a data set, or run it without results. Errors are
 * not thrown but reported through the ref number and message, which are reset to 0 and empty on
 * each call.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace GenericDBManipulation
{
    // Runs the site's T-SQL procedure calls on MariaDB: "Exec stp_Name 'a','b', 2" runs as "CALL stp_Name('a','b', 2)".
    public class DataFetcher
    {
        private readonly MySqlConnection objConnection;

        public DataFetcher(string strConString)
        {
            objConnection = new MySqlConnection(strConString);
        }

        public bool IsConnected
        {
            get { return objConnection.State == ConnectionState.Open; }
        }

        /// <summary>
        /// intTimeout is in seconds, and 0 means no limit. On failure the returned table is empty
        /// or only partly filled.
        /// </summary>
        public DataTable ExecuteTable(string strQuery, ref int intErrNumber, ref string strErrMsg, int intTimeout)
        {
            DataTable dtResult = new DataTable();
            Execute(strQuery, intTimeout, ref intErrNumber, ref strErrMsg, objCommand => new MySqlDataAdapter(objCommand).Fill(dtResult));
            return dtResult;
        }

        public DataSet ExecuteDataSet(string strQuery, ref int intErrNumber, ref string strErrMsg)
        {
            DataSet dsResult = new DataSet();
            Execute(strQuery, 30, ref intErrNumber, ref strErrMsg, objCommand => new MySqlDataAdapter(objCommand).Fill(dsResult));
            return dsResult;
        }

        public void ExecuteQuery(string strQuery, ref int intErrNumber, ref string strErrMsg)
        {
            Execute(strQuery, 30, ref intErrNumber, ref strErrMsg, objCommand => objCommand.ExecuteNonQuery());
        }

        public void CloseConnection()
        {
            objConnection.Close();
        }

        private void Execute(string strQuery, int intTimeout, ref int intErrNumber, ref string strErrMsg, Action<MySqlCommand> objRun)
        {
            intErrNumber = 0;
            strErrMsg = "";
            try
            {
                if (!IsConnected)
                {
                    objConnection.Open();
                }
                // "Exec stp_GetStateMasterDetails " becomes "CALL stp_GetStateMasterDetails()".
                // Argument text is copied unchanged, and a query that does not start with Exec
                // passes through as it is.
                string strCall = Regex.Replace(strQuery, @"^\s*Exec\s+(\w+)\s*(.*?)\s*$", "CALL $1($2)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                using (MySqlCommand objCommand = new MySqlCommand(strCall, objConnection))
                {
                    objCommand.CommandTimeout = intTimeout;
                    objRun(objCommand);
                }
            }
            catch (Exception ex)
            {
                MySqlException objSqlEx = ex as MySqlException;
                // A missing or zero error number becomes -1, so a failure always leaves a nonzero
                // number.
                intErrNumber = objSqlEx != null && objSqlEx.Number != 0 ? objSqlEx.Number : -1;
                strErrMsg = ex.Message;
            }
        }
    }
}
