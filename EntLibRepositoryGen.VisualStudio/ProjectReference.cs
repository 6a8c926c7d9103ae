/*
 * Holds one project-to-project link as a settable pointer to the referenced VisualStudioProject,
 * which ProjectReferenceCollection looks up by ProjectName.
 */
namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a reference to another project.
    /// </summary>
    public class ProjectReference
    {
        #region Field

        private VisualStudioProject _project;

        #endregion

        #region Properties

        public VisualStudioProject Project
        {
            get { return _project; }
            set { _project = value; }
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// The project is stored as given, null included.
        /// </summary>
        public ProjectReference(VisualStudioProject project)
        {
            Project = project;
        }

        #endregion
    }
}
