using System.Collections.Generic;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a collection of Visual Studio projects.
    /// </summary>
    public class ProjectCollection : List<VisualStudioProject>
    {
        /// <summary>
        /// Gets the project with the given name.
        /// </summary>
        /// <param name="name">The name of the project.</param>
        /// <returns>The project with the given name.</returns>
        public VisualStudioProject this[string name]
        {
            // Names are compared with ordinal equality and the first match is returned. Null means
            // no project has that name, since duplicate names are not prevented.
            get { return (this.Find(delegate(VisualStudioProject p) { return (p.ProjectName == name); })); }
        }
    }
}
