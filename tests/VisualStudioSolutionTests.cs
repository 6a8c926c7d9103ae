/*
 * Builds a library project and a Windows application project in memory, writes them as one
 * solution with Build, and then checks what ended up on disk. The .sln file is checked as plain
 * text. Each .csproj is read back as XML through Items, and OnDisk turns the Include paths it
 * returns into real file paths. Every listed source, resource and config file must exist, and the
 * listed sources must compile, so the project entries and the written files are checked against
 * each other.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using EntLibRepositoryGen.VisualStudio;
using Xunit;

namespace EntLibRepositoryGen.Tests
{
    public class VisualStudioSolutionTests
    {
        /// <summary>
        /// The items of one kind that a written .csproj names, with the paths as they stand there.
        /// </summary>
        public static List<XmlElement> Items(string csproj, string kind)
        {
            XmlDocument document = new XmlDocument();
            document.Load(csproj);
            // GetElementsByTagName searches the whole document at any depth. The Include filter
            // drops same-named elements that carry no path, so callers only get items that point
            // at something.
            return document.GetElementsByTagName(kind).Cast<XmlElement>().Where(e => e.HasAttribute("Include")).ToList();
        }

        public static string OnDisk(string projectFolder, string include)
        {
            // Project files keep backslash separators. Swapping them for the platform separator
            // lets a path such as Orders\Order.cs resolve on systems that use '/' as well.
            return Path.Combine(projectFolder, include.Replace('\\', Path.DirectorySeparatorChar));
        }

        [Fact]
        public void WritesTheSolutionItsProjectsAndEveryFile()
        {
            // The library gets a file in a nested folder, a resource pair and an assembly
            // reference, so each of these item kinds has to appear in its .csproj.
            VisualStudioProject library = new VisualStudioProject("Shop.Core");
            library.Files.Add(new VisualStudioFile("Shop.Core", "Price", "namespace Shop.Core { public class Price { public decimal Value; } }"));
            library.Files.Add(new VisualStudioFile("Shop.Core", "Orders\\Order", "namespace Shop.Core { public class Order { public Price Total = new Price(); } }"));
            library.ResourceFiles.Add(new ResourcesFile("Res\\Texts", "Shop.Core", "<root />", "namespace Shop.Core { class Texts { } }"));
            library.References.Add(new AssemblyReference("Vendor.Tools", "lib\\Vendor.Tools.dll"));

            // The application depends on the library through a ProjectReference, so its .csproj
            // must point back to the library's path and GUID.
            VisualStudioProject application = new VisualStudioProject("Shop.App", OutputType.WindowsApplication);
            application.FormFiles.Add(new WindowsFormFile("MainForm", "Shop.App"));
            application.Files.Add(new VisualStudioProgramFile("Shop.App", "MainForm"));
            application.NoneIncludeFiles.Add(new ConfigurationFile("<configuration><appSettings /></configuration>"));
            application.ProjectReferences.Add(new ProjectReference(library));

            VisualStudioSolution solution = new VisualStudioSolution("Shop");
            solution.Projects.Add(library);
            solution.Projects.Add(application);
            string folder = Sample.NewFolder();
            // Everything below reads only from folder, so the checks see what Build wrote rather
            // than the in-memory objects.
            solution.Build(folder);

            string sln = File.ReadAllText(Path.Combine(folder, "Shop.sln"));
            // These lines match the exact quoting and comma spacing, so any change to the .sln
            // line format breaks these asserts.
            Assert.Contains("\"Shop.Core\",\"Shop.Core\\Shop.Core.csproj\", \"" + VisualStudioGuidhelper.FormatGuid(library.ProjectGuid) + "\"", sln);
            Assert.Contains("\"Shop.App\",\"Shop.App\\Shop.App.csproj\", \"" + VisualStudioGuidhelper.FormatGuid(application.ProjectGuid) + "\"", sln);
            Assert.Contains("Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Shop.Core\"", sln);

            string libraryFolder = Path.Combine(folder, "Shop.Core");
            string libraryProject = Path.Combine(libraryFolder, "Shop.Core.csproj");
            // Assert.Equal compares the sequences element by element, so the two added files must
            // come first, in the order they were added, followed by the designer file that the
            // resource contributes.
            Assert.Equal(new[] { "Price.cs", "Orders\\Order.cs", "Res\\Texts.Designer.cs" }, Items(libraryProject, "Compile").Select(e => e.GetAttribute("Include")));
            Assert.Equal("Res\\Texts.resx", Items(libraryProject, "EmbeddedResource").Single().GetAttribute("Include"));
            // Single throws if no Reference, or more than one, has the Include "Vendor.Tools". The
            // matching element must hold the DLL path as its trimmed inner text.
            Assert.Equal("lib\\Vendor.Tools.dll", Items(libraryProject, "Reference").Single(e => e.GetAttribute("Include") == "Vendor.Tools").InnerText.Trim());
            foreach (XmlElement item in Items(libraryProject, "Compile").Concat(Items(libraryProject, "EmbeddedResource")))
                Assert.True(File.Exists(OnDisk(libraryFolder, item.GetAttribute("Include"))), item.GetAttribute("Include"));

            string applicationFolder = Path.Combine(folder, "Shop.App");
            string applicationProject = Path.Combine(applicationFolder, "Shop.App.csproj");
            string text = File.ReadAllText(applicationProject);
            Assert.Contains("<OutputType>WinExe</OutputType>", text);
            Assert.Contains("<Reference Include=\"System.Windows.Forms\" />", text);
            Assert.Contains("<SubType>Form</SubType>", text);
            Assert.Contains("<DependentUpon>MainForm.cs</DependentUpon>", text);
            // The match includes Environment.NewLine and two tabs, so it pins the line ending and
            // indentation of the generated Main.
            Assert.Contains("[STAThread]" + System.Environment.NewLine + "\t\tstatic void Main", File.ReadAllText(Path.Combine(applicationFolder, "Program.cs")));
            Assert.Equal("App.config", Items(applicationProject, "None").Single().GetAttribute("Include"));
            XmlElement reference = Items(applicationProject, "ProjectReference").Single();
            // This path is relative to the application's folder, going up one level into the
            // sibling library folder.
            Assert.Equal("..\\Shop.Core\\Shop.Core.csproj", reference.GetAttribute("Include"));
            Assert.Contains(VisualStudioGuidhelper.FormatGuid(library.ProjectGuid), reference.InnerXml);
            foreach (XmlElement item in Items(applicationProject, "Compile").Concat(Items(applicationProject, "None")))
                Assert.True(File.Exists(OnDisk(applicationFolder, item.GetAttribute("Include"))), item.GetAttribute("Include"));

            // The written library of plain C# files, and the application with its form, compile.
            string core = Path.Combine(folder, "Core.dll");
            Sample.Compile("-target:library -out:\"" + core + "\" " + string.Join(" ", Items(libraryProject, "Compile").Select(e => "\"" + OnDisk(libraryFolder, e.GetAttribute("Include")) + "\"")));
            // The application is compiled only from its own listed files plus the Windows Forms
            // and Drawing assemblies, so the form and Program.cs must build together.
            Sample.Compile("-target:winexe -r:System.Windows.Forms.dll -r:System.Drawing.dll -out:\"" + Path.Combine(folder, "App.exe") + "\" " + string.Join(" ", Items(applicationProject, "Compile").Select(e => "\"" + OnDisk(applicationFolder, e.GetAttribute("Include")) + "\"")));
        }
    }
}
