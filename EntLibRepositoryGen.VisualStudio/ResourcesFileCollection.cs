using System.Collections.Generic;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a collection of resource files.
    /// </summary>
    public class ResourcesFileCollection : List<ResourcesFile>
    {
    }
}
