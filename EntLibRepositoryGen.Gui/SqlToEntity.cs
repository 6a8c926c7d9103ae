/*
 * Builds repository entity models from a SQL schema model, with one entity per table and one field
 * plus one property per column. Entity, field and property names pass through
 * SqlString.FormatString and then the matching EntityString formatter. The raw table name is kept
 * alongside the formatted one. Column types are mapped to .NET type names by ConvertToCtsType. All
 * members are static and share no state.
 */
namespace EntLibRepositoryGen.Gui
{
    using System;

    using EntLibRepositoryGen.Data;
    using EntLibRepositoryGen.Repository;

    public class SqlToEntity
    {
        #region Public Methods

        /// <summary>
        /// Repeats ConvertToEntity's per-table logic for every table in database order, so a change
        /// to either loop must be made in both.
        /// </summary>
        public static RepEntitySet ConvertToEntitySet(SqlDatabase database)
        {
            RepEntitySet entitySet = new RepEntitySet();
            foreach (SqlTable sqlTable in database.Tables)
            {
                string tableName = SqlString.FormatString(sqlTable.TableName);
                // The formatted name comes first and the unformatted SQL table name second.
                RepEntity entity = new RepEntity(EntityString.FormatEntity(tableName), sqlTable.TableName);
                foreach (SqlColumn sqlColumn in sqlTable.Columns)
                {
                    string columnName = SqlString.FormatString(sqlColumn.ColumnName);
                    // Each column adds exactly one field and one property, so the two lists stay
                    // aligned by index; only the property also receives the auto-increment flag.
                    entity.Fields.Add(new RepField(EntityString.FormatField(columnName), ConvertToCtsType(sqlColumn.ColumnType), sqlColumn.IsPrimaryKey, sqlColumn.IsAllowDbNull));
                    entity.Properties.Add(new RepProperty(EntityString.FormatProperty(columnName), ConvertToCtsType(sqlColumn.ColumnType), sqlColumn.IsPrimaryKey, sqlColumn.IsAllowDbNull, sqlColumn.IsAutoIncrement));
                }
                entitySet.Entities.Add(entity);
            }

            return entitySet;
        }

        public static RepEntity ConvertToEntity(SqlTable table)
        {
            string tableName = SqlString.FormatString(table.TableName);
            RepEntity entity = new RepEntity(EntityString.FormatEntity(tableName), table.TableName);
            foreach (SqlColumn sqlColumn in table.Columns)
            {
                string columnName = SqlString.FormatString(sqlColumn.ColumnName);
                entity.Fields.Add(new RepField(EntityString.FormatField(columnName), ConvertToCtsType(sqlColumn.ColumnType), sqlColumn.IsPrimaryKey, sqlColumn.IsAllowDbNull));
                entity.Properties.Add(new RepProperty(EntityString.FormatProperty(columnName), ConvertToCtsType(sqlColumn.ColumnType), sqlColumn.IsPrimaryKey, sqlColumn.IsAllowDbNull, sqlColumn.IsAutoIncrement));
            }
            return entity;
        }

        /// <summary>
        /// Returns a type name as a string. The first matching branch wins, and many tests are
        /// substring checks, so branch order decides the result. For example, "varbinary" hits the
        /// "binary" test and becomes "Byte[]", and "smalldatetime" contains "datetime" and becomes
        /// "DateTime". "date" matches nothing and falls through to "string", as does any
        /// unrecognised type.
        /// </summary>
        public static string ConvertToCtsType(string sqlType)
        {
            string ctsType = string.Empty;
            // Lowercasing once makes every later comparison case-insensitive, so "NVarChar" maps
            // like "nvarchar"; a null sqlType throws here.
            sqlType = sqlType.ToLower();

            if (sqlType == "bigint" || sqlType == "long") ctsType = "long";
            else if (sqlType == "int" || sqlType == "smallint" || sqlType == "short") ctsType = "int";
            else if (sqlType.IndexOf("binary") != -1 || sqlType == "image" || sqlType == "timestamp") ctsType = "Byte[]";
            else if (sqlType.ToLower() == "bit") ctsType = "bool";
            else if (sqlType.IndexOf("char") != -1 || sqlType.IndexOf("text") != -1 || sqlType.IndexOf("xml") != -1) ctsType = "string";
            else if (sqlType.IndexOf("datetime") != -1) ctsType = "DateTime";
            else if (sqlType.IndexOf("decimal") != -1 || sqlType.IndexOf("numeric") != -1 || sqlType.IndexOf("money") != -1 || sqlType.IndexOf("currency") != -1 || sqlType.IndexOf("decimal") != -1) ctsType = "Decimal";
            else if (sqlType.IndexOf("float") != -1 || sqlType.IndexOf("double") != -1) ctsType = "Double";
            else if (sqlType == "real" || sqlType == "single") ctsType = "Single";
            else if (sqlType == "sql_variant") ctsType = "Object";
            else if (sqlType == "tinyint") ctsType = "Byte";
            else if (sqlType == "uniqueidentifier" || sqlType == "guid") ctsType = "Guid";
            else if (sqlType == "byte") ctsType = "Byte";
            else ctsType = "string";

            return ctsType;
        }

        #endregion
    }
}
