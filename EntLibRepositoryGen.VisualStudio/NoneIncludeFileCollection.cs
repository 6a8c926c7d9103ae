using System.Collections.Generic;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a collection of non-included files.
    /// </summary>
    public class NoneIncludeFileCollection : List<NoneIncludeFile>
    {
    }
}
