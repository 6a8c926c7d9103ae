/*
 * Recases names for use as identifiers: variables and fields get a lowercase first character, and
 * properties and entities get an uppercase one. Variables and properties are checked against a
 * keyword pattern, and fields always gain a leading underscore. Null, empty and one-character
 * input is returned unchanged by every method.
 */
using System;
using System.Text.RegularExpressions;

namespace EntLibRepositoryGen.Repository
{
    public class EntityString
    {
        /// <summary>
        /// Matching is case-sensitive. A keyword counts only at the start or after whitespace or
        /// non-word characters, and only when a word boundary follows, so "int" and "my.class"
        /// match but "interval" and "int32" do not.
        /// </summary>
        static Regex reservedKeywords =
           new Regex(@"(?<start>^|\s+|\W+)(?<key>abstract|event|new|struct|as|explicit|null|switch|base|extern|object|this" +
                                                  @"|bool|false|operator|throw|break|finally|out|true|byte|fixed|override|try" +
                                                  @"|case|float|params|typeof|catch|for|private|uint|char|foreach|protected" +
                                                  @"|ulong|checked|goto|public|unchecked|class|if|readonly|unsafe|const" +
                                                  @"|implicit|ref|ushort|continue|in|return|using|decimal|int|sbyte|virtual" +
                                                  @"|default|interface|sealed|volatile|delegate|internal|short|void|do|is" +
                                                  @"|sizeof|while|double|lock|stackalloc|else|long|static|enum|namespace|string)(?<end>\b)",
                                                  RegexOptions.None);

        public static string FormatVariable(string variable)
        {
            string renderedString = String.Empty;
            if (isValideString(variable))
            {
                // Only the first character changes: "Class" becomes "class", which matches and is
                // returned as "_class", while "Name" becomes "name".
                renderedString = variable.Substring(0, 1).ToLower() + variable.Substring(1, variable.Length - 1);
                if (reservedKeywords.IsMatch(renderedString))
                    variable = "_" + renderedString;
                else
                    variable = renderedString;
            }

            return variable;
        }

        public static string FormatField(string field)
        {

            if (isValideString(field))
            {
                // There is no keyword check here, since the underscore prefix means the result is
                // never a bare keyword: "Name" gives "_name".
                field = "_" + field.Substring(0, 1).ToLower() + field.Substring(1, field.Length - 1);
            }

            return field;
        }

        public static string FormatProperty(string property)
        {
            string renderedString = String.Empty;

            if (isValideString(property))
            {
                renderedString = property.Substring(0, 1).ToUpper() + property.Substring(1, property.Length - 1);

                // Capitalizing usually avoids a case-sensitive match, but if the result still
                // matches, as "my int" becoming "My int", the original input is returned.
                if (!reservedKeywords.IsMatch(renderedString))
                    property = renderedString;
            }

            return property;
        }

        public static string FormatEntity(string entityName)
        {
            if (isValideString(entityName))
            {
                entityName = entityName.Substring(0, 1).ToUpper() + entityName.Substring(1, entityName.Length - 1);
            }

            return entityName;
        }

        /// <summary>
        /// Null is tested first so Length is never read on null, and a name like "x" is reported
        /// invalid, so it passes through every formatter untouched.
        /// </summary>
        private static bool isValideString(string entry)
        {
            if (String.IsNullOrEmpty(entry) || entry.Length < 2)
                return false;
            return true;
        }
    }
}
