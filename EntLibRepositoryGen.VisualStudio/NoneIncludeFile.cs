namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines a file that is included but not compiled.
    /// </summary>
    public class NoneIncludeFile
    {
        /// <summary>
        /// A marker base type. Subclasses such as ConfigurationFile carry the content.
        /// </summary>
        public NoneIncludeFile()
        {
        }
    }
}
