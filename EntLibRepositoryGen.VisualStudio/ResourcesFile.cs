/*
 * Holds the four strings of a resource pair. VisualStudioProject.Build writes Content to
 * FileName.resx and DesignerContent to FileName.Designer.cs, and GetText lists them as an
 * EmbeddedResource with a dependent Compile item.
 */
namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a resource file, written as FileName.resx and FileName.Designer.cs.
    /// </summary>
    public class ResourcesFile
    {
        #region Fields

        /// <summary>
        /// May hold backslash-separated folders; the .csproj keeps the whole name, and only its
        /// last segment goes into DependentUpon and LastGenOutput.
        /// </summary>
        private string _fileName;
        private string _namespace;
        private string _content;
        private string _designerContent;

        #endregion

        #region Properties

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public string DesignerContent
        {
            get { return _designerContent; }
            set { _designerContent = value; }
        }

        #endregion

        #region Constructor

        public ResourcesFile(string fileName, string Namespace, string content, string designerContent)
        {
            FileName = fileName;
            this.Namespace = Namespace;
            Content = content;
            DesignerContent = designerContent;
        }

        #endregion
    }
}
