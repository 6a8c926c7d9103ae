/*
 * Pairs an entity name with a table name and an ordered list of column mappings, linking a
 * generated entity to its database table.
 */
using System.Collections.Generic;

namespace EntLibRepositoryGen.Repository
{
    public class RepEntityMapping
    {
        private string _entityName;
        private string _tableName;
        /// <summary>
        /// The list keeps entries in the order they are added, and nothing here checks for
        /// duplicates.
        /// </summary>
        private List<RepColumnMapping> _columnMappings;

        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public List<RepColumnMapping> ColumnMappings
        {
            get { return _columnMappings; }
            set { _columnMappings = value; }
        }

        /// <summary>
        /// Every constructor creates an empty ColumnMappings list, and any name not passed in stays
        /// null.
        /// </summary>
        public RepEntityMapping()
        {
            ColumnMappings = new List<RepColumnMapping>();
        }

        public RepEntityMapping(string entityName)
        {
            EntityName = entityName;
            ColumnMappings = new List<RepColumnMapping>();
        }

        public RepEntityMapping(string entityName, string tableName)
        {
            EntityName = entityName;
            TableName = tableName;
            ColumnMappings = new List<RepColumnMapping>();
        }
    }
}
