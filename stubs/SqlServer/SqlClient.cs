// Stand-in for SQL Server's client (System.Data.SqlClient): only the members SqlSchema calls,
// handing on to MariaDB through MySqlConnector. MariaDB runs in sql_mode MSSQL, so [bracketed]
// names read as in SQL Server; GetSchema gives SQL Server's collections and column names from
// information_schema.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        private readonly MySqlConnection connection;

        public SqlConnection(string connectionString)
        {
            connection = new MySqlConnection(connectionString);
        }

        internal MySqlConnection Inner
        {
            get { return connection; }
        }

        public ConnectionState State
        {
            get { return connection.State; }
        }

        public void Open()
        {
            connection.Open();
            // SqlClient's Open only opens the connection; this one also sets the session's
            // sql_mode on every open.
            new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", connection).ExecuteNonQuery();
        }

        public void Close()
        {
            connection.Close();
        }

        public DataTable GetSchema(string collectionName)
        {
            return GetSchema(collectionName, new string[0]);
        }

        /// <summary>
        /// Restrictions are catalog (the database), schema and name, as in SQL Server; a null one
        /// does not filter. MariaDB's schema is the database itself.
        /// </summary>
        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            string query;
            switch (collectionName.ToLowerInvariant())
            {
                // Only Tables, Procedures and ProcedureParameters are answered here, while
                // SqlClient's GetSchema offers many more collections.
                case "tables":
                    query = "SELECT TABLE_SCHEMA AS TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE FROM information_schema.TABLES" +
                            " WHERE TABLE_SCHEMA = DATABASE() AND (@r0 IS NULL OR TABLE_SCHEMA = @r0) AND (@r1 IS NULL OR TABLE_SCHEMA = @r1)" +
                            " AND (@r2 IS NULL OR TABLE_NAME = @r2) AND (@r3 IS NULL OR TABLE_TYPE = @r3) ORDER BY TABLE_NAME";
                    break;
                case "procedures":
                    query = "SELECT ROUTINE_SCHEMA AS SPECIFIC_CATALOG, ROUTINE_SCHEMA AS SPECIFIC_SCHEMA, SPECIFIC_NAME, ROUTINE_SCHEMA AS ROUTINE_CATALOG," +
                            " ROUTINE_SCHEMA, ROUTINE_NAME, ROUTINE_TYPE, CREATED, LAST_ALTERED FROM information_schema.ROUTINES" +
                            " WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_TYPE = 'PROCEDURE' AND (@r0 IS NULL OR ROUTINE_SCHEMA = @r0)" +
                            " AND (@r1 IS NULL OR ROUTINE_SCHEMA = @r1) AND (@r2 IS NULL OR SPECIFIC_NAME = @r2) ORDER BY SPECIFIC_NAME";
                    break;
                case "procedureparameters":
                    query = "SELECT SPECIFIC_SCHEMA AS SPECIFIC_CATALOG, SPECIFIC_SCHEMA, SPECIFIC_NAME, ORDINAL_POSITION, PARAMETER_MODE," +
                            " 'NO' AS IS_RESULT, 'NO' AS AS_LOCATOR, CONCAT('@', PARAMETER_NAME) AS PARAMETER_NAME, DATA_TYPE," +
                            " CHARACTER_MAXIMUM_LENGTH, CHARACTER_OCTET_LENGTH, CHARACTER_SET_NAME, COLLATION_NAME," +
                            " NUMERIC_PRECISION, NUMERIC_SCALE, DATETIME_PRECISION FROM information_schema.PARAMETERS" +
                            " WHERE SPECIFIC_SCHEMA = DATABASE() AND ROUTINE_TYPE = 'PROCEDURE' AND (@r0 IS NULL OR SPECIFIC_SCHEMA = @r0)" +
                            " AND (@r1 IS NULL OR SPECIFIC_SCHEMA = @r1) AND (@r2 IS NULL OR SPECIFIC_NAME = @r2)" +
                            " AND (@r3 IS NULL OR PARAMETER_NAME = @r3) ORDER BY SPECIFIC_NAME, ORDINAL_POSITION";
                    break;
                default:
                    throw new ArgumentException("The stand-in has no schema collection " + collectionName + ".");
            }

            MySqlCommand command = new MySqlCommand(query, connection);
            for (int i = 0; i < 4; i++)
            {
                string value = restrictionValues != null && i < restrictionValues.Length ? restrictionValues[i] : null;
                command.Parameters.AddWithValue("@r" + i, (object)value ?? DBNull.Value);
            }

            DataTable table = new DataTable(collectionName);
            using (MySqlDataReader reader = command.ExecuteReader())
                table.Load(reader);
            return table;
        }
    }

    public class SqlParameter
    {
        private string parameterName;
        private SqlDbType sqlDbType;

        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        public SqlDbType SqlDbType
        {
            get { return sqlDbType; }
            set { sqlDbType = value; }
        }
    }

    /// <summary>
    /// This collection is a plain list, while SqlClient's SqlParameterCollection derives from
    /// DbParameterCollection and its Add returns the parameter.
    /// </summary>
    public class SqlParameterCollection : List<SqlParameter>
    {
    }

    public class SqlCommand
    {
        private string commandText;
        private CommandType commandType = CommandType.Text;
        private SqlConnection connection;
        private readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand()
        {
        }

        public SqlCommand(string commandText, SqlConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public string CommandText
        {
            get { return commandText; }
            set { commandText = value; }
        }

        public CommandType CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public SqlConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public SqlParameterCollection Parameters
        {
            get { return parameters; }
        }

        public SqlDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        /// <summary>
        /// SchemaOnly runs the command inside a transaction that the reader rolls back when it
        /// closes, so reading a procedure's result shape changes no data.
        /// </summary>
        public SqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            MySqlCommand command = new MySqlCommand(commandText, connection.Inner);
            command.CommandType = commandType;
            foreach (SqlParameter parameter in parameters)
                command.Parameters.AddWithValue(parameter.ParameterName, DBNull.Value);

            MySqlTransaction transaction = null;
            // With SchemaOnly, SqlClient returns the column metadata without running the
            // statement; here the command really runs, and its changes last only until the reader
            // closes.
            if ((behavior & CommandBehavior.SchemaOnly) != 0)
            {
                transaction = connection.Inner.BeginTransaction();
                command.Transaction = transaction;
            }

            try
            {
                return new SqlDataReader(command.ExecuteReader(behavior & ~CommandBehavior.SchemaOnly), transaction);
            }
            catch
            {
                if (transaction != null)
                    transaction.Rollback();
                throw;
            }
        }
    }

    /// <summary>
    /// Reads through MySqlConnector's reader; its schema table gives DataTypeName as the bare type
    /// name in lower case, without a length, as SQL Server does.
    /// </summary>
    public class SqlDataReader : DbDataReader
    {
        private readonly MySqlDataReader reader;
        private MySqlTransaction transaction;

        internal SqlDataReader(MySqlDataReader reader, MySqlTransaction transaction)
        {
            this.reader = reader;
            this.transaction = transaction;
        }

        public override DataTable GetSchemaTable()
        {
            DataTable table = reader.GetSchemaTable();
            if (table != null)
            {
                if (!table.Columns.Contains("DataTypeName"))
                    table.Columns.Add("DataTypeName", typeof(string));
                foreach (DataRow row in table.Rows)
                    row["DataTypeName"] = GetDataTypeName(Convert.ToInt32(row["ColumnOrdinal"]));
            }
            return table;
        }

        public override void Close()
        {
            reader.Close();
            if (transaction != null)
            {
                transaction.Rollback();
                transaction = null;
            }
        }

        public override object this[int ordinal] { get { return reader[ordinal]; } }
        public override object this[string name] { get { return reader[name]; } }
        public override int Depth { get { return reader.Depth; } }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return reader.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return reader.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return reader.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal).Split('(')[0].ToLowerInvariant(); }
        public override DateTime GetDateTime(int ordinal) { return reader.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return reader.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return reader.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return reader.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return reader.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return reader.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return reader.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return reader.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return reader.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        public override string GetString(int ordinal) { return reader.GetString(ordinal); }
        public override object GetValue(int ordinal) { return reader.GetValue(ordinal); }
        public override int GetValues(object[] values) { return reader.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
        public override bool NextResult() { return reader.NextResult(); }
        public override bool Read() { return reader.Read(); }
    }
}
