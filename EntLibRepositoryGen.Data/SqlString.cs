using System;
using System.Text.RegularExpressions;

namespace EntLibRepositoryGen.Data
{
    public class SqlString
    {
        /// <summary>
        /// Gives the name as it can stand inside an identifier, a procedure or a parameter name:
        /// every character that is not a letter, a digit or an underscore is left out, so
        /// "Order Details" gives "OrderDetails".
        /// </summary>
        public static string FormatString(string name)
        {
            return Regex.Replace(name, @"\W", string.Empty);
        }
    }
}
