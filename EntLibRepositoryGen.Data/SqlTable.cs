/*
 * Holds a table's name and schema, all its columns and, in a second collection, its primary key
 * columns. Both collections start empty. Columns can be replaced through its setter, while
 * Primarykey is one fixed list that is filled by adding to it.
 */
using System;
using System.Collections.Generic;

namespace EntLibRepositoryGen.Data
{
    /// <summary>
    /// A table read by SqlSchema: its name, schema, columns and key columns.
    /// </summary>
    public class SqlTable
    {
        #region fields
        private string tableName;
        private string tableSchema;
        private SqlColumnCollection columns = new SqlColumnCollection();
        private SqlColumnCollection primarykey = new SqlColumnCollection();
        #endregion

        #region properties
        public string TableName
        {
            get { return this.tableName; }
            set { this.tableName = value; }
        }

        public string TableSchema
        {
            get { return this.tableSchema; }
            set { this.tableSchema = value; }
        }

        public SqlColumnCollection Columns
        {
            get { return this.columns; }
            set { this.columns = value; }
        }

        public SqlColumnCollection Primarykey
        {
            get { return this.primarykey; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Leaves TableName and TableSchema null until they are set through the properties; the
        /// field initializers still create both collections.
        /// </summary>
        public SqlTable()
        {
        }

        public SqlTable(string tableName, string tableSchema)
        {
            this.tableName = tableName;
            this.tableSchema = tableSchema;
        }
        #endregion
    }

    /// <summary>
    /// Collection of sqltables
    /// </summary>
    public class SqlTableCollection : List<SqlTable>
    {
    }
}
