using System.Collections.Generic;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a collection of Visual Studio files.
    /// </summary>
    public class FileCollection : List<VisualStudioFile>
    {
    }
}
