namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a C# file of a Visual Studio project. It is written as FileName + ".cs"; a FileName
    /// such as Generic\Repository puts the file in that sub-folder.
    /// </summary>
    public class VisualStudioFile
    {
        #region Fields

        private string _namespace;
        private string _fileName;
        private string _content;

        #endregion

        #region Properties

        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        #endregion

        #region Constructors

        public VisualStudioFile()
        {
        }

        public VisualStudioFile(string Namespace, string fileName, string content)
        {
            this.Namespace = Namespace;
            this.FileName = fileName;
            this.Content = content;
        }

        #endregion
    }
}
