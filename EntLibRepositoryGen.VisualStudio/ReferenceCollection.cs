using System.Collections.Generic;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a collection reference to external sources.
    /// </summary>
    public class ReferenceCollection : List<VisualStudioReference>
    {
        public VisualStudioReference this[string include]
        {
            // Include strings are compared exactly, with case counted, and the first match is
            // returned, or null if none matches.
            get { return (this.Find(delegate(VisualStudioReference r) { return (r.Include == include); })); }
        }
    }
}
