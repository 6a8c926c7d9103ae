/*
 * Maps a column or parameter type name to a SQL type name and to a SqlDbType; the name may be a
 * SQL Server name or a .NET-style one such as long, guid or double. Both methods lower-case the
 * name, then walk a chain of equality and substring tests and take the first that matches, so the
 * order of the tests decides the result. A name that matches none gives varchar, and a null name
 * throws from ToLower.
 */
using System;
using System.Data;

namespace EntLibRepositoryGen.Data
{
    public class SqlHelper
    {
        /// <summary>
        /// Returns a type name to write into SQL text. Names containing char, decimal, numeric,
        /// money or currency come back whole with their length, so "NVarChar(50)" gives
        /// "nvarchar(50)". The others are cut to a bare name, so "smalldatetime" gives "datetime"
        /// and "varbinary(16)" gives "VarBinary".
        /// </summary>
        public static string ConvertToSqlType(string dataType)
        {
            string result = string.Empty;
            // Lower-casing here means the later ToLower calls change nothing, and a name kept
            // whole comes back in lower case.
            dataType = dataType.ToLower();

            // Substring tests catch prefixed and sized names, for example "nchar(10)" by the char
            // test and "ntext" by the text test. Any name that no test matches, such as "date",
            // reaches the final else and becomes varchar.
            if (dataType == "bigint" || dataType == "long")
                result = "bigint";
            else if (dataType == "int" || dataType == "smallint" || dataType == "short")
                result = "int";
            else if (dataType.IndexOf("binary") != -1 || dataType == "timestamp")
                result = "VarBinary";
            else if (dataType == "image")
                result = "image";
            else if (dataType.ToLower() == "bit")
                result = "bit";
            else if (dataType.ToLower().IndexOf("char") != -1)
                result = dataType;
            else if (dataType.IndexOf("text") != -1)
                result = "text";
            else if (dataType.IndexOf("xml") != -1)
                result = "xml";
            else if (dataType.IndexOf("datetime") != -1)
                result = "datetime";
            else if (dataType.IndexOf("decimal") != -1)
                result = dataType;
            else if (dataType.IndexOf("numeric") != -1)
                result = dataType;
            else if (dataType.IndexOf("money") != -1)
                result = dataType;
            else if (dataType.IndexOf("currency") != -1)
                result = dataType;
            else if (dataType.IndexOf("float") != -1 || dataType.IndexOf("double") != -1)
                result = "float";
            else if (dataType == "real" || dataType == "single")
                result = "real";
            else if (dataType == "sql_variant")
                result = "Object";
            else if (dataType == "tinyint")
                result = dataType;
            else if (dataType == "uniqueidentifier")
                result = dataType;
            else if (dataType == "guid")
                result = "uniqueidentifier";
            else if (dataType == "byte")
                result = "varbinary";
            else
                result = "varchar";

            // Never empty here, since every branch, the final else included, assigns result.
            return result;
        }

        /// <summary>
        /// Gives the SqlDbType of a type name, with the same tests in the same order as
        /// ConvertToSqlType.
        /// </summary>
        public static SqlDbType ConvertToSqlDbType(string dataType)
        {
            dataType = dataType.ToLower();

            // "smallmoney" is tested before "money" because it contains it. Every char name, nchar
            // and nvarchar included, gives VarChar, and guid maps to UniqueIdentifier like
            // uniqueidentifier.
            if (dataType == "bigint" || dataType == "long")
                return SqlDbType.BigInt;
            else if (dataType == "int" || dataType == "smallint" || dataType == "short")
                return SqlDbType.Int;
            else if (dataType.IndexOf("binary") != -1 || dataType == "timestamp")
                return SqlDbType.VarBinary;
            else if (dataType == "image")
                return SqlDbType.Image;
            else if (dataType == "bit")
                return SqlDbType.Bit;
            else if (dataType.IndexOf("char") != -1)
                return SqlDbType.VarChar;
            else if (dataType.IndexOf("text") != -1)
                return SqlDbType.Text;
            else if (dataType.IndexOf("xml") != -1)
                return SqlDbType.Xml;
            else if (dataType.IndexOf("datetime") != -1)
                return SqlDbType.DateTime;
            else if (dataType.IndexOf("decimal") != -1 || dataType.IndexOf("numeric") != -1)
                return SqlDbType.Decimal;
            else if (dataType.IndexOf("smallmoney") != -1)
                return SqlDbType.SmallMoney;
            else if (dataType.IndexOf("money") != -1)
                return SqlDbType.Money;
            else if (dataType.IndexOf("currency") != -1)
                return SqlDbType.Money;
            else if (dataType.IndexOf("float") != -1 || dataType.IndexOf("double") != -1)
                return SqlDbType.Float;
            else if (dataType == "real" || dataType == "single")
                return SqlDbType.Real;
            else if (dataType == "sql_variant")
                return SqlDbType.Variant;
            else if (dataType == "tinyint")
                return SqlDbType.TinyInt;
            else if (dataType == "uniqueidentifier" || dataType == "guid")
                return SqlDbType.UniqueIdentifier;
            else if (dataType == "byte")
                return SqlDbType.VarBinary;
            else
                return SqlDbType.VarChar;
        }
    }
}
