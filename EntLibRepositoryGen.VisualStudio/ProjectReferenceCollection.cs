/*
 * List of project references with a lookup by the referenced project's name.
 */
using System.Collections.Generic;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a collection of ProjectReferences.
    /// </summary>
    public class ProjectReferenceCollection : List<ProjectReference>
    {
        public ProjectReference this[string name]
        {
            // Returns the first entry whose ProjectName equals name exactly, or null when none
            // does.
            get { return (this.Find(delegate(ProjectReference p) { return (p.Project.ProjectName == name); })); }
        }
    }
}
