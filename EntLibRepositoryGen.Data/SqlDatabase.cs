/*
 * Reads the tables, relations and stored procedures of one database once, in its constructor, and
 * keeps them. The read-only properties then give the same collections on every call without
 * touching the database again.
 */
using System;

namespace EntLibRepositoryGen.Data
{
    /// <summary>
    /// A database read at once through SqlSchema: its tables, relations and stored procedures.
    /// </summary>
    public class SqlDatabase
    {
        #region fields
        private string connectionString;
        private SqlTableCollection tables;
        private SqlRelationCollection relations;
        private SqlProcedureCollection procedures;
        #endregion

        #region properties
        public string ConnectionString
        {
            get { return this.connectionString; }
        }

        public SqlTableCollection Tables
        {
            get { return this.tables; }
        }

        public SqlRelationCollection Relations
        {
            get { return this.relations; }
        }

        public SqlProcedureCollection Procedures
        {
            get { return this.procedures; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// If SqlSchema's constructor or any of the three reads throws, no SqlDatabase is made;
        /// FMain.connectButton_Click counts on this to keep its previous views.
        /// </summary>
        public SqlDatabase(string connectionString)
        {
            SqlSchema schema = new SqlSchema(connectionString);

            this.connectionString = connectionString;
            this.tables = schema.GetTables();
            this.relations = schema.GetRelations();
            this.procedures = schema.GetProceduresWithParameters();
        }
        #endregion
    }
}
