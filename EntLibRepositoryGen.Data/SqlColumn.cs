/*
 * Holds one column of a table as a mutable record. The constructor sets only the name, so
 * ColumnType stays null and the three flags stay false until they are set through the properties.
 */
using System;

namespace EntLibRepositoryGen.Data
{
    /// <summary>
    /// A column of a SqlTable. ColumnType holds the type name, with its length for character
    /// types, such as varchar(50).
    /// </summary>
    public class SqlColumn
    {
        #region fields
        private string columnName;
        private string columnType;
        private bool isPrimaryKey;
        private bool isAllowDbNull;
        private bool isAutoIncrement;
        #endregion

        #region properties
        public string ColumnName
        {
            get { return this.columnName; }
            set { this.columnName = value; }
        }

        public string ColumnType
        {
            get { return this.columnType; }
            set { this.columnType = value; }
        }

        public bool IsPrimaryKey
        {
            get { return this.isPrimaryKey; }
            set { this.isPrimaryKey = value; }
        }

        public bool IsAllowDbNull
        {
            get { return this.isAllowDbNull; }
            set { this.isAllowDbNull = value; }
        }

        public bool IsAutoIncrement
        {
            get { return this.isAutoIncrement; }
            set { this.isAutoIncrement = value; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Only the name is set here. A caller that passes ColumnType to SqlHelper.ConvertToSqlType
        /// before setting it gets a NullReferenceException from that method's ToLower call.
        /// </summary>
        public SqlColumn(string columnName)
        {
            this.columnName = columnName;
        }
        #endregion
    }
}
