/*
 * Models one C# project in memory and writes it to disk. Callers fill the collections exposed by
 * the properties and then call Build. Build writes each source, form, resource and configuration
 * file under path\ProjectName, and last the .csproj from GetText. GetText walks the same
 * collections, so every file Build writes is also listed in the project. A project reference is
 * written as a sibling folder path with the referenced project's GUID, taken from that very
 * object.
 */
using System;
using System.IO;
using System.Text;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Implements a Visual Studio 2005 C# project.
    /// </summary>
    public class VisualStudioProject
    {
        #region Fields

        private string _projectName;
        /// <summary>
        /// Set once from Guid.NewGuid in the constructor and read-only afterwards. A second object
        /// for the same project gets another GUID, so a ProjectReference must hold the instance
        /// that is itself built.
        /// </summary>
        private Guid _projectGuid;
        private OutputType _outputType;
        private FileCollection _files;
        private FormsFileCollection _formFiles;
        private ResourcesFileCollection _resourceFiles;
        private NoneIncludeFileCollection _noneIncludeFiles;
        private ReferenceCollection _references;
        private ProjectReferenceCollection _projectReferences;

        #endregion

        #region Properties

        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        public Guid ProjectGuid
        {
            get { return _projectGuid; }
        }

        public OutputType OutputType
        {
            get { return _outputType; }
            set { _outputType = value; }
        }

        /// <summary>
        /// The collections are created in the constructor and have no setters, so callers add items
        /// to them rather than replace them.
        /// </summary>
        public FileCollection Files
        {
            get { return _files; }
        }

        public FormsFileCollection FormFiles
        {
            get { return _formFiles; }
        }

        public ResourcesFileCollection ResourceFiles
        {
            get { return _resourceFiles; }
        }

        public NoneIncludeFileCollection NoneIncludeFiles
        {
            get { return _noneIncludeFiles; }
        }

        public ReferenceCollection References
        {
            get { return _references; }
        }

        public ProjectReferenceCollection ProjectReferences
        {
            get { return _projectReferences; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Defaults to a class library, which GetOutputTypeText writes as Library.
        /// </summary>
        public VisualStudioProject(string name)
            : this(name, OutputType.Library)
        {
        }

        public VisualStudioProject(string name, OutputType outputType)
        {
            ProjectName = name;
            OutputType = outputType;
            _projectGuid = Guid.NewGuid();
            // Build and GetText iterate every collection without a null check, so each one must
            // exist from the start, even when empty.
            _files = new FileCollection();
            _formFiles = new FormsFileCollection();
            _resourceFiles = new ResourcesFileCollection();
            _noneIncludeFiles = new NoneIncludeFileCollection();
            _references = new ReferenceCollection();
            _projectReferences = new ProjectReferenceCollection();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates path\ProjectName and writes every file of the project and its .csproj there.
        /// File names keep Visual Studio's backslashes in the .csproj and become folders on disk.
        /// </summary>
        public void Build(string path)
        {
            // ProjectName names both the folder and the .csproj, the layout that GetText's
            // ProjectReference path assumes: ..\Name\Name.csproj beside the referencing project.
            string projectPath = Path.Combine(path, ProjectName);
            // CreateDirectory also succeeds when the folder already exists, so Build can run again
            // on the same path.
            Directory.CreateDirectory(projectPath);

            // A FileName such as Generic\Repository ends up at projectPath/Generic/Repository.cs;
            // WriteProjectFile creates the Generic folder.
            foreach (VisualStudioFile file in Files)
                WriteProjectFile(projectPath, file.FileName + ".cs", file.Content);

            // Each form gives two files; GetText marks the designer half as DependentUpon the
            // form's .cs file.
            foreach (WindowsFormFile form in FormFiles)
            {
                WriteProjectFile(projectPath, form.FileName + ".cs", form.Content);
                WriteProjectFile(projectPath, form.FileName + ".Designer.cs", form.DesignerContent);
            }

            // Each resource gives the .resx text and its generated designer code, named to match
            // GetText's EmbeddedResource and Compile items.
            foreach (ResourcesFile resource in ResourceFiles)
            {
                WriteProjectFile(projectPath, resource.FileName + ".resx", resource.Content);
                WriteProjectFile(projectPath, resource.FileName + ".Designer.cs", resource.DesignerContent);
            }

            // Only ConfigurationFile items are saved, each to projectPath\App.config; other
            // NoneIncludeFile kinds are neither written here nor listed by GetText.
            foreach (NoneIncludeFile file in NoneIncludeFiles)
                if (file is ConfigurationFile)
                    ((ConfigurationFile)file).Document.Save(Path.Combine(projectPath, "App.config"));

            // The .csproj is written last, after all the files it lists.
            VisualStudiohelper.WriteFile(Path.Combine(projectPath, ProjectName + ".csproj"), GetText());
        }

        /// <summary>
        /// Example: projectPath out\Data and fileName Generic\Repository.cs give
        /// out\Data\Generic\Repository.cs, with the platform's own separator in place of each
        /// backslash.
        /// </summary>
        private static void WriteProjectFile(string projectPath, string fileName, string content)
        {
            string filePath = Path.Combine(projectPath, fileName.Replace('\\', Path.DirectorySeparatorChar));
            // The parent folder is created first, so nested names need no earlier setup; for a
            // name without folders this is projectPath itself, which already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            VisualStudiohelper.WriteFile(filePath, content);
        }

        /// <summary>
        /// Creates the .csproj text in the format of the Visual Studio 2005 solution.
        /// </summary>
        private string GetText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Environment.NewLine);
            sb.Append("<Project DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" + Environment.NewLine);
            sb.Append("  <PropertyGroup>" + Environment.NewLine);
            // These conditions apply only when no Configuration or Platform is given, so the build
            // defaults to Debug|AnyCPU, which matches the first of the two configuration groups
            // below.
            sb.Append("    <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>" + Environment.NewLine);
            sb.Append("    <Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>" + Environment.NewLine);
            sb.Append("    <ProductVersion>8.0.50727</ProductVersion>" + Environment.NewLine);
            sb.Append("    <SchemaVersion>2.0</SchemaVersion>" + Environment.NewLine);
            // Formatted by the same helper that a referencing project uses for its <Project>
            // element, so both write the GUID in the same form.
            sb.Append("    <ProjectGuid>" + VisualStudioGuidhelper.FormatGuid(ProjectGuid) + "</ProjectGuid>" + Environment.NewLine);
            sb.Append("    <OutputType>" + GetOutputTypeText() + "</OutputType>" + Environment.NewLine);
            sb.Append("    <RootNamespace>" + ProjectName + "</RootNamespace>" + Environment.NewLine);
            sb.Append("    <AssemblyName>" + ProjectName + "</AssemblyName>" + Environment.NewLine);
            sb.Append("  </PropertyGroup>" + Environment.NewLine);
            sb.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">" + Environment.NewLine);
            sb.Append("    <DebugSymbols>true</DebugSymbols>" + Environment.NewLine);
            sb.Append("    <DebugType>full</DebugType>" + Environment.NewLine);
            sb.Append("    <Optimize>false</Optimize>" + Environment.NewLine);
            sb.Append("    <OutputPath>bin\\Debug\\</OutputPath>" + Environment.NewLine);
            sb.Append("    <DefineConstants>DEBUG;TRACE</DefineConstants>" + Environment.NewLine);
            sb.Append("  </PropertyGroup>" + Environment.NewLine);
            sb.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">" + Environment.NewLine);
            sb.Append("    <DebugType>pdbonly</DebugType>" + Environment.NewLine);
            sb.Append("    <Optimize>true</Optimize>" + Environment.NewLine);
            sb.Append("    <OutputPath>bin\\Release\\</OutputPath>" + Environment.NewLine);
            sb.Append("    <DefineConstants>TRACE</DefineConstants>" + Environment.NewLine);
            sb.Append("  </PropertyGroup>" + Environment.NewLine);

            sb.Append("  <ItemGroup>" + Environment.NewLine);
            // These three framework references are always written; a WindowsApplication also gets
            // System.Drawing and System.Windows.Forms, which its forms need.
            sb.Append("    <Reference Include=\"System\" />" + Environment.NewLine);
            sb.Append("    <Reference Include=\"System.Data\" />" + Environment.NewLine);
            sb.Append("    <Reference Include=\"System.Xml\" />" + Environment.NewLine);
            if (OutputType == OutputType.WindowsApplication)
            {
                sb.Append("    <Reference Include=\"System.Drawing\" />" + Environment.NewLine);
                sb.Append("    <Reference Include=\"System.Windows.Forms\" />" + Environment.NewLine);
            }
            // An AssemblyReference adds a HintPath child so that msbuild can find an assembly
            // outside the framework; any other reference is written as a bare Include.
            foreach (VisualStudioReference reference in References)
            {
                if (reference is AssemblyReference)
                {
                    sb.Append("    <Reference Include=\"" + reference.Include + "\">" + Environment.NewLine);
                    sb.Append("      <HintPath>" + ((AssemblyReference)reference).HintPath + "</HintPath>" + Environment.NewLine);
                    sb.Append("    </Reference>" + Environment.NewLine);
                }
                else
                    sb.Append("    <Reference Include=\"" + reference.Include + "\" />" + Environment.NewLine);
            }
            sb.Append("  </ItemGroup>" + Environment.NewLine);

            sb.Append("  <ItemGroup>" + Environment.NewLine);
            // Compile paths keep FileName's backslashes, as the .csproj expects, while Build
            // converted them for the disk.
            foreach (VisualStudioFile file in Files)
                sb.Append("    <Compile Include=\"" + file.FileName + ".cs\" />" + Environment.NewLine);
            foreach (WindowsFormFile form in FormFiles)
            {
                sb.Append("    <Compile Include=\"" + form.FileName + ".cs\">" + Environment.NewLine);
                sb.Append("      <SubType>Form</SubType>" + Environment.NewLine);
                sb.Append("    </Compile>" + Environment.NewLine);
                sb.Append("    <Compile Include=\"" + form.FileName + ".Designer.cs\">" + Environment.NewLine);
                // DependentUpon names the sibling file without folders: Forms\Main gives Main.cs.
                // Turning backslashes into '/' first lets GetFileName split the name on every
                // platform.
                sb.Append("      <DependentUpon>" + Path.GetFileName(form.FileName.Replace('\\', '/')) + ".cs</DependentUpon>" + Environment.NewLine);
                sb.Append("    </Compile>" + Environment.NewLine);
            }
            foreach (ResourcesFile resource in ResourceFiles)
            {
                // Generic\GenericResources gives GenericResources, which DependentUpon and
                // LastGenOutput use because they name a sibling file, not a path.
                string resourceName = Path.GetFileName(resource.FileName.Replace('\\', '/'));
                sb.Append("    <Compile Include=\"" + resource.FileName + ".Designer.cs\">" + Environment.NewLine);
                sb.Append("      <AutoGen>True</AutoGen>" + Environment.NewLine);
                sb.Append("      <DesignTime>True</DesignTime>" + Environment.NewLine);
                sb.Append("      <DependentUpon>" + resourceName + ".resx</DependentUpon>" + Environment.NewLine);
                sb.Append("    </Compile>" + Environment.NewLine);
                // The .resx is an EmbeddedResource run through ResXFileCodeGenerator, whose output
                // is the .Designer.cs listed just above.
                sb.Append("    <EmbeddedResource Include=\"" + resource.FileName + ".resx\">" + Environment.NewLine);
                sb.Append("      <Generator>ResXFileCodeGenerator</Generator>" + Environment.NewLine);
                sb.Append("      <LastGenOutput>" + resourceName + ".Designer.cs</LastGenOutput>" + Environment.NewLine);
                sb.Append("    </EmbeddedResource>" + Environment.NewLine);
            }
            // One App.config entry per ConfigurationFile, the same file that Build saves.
            foreach (NoneIncludeFile file in NoneIncludeFiles)
                if (file is ConfigurationFile)
                    sb.Append("    <None Include=\"App.config\" />" + Environment.NewLine);
            sb.Append("  </ItemGroup>" + Environment.NewLine);

            sb.Append("  <ItemGroup>" + Environment.NewLine);
            // Example: a referenced project named Data gives ..\Data\Data.csproj, its GUID and its
            // name. This matches the folders Build makes only when both projects are built to the
            // same path.
            foreach (ProjectReference projectReference in ProjectReferences)
            {
                VisualStudioProject project = projectReference.Project;
                sb.Append("    <ProjectReference Include=\"..\\" + project.ProjectName + "\\" + project.ProjectName + ".csproj\">" + Environment.NewLine);
                sb.Append("      <Project>" + VisualStudioGuidhelper.FormatGuid(project.ProjectGuid) + "</Project>" + Environment.NewLine);
                sb.Append("      <Name>" + project.ProjectName + "</Name>" + Environment.NewLine);
                sb.Append("    </ProjectReference>" + Environment.NewLine);
            }
            sb.Append("  </ItemGroup>" + Environment.NewLine);
            // Imports the standard C# targets, which give the Build target named in
            // DefaultTargets.
            sb.Append("  <Import Project=\"$(MSBuildBinPath)\\Microsoft.CSharp.targets\" />" + Environment.NewLine);
            sb.Append("</Project>" + Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// ConsoleApplication gives Exe and WindowsApplication gives WinExe; any other value,
        /// Library included, gives Library.
        /// </summary>
        private string GetOutputTypeText()
        {
            switch (OutputType)
            {
                case OutputType.ConsoleApplication:
                    return "Exe";
                case OutputType.WindowsApplication:
                    return "WinExe";
                default:
                    return "Library";
            }
        }

        #endregion
    }
}
