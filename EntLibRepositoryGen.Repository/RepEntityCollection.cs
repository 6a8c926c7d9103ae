using System.Collections.Generic;

namespace EntLibRepositoryGen.Repository
{
    public class RepEntityCollection : List<RepEntity>
    {
        /// <summary>
        /// Returns the first entity whose EntityName equals the key exactly, or null when none
        /// does.
        /// </summary>
        public RepEntity this[string entityName]
        {
            get
            {
                return Find(entity => entity.EntityName == entityName);
            }
        }
    }
}
