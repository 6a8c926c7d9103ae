/*
 * Translates a SQL column type name into two pieces of generated code. The first is a C#
 * expression that reads and converts a column from a variable named reader. The second is the name
 * of a DbType member for a command parameter. Both methods lowercase the type and walk the same
 * chain of exact and substring tests. Each returns a string that the generators paste into source
 * text.
 */
using System;

namespace EntLibRepositoryGen.Repository
{
    /// <summary>
    /// Maps SQL type names, compared case-insensitively, to generated reader conversion expressions
    /// and DbType names.
    /// </summary>
    public class RepHelper
    {
        /// <summary>
        /// Branch order matters because many tests are substring matches. For example "varbinary"
        /// is caught by "binary" before the "char" test, and "smalldatetime" reaches the "datetime"
        /// test. Unknown types fall back to Convert.ToString. A null sqlType throws.
        /// </summary>
        public static string BuildConvertParameter(string parameterName, string sqlType)
        {
            string temp = String.Empty;

            // Lowercasing makes "INT" and "int" equal. ToLower uses the current culture.
            sqlType = sqlType.ToLower();

            // Example: ("Id", "BigInt") lowercases to "bigint" and yields
            // Convert.ToInt64(reader["Id"]).
            if (sqlType == "bigint" || sqlType == "long")
                temp = "Convert.ToInt64(reader[\"" + parameterName + "\"])";

            else if (sqlType == "int" || sqlType == "smallint" || sqlType == "short")
                temp = "Convert.ToInt32(reader[\"" + parameterName + "\"])";

            else if (sqlType.IndexOf("binary") != -1 || sqlType == "image" || sqlType == "timestamp")
                temp = "(Byte[])(reader[\"" + parameterName + "\"])";

            else if (sqlType.ToLower() == "bit")
                temp = "Convert.ToBoolean(reader[\"" + parameterName + "\"])";

            else if (sqlType.IndexOf("char") != -1 || sqlType.IndexOf("text") != -1 || sqlType.IndexOf("xml") != -1)
                temp = "Convert.ToString(reader[\"" + parameterName + "\"])";

            else if (sqlType.IndexOf("datetime") != -1)
                temp = "Convert.ToDateTime(reader[\"" + parameterName + "\"])";

            else if (sqlType.IndexOf("decimal") != -1 || sqlType.IndexOf("numeric") != -1 || sqlType.IndexOf("money") != -1 || sqlType.IndexOf("currency") != -1 || sqlType.IndexOf("decimal") != -1)
                temp = "Convert.ToDecimal(reader[\"" + parameterName + "\"])";

            else if (sqlType.IndexOf("float") != -1 || sqlType.IndexOf("double") != -1)
                temp = "Convert.ToDouble(reader[\"" + parameterName + "\"])";

            else if (sqlType == "real" || sqlType == "single")
                temp = "Convert.ToSingle(reader[\"" + parameterName + "\"])";

            else if (sqlType == "sql_variant")
                temp = "reader[\"" + parameterName + "\"]";

            else if (sqlType == "tinyint")
                temp = "Convert.ToByte(reader[\"" + parameterName + "\"])";

            else if (sqlType == "uniqueidentifier" || sqlType == "guid")
                temp = "(Guid) reader[\"" + parameterName + "\"]";

            else if (sqlType == "byte")
                temp = "Convert.ToByte(reader[\"" + parameterName + "\"])";

            else
                temp = "Convert.ToString(reader[\"" + parameterName + "\"])";

            // Example of the fallback: "date" matches none of the tests, because only "datetime"
            // is looked for, so it yields Convert.ToString. "tinyint" passes the exact int tests
            // and the substring tests without matching, then reaches its own branch and gives
            // Convert.ToByte.
            return temp;

        }
        /// <summary>
        /// Uses the same branch order as BuildConvertParameter, so a type's DbType and its reader
        /// conversion stay paired. Keep the two in step when editing either.
        /// </summary>
        public static string DefineParameterDataType(string sqlType)
        {
            string temp = String.Empty;

            // A null sqlType throws a NullReferenceException here, before any test runs.
            sqlType = sqlType.ToLower();

            // Example: "nvarchar(50)" contains "char" and gives DbType.String. "smallmoney"
            // contains "money" and gives DbType.Decimal.
            if (sqlType == "bigint" || sqlType == "long")
                temp = "DbType.Int64";

            else if (sqlType == "int" || sqlType == "smallint" || sqlType == "short")
                temp = "DbType.Int32";

            else if (sqlType.IndexOf("binary") != -1 || sqlType == "image" || sqlType == "timestamp")
                temp = "DbType.Binary";

            else if (sqlType.ToLower() == "bit")
                temp = "DbType.Boolean";

            else if (sqlType.IndexOf("char") != -1 || sqlType.IndexOf("text") != -1 || sqlType.IndexOf("xml") != -1)
                temp = "DbType.String";

            else if (sqlType.IndexOf("datetime") != -1)
                temp = "DbType.DateTime";

            else if (sqlType.IndexOf("decimal") != -1 || sqlType.IndexOf("numeric") != -1 || sqlType.IndexOf("money") != -1 || sqlType.IndexOf("currency") != -1 || sqlType.IndexOf("decimal") != -1)
                temp = "DbType.Decimal";

            else if (sqlType.IndexOf("float") != -1 || sqlType.IndexOf("double") != -1)
                temp = "DbType.Double";

            else if (sqlType == "real" || sqlType == "single")
                temp = "DbType.Single";

            else if (sqlType == "sql_variant")
                temp = "DbType.Object";

            else if (sqlType == "tinyint")
                temp = "DbType.Byte"; 

            else if (sqlType == "uniqueidentifier" || sqlType == "guid")
                temp = "DbType.Guid"; 

            else if (sqlType == "byte")
                temp = "DbType.Byte";

            else
                temp = "DbType.String";

            // Unknown types map to DbType.String, which pairs with the Convert.ToString fallback
            // in BuildConvertParameter.
            return temp;
        }
    }
}
