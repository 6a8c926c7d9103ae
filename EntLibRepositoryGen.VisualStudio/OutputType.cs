namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Defines the different possible output types.
    /// </summary>
    public enum OutputType
    {
        /// <summary>
        /// The explicit values keep the numbers stable if the members are reordered.
        /// </summary>
        ConsoleApplication = 0,
        Library = 1,
        WindowsApplication = 2
    }
}
