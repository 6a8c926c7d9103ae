/*
 * Declares a named list of RepColumnMapping entries that adds nothing beyond the inherited List
 * behavior.
 */
using System.Collections.Generic;

namespace EntLibRepositoryGen.Repository
{
    public class RepColumnMappingCollection:List<RepColumnMapping>
    {
        public RepColumnMappingCollection() { }
    }
}
