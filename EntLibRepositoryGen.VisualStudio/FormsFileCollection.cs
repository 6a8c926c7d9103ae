using System.Collections.Generic;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Definses a collection of windows form files.
    /// </summary>
    public class FormsFileCollection : List<WindowsFormFile>
    {
    }
}
