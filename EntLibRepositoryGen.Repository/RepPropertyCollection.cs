using System.Collections.Generic;

namespace EntLibRepositoryGen.Repository
{
    /// <summary>
    /// Plain list of the properties of an entity.
    /// </summary>
    public class RepPropertyCollection : List<RepProperty>
    {
    }
}
