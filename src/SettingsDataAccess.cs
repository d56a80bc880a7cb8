using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace ObtaVan
{
    /// <summary>
    /// Every call opens a new connection to Global.DbName and closes it in finally. Each call
    /// records success or failure in Global.DbFileErrorFlag and shows its own message box, so
    /// callers check the flag instead of catching.
    /// </summary>
    class SettingsDataAccess
    {
        //Create a variable for Connection
        OleDbConnection Conn;
        //Create a variable for DataAdapter
        OleDbDataAdapter da;

        //Create the Connection String and Open the Connection
        private void OpenConn()
        {
            // The Jet 4.0 provider is only available to 32-bit processes.
            string StrConn = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" +
            Global.DbName + ";Persist Security Info=False";
            Conn = new OleDbConnection(StrConn);
            Conn.Open();
        }

        //Double single quotes so the text stays inside its SQL literal
        public static string SqlText(string text)
        {
            // Null becomes an empty string; for example O'Brien becomes O''Brien.
            return text == null ? "" : text.Replace("'", "''");
        }

        //Close the Connection
        private void CloseConn()
        {
            Conn.Close();
        }

        //Update the Access Database
        public void Update(string StrSQL)
        {
            try
            {
                OpenConn();

                //CREATE OleDbCommand object for our SQL statement
                OleDbCommand cmd = new OleDbCommand(StrSQL, Conn);

                cmd.ExecuteNonQuery();
                Global.DbFileErrorFlag = false;
            }
            //Trap Error
            catch (Exception)
            {
                MessageBox.Show("Error openning DataBase file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Global.DbFileErrorFlag = true;
            }
            finally
            {
                CloseConn();
            }
        }

        //Update the DataBase using SQL Command and ExecuteScalar method
        public void Update_Scalar(string StrSQL)
        {
            try
            {
                OpenConn();
                OleDbCommand cmd = new OleDbCommand(StrSQL, Conn);
                // Any value the statement returns is discarded.
                cmd.ExecuteScalar();
                Global.DbFileErrorFlag = false;
            }
            //Trap Error
            catch (Exception)
            {
                MessageBox.Show("Error openning DataBase file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Global.DbFileErrorFlag = true;
            }
            finally
            {
                CloseConn();
            }
        }

        //Read from the database
        public DataSet Select(string StrSQL, string StrTbl)
        {
            DataSet dsTbl = null;
            try
            {
                // The DataSet is created before opening, so a failed call returns a DataSet with
                // no tables rather than null; callers that index Tables[0] then throw.
                dsTbl = new DataSet();
                OpenConn();
                da = new OleDbDataAdapter(StrSQL, Conn);
                // This lets da generate insert, update and delete commands from the select text.
                OleDbCommandBuilder bld1 = new OleDbCommandBuilder(da);
                da.Fill(dsTbl, StrTbl);
                Global.DbFileErrorFlag = false;
            }
            //Trap Error
            catch (Exception)
            {
                MessageBox.Show("Error openning DataBase file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Global.DbFileErrorFlag = true;
            }
            finally
            {
                CloseConn();
            }
            return dsTbl;
        }

        //Insert to the Database
        public void Insert(string StrSQL)
        {
            try
            {
                OpenConn();

                //CREATE OleDbCommand object for our SQL statement
                OleDbCommand cmd = new OleDbCommand(StrSQL, Conn);

                cmd.ExecuteNonQuery();

                Global.DbFileErrorFlag = false;
            }
            //Trap Error
            catch (Exception)
            {
                MessageBox.Show("Error openning DataBase file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Global.DbFileErrorFlag = true;
            }
            finally
            {
                CloseConn();
            }
        }

        //Get record count of the database table
        public int RecordCount(string StrSQL)
        {
            // The count stays -1 whenever the query fails.
            int NumOfRec = -1;
            try
            {
                OpenConn();

                //CREATE OleDbCommand object for our SQL statement
                OleDbCommand cmd = new OleDbCommand(StrSQL, Conn);
                // The first column of the first row must be an Int32, such as COUNT(*). An empty
                // result or any other type fails the cast and returns -1 with the error flag set.
                NumOfRec = (int)cmd.ExecuteScalar();
                Global.DbFileErrorFlag = false;
                return NumOfRec;
            }
            //Trap Error
            catch (Exception)
            {
                MessageBox.Show("Error openning DataBase file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Global.DbFileErrorFlag = true;
                return NumOfRec;
            }
            finally
            {
                // This runs after the return value is taken, so the connection is closed before
                // the caller gets the count.
                CloseConn();
            }
        }

        // Delete a record in the database table
        public void Delete(string StrSQL)
        {
            try
            {
                OpenConn();

                //CREATE OleDbCommand object for our SQL statement
                OleDbCommand cmd = new OleDbCommand(StrSQL, Conn);

                cmd.ExecuteNonQuery();

                Global.DbFileErrorFlag = false;
            }
            //Trap Error
            catch (Exception)
            {
                // Only this method shows a delete-specific message; the flag is set the same way
                // as elsewhere.
                MessageBox.Show("Error deleting record in the DataBase file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Global.DbFileErrorFlag = true;
            }
            finally
            {
                CloseConn();
            }
        }
    }
}
