using System.Collections.Generic;

namespace EntLibRepositoryGen.Repository
{
    public class RepFieldCollection : List<RepField>
    {
        /// <summary>
        /// Looks up the first field whose FieldName is an exact case-sensitive match, or returns
        /// null.
        /// </summary>
        public RepField this[string fieldName]
        {
            get
            {
                return Find(field => field.FieldName == fieldName);
            }
        }
    }
}
