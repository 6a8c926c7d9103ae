/*
 * Generates a solution: Build first writes each project in Projects under the target folder, then
 * writes a .sln text that lists every project and its Debug and Release configurations. The
 * project entries and the configuration lines both come from each project's ProjectName and
 * ProjectGuid, so those must stay the same across the two passes over Projects in GetText. The
 * solution file is named after SolutionName and written to the same folder.
 */
using System;
using System.IO;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Implements a Visual Stuido Solution.
    /// </summary>
    public class VisualStudioSolution
    {
        #region Fields

        private string _solutionName;
        private Guid solutionGuid;
        private ProjectCollection _projects;

        #endregion

        #region Properties

        public string SolutionName
        {
            get { return _solutionName; }
            set { _solutionName = value; }
        }

        public ProjectCollection Projects
        {
            get { return _projects; }
            set { _projects = value; }
        }
        
        #endregion

        #region Constructor

        public VisualStudioSolution()
        {
            // Both constructors create an empty project list, so Projects is not null unless it is
            // reassigned.
            Projects = new ProjectCollection();
            solutionGuid = Guid.NewGuid();
        }

        public VisualStudioSolution(string solutionName)
        {
            SolutionName = solutionName;
            Projects = new ProjectCollection();
            solutionGuid = Guid.NewGuid();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Projects are built in list order before the solution file is written; an exception from
        /// any project.Build stops the loop and no .sln is written.
        /// </summary>
        public void Build(string path)
        {
            foreach (VisualStudioProject project in Projects)
            {
                project.Build(path);
            }
            // If SolutionName was never set, the concatenation yields a file named just .sln.
            VisualStudiohelper.WriteFile(Path.Combine(path, SolutionName + ".sln"), GetText());
        }

        private string GetText()
        {
            // The text is built by repeated string concatenation, starting with the format header
            // lines.
            string slnFileText = "Microsoft Visual Studio Solution File, Format Version 9.00" + Environment.NewLine;
            slnFileText += "# Visual Studio 2005" + Environment.NewLine;

            foreach (VisualStudioProject project in Projects)
            {
                // Each entry gets the C# project type GUID in the type slot and the project's own
                // GUID in the identity slot, and assumes the project file sits at Name\Name.csproj
                // under the solution folder.
                slnFileText += "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"" + project.ProjectName + "\",\"" + project.ProjectName + "\\" + project.ProjectName + ".csproj\", \"" + VisualStudioGuidhelper.FormatGuid(project.ProjectGuid) + "\"" + Environment.NewLine;
                slnFileText += "EndProject" + Environment.NewLine;
            }

            slnFileText += "Global" + Environment.NewLine;
            // Declares the two solution-wide configurations, both on Any CPU, that the per-project
            // mappings below refer to.
            slnFileText += "\tGlobalSection(SolutionConfigurationPlatforms) = preSolution" + Environment.NewLine;
            slnFileText += "\t\tDebug|Any CPU = Debug|Any CPU" + Environment.NewLine;
            slnFileText += "\t\tRelease|Any CPU = Release|Any CPU" + Environment.NewLine;
            slnFileText += "\tEndGlobalSection" + Environment.NewLine;
            slnFileText += "\tGlobalSection(ProjectConfigurationPlatforms) = postSolution" + Environment.NewLine;


            // Each project gets four lines mapping both solution configurations to its own and
            // marking them to build; with two projects this section has eight lines.
            foreach (VisualStudioProject project in Projects)
            {
                slnFileText += "\t\t" + VisualStudioGuidhelper.FormatGuid(project.ProjectGuid) + ".Debug|Any CPU.ActiveCfg = Debug|Any CPU" + Environment.NewLine;
                slnFileText += "\t\t" + VisualStudioGuidhelper.FormatGuid(project.ProjectGuid) + ".Debug|Any CPU.Build.0 = Debug|Any CPU" + Environment.NewLine;
                slnFileText += "\t\t" + VisualStudioGuidhelper.FormatGuid(project.ProjectGuid) + ".Release|Any CPU.ActiveCfg = Release|Any CPU" + Environment.NewLine;
                slnFileText += "\t\t" + VisualStudioGuidhelper.FormatGuid(project.ProjectGuid) + ".Release|Any CPU.Build.0 = Release|Any CPU" + Environment.NewLine;
            }
            slnFileText += "\tEndGlobalSection" + Environment.NewLine;
            slnFileText += "\tGlobalSection(SolutionProperties) = preSolution" + Environment.NewLine;
            // FALSE keeps the solution node visible in Solution Explorer.
            slnFileText += "\t\tHideSolutionNode = FALSE" + Environment.NewLine;
            slnFileText += "\tEndGlobalSection" + Environment.NewLine;
            slnFileText += "EndGlobal" + Environment.NewLine;

            return (slnFileText);
        }

        #endregion
    }
}
