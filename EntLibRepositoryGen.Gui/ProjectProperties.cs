/*
 * Keeps one connection string in a static field that the whole process shares.
 */
namespace EntLibRepositoryGen.Gui
{
    public class ProjectProperties
    {
        public static string CurrentConnectionString;
    }
}
