/*
 * Models a foreign key relation as its name, the two table names and a list of column pairs, one
 * SqlRelationColumn per column of the key. The constructor fixes the names. The pair list starts
 * empty and is either filled through the Relations getter or replaced through its setter.
 */
using System;
using System.Collections.Generic;

namespace EntLibRepositoryGen.Data
{
    /// <summary>
    /// A foreign key: TableName holds the foreign key, ParentTableName the referenced key, and
    /// Relations their column pairs.
    /// </summary>
    public class SqlRelation
    {
        #region fields
        private string relationName;
        private string parentTableName;
        private string tableName;
        /// <summary>
        /// Starts empty, so a relation has no column pairs until some are added or the list is
        /// replaced; the setter also accepts null.
        /// </summary>
        private List<SqlRelationColumn> relations = new List<SqlRelationColumn>();
        #endregion

        #region properties
        public string RelationName
        {
            get { return this.relationName; }
        }

        public string ParentTableName
        {
            get { return this.parentTableName; }
        }

        public string TableName
        {
            get { return this.tableName; }
        }

        public List<SqlRelationColumn> Relations
        {
            get { return this.relations; }
            set { this.relations = value; }
        }
        #endregion

        #region constructors
        public SqlRelation(string relationName, string parentTableName, string tableName)
        {
            this.relationName = relationName;
            this.parentTableName = parentTableName;
            this.tableName = tableName;
        }
        #endregion
    }

    /// <summary>
    /// One column pair of a relation.
    /// </summary>
    public class SqlRelationColumn
    {
        #region fields
        private string foreignkeyColumnName;
        private string primarykeyColumnName;
        #endregion

        #region properties
        public string ForeignkeyColumnName
        {
            get { return this.foreignkeyColumnName; }
        }

        public string PrimarykeyColumnName
        {
            get { return this.primarykeyColumnName; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Takes the foreign key column first and the referenced column second; passing them the
        /// other way round reverses the pair.
        /// </summary>
        public SqlRelationColumn(string foreignkeyColumnName, string primarykeyColumnName)
        {
            this.foreignkeyColumnName = foreignkeyColumnName;
            this.primarykeyColumnName = primarykeyColumnName;
        }
        #endregion
    }
}
