namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a reference to an assembly found through its hint path.
    /// </summary>
    public class AssemblyReference : VisualStudioReference
    {
        #region Fields

        private string _hintPath;

        #endregion

        #region Properties

        public string HintPath
        {
            get { return _hintPath; }
            set { _hintPath = value; }
        }

        #endregion

        #region Constructor

        public AssemblyReference(string include, string hintPath)
            : base(include)
        {
            HintPath = hintPath;
        }

        #endregion
    }
}
