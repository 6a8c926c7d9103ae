/*
 * Describes one external reference by its Include string, which ReferenceCollection matches
 * exactly when looking a reference up.
 */
namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a reference in a Visual Studio project.
    /// </summary>
    public class VisualStudioReference
    {
        #region Fields

        private string _include;

        #endregion

        #region Properties

        public string Include
        {
            get { return _include; }
            set { _include = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Stores include as given, with no check for null or empty values.
        /// </summary>
        public VisualStudioReference(string include)
        {
            Include = include;
        }

        #endregion
    }
}
