/*
 * Generates the source text of a Program class, either an empty console entry point or a Windows
 * Forms launcher, and stores it in the inherited Content with the file name fixed to Program. Each
 * constructor sets Namespace before calling its BuildContent overload, because the builders read
 * Namespace when writing the namespace line. The constructor used decides which kind of program is
 * produced.
 */
using System;
using System.Text;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Implements a program.cs file.
    /// </summary>
    public class VisualStudioProgramFile : VisualStudioFile
    {
        #region Constructor

        public VisualStudioProgramFile(string Namespace)
        {
            // The parameter shadows the inherited property, so this. is needed to assign the
            // property rather than the parameter to itself.
            this.Namespace = Namespace;
            this.FileName = "Program";
            BuildContent();
        }

        public VisualStudioProgramFile(string Namespace, string startForm)
        {
            this.Namespace = Namespace;
            this.FileName = "Program";
            BuildContent(startForm);
        }

        #endregion

        #region Build

        /// <summary>
        /// Console variant: three using lines, the namespace block and a Main with an empty body,
        /// each line ending in Environment.NewLine.
        /// </summary>
        private void BuildContent()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("using System;" + Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + Environment.NewLine);
            sb.Append("using System.Text;" + Environment.NewLine + Environment.NewLine);
            sb.Append("namespace " + this.Namespace + Environment.NewLine);
            sb.Append("{" + Environment.NewLine + Environment.NewLine);
            sb.Append("\tclass Program" + Environment.NewLine);
            sb.Append("\t{" + Environment.NewLine);
            sb.Append("\t\tstatic void Main(string[] args)" + Environment.NewLine);
            sb.Append("\t\t{" + Environment.NewLine);
            sb.Append("\t\t}" + Environment.NewLine);
            sb.Append("\t}" + Environment.NewLine);
            sb.Append("}" + Environment.NewLine);

            this.Content = sb.ToString();
        }

        /// <summary>
        /// Adds System.Windows.Forms to the usings and fills Main with the startup calls, setting
        /// visual styles and the text rendering default before Application.Run creates the first
        /// window.
        /// </summary>
        private void BuildContent(string startForm)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("using System;" + Environment.NewLine);
            sb.Append("using System.Collections.Generic;" + Environment.NewLine);
            sb.Append("using System.Text;" + Environment.NewLine);
            sb.Append("using System.Windows.Forms;" + Environment.NewLine);
            sb.Append("namespace " + this.Namespace + Environment.NewLine);
            sb.Append("{" + Environment.NewLine + Environment.NewLine);
            sb.Append("\tclass Program" + Environment.NewLine);
            sb.Append("\t{" + Environment.NewLine);
            // Windows Forms needs a single-threaded apartment for the clipboard, drag and drop and
            // the common dialogs.
            sb.Append("\t\t[STAThread]" + Environment.NewLine);
            sb.Append("\t\tstatic void Main(string[] args)" + Environment.NewLine);
            sb.Append("\t\t{" + Environment.NewLine);
            sb.Append("\t\t\tApplication.EnableVisualStyles();" + Environment.NewLine);
            sb.Append("\t\t\tApplication.SetCompatibleTextRenderingDefault(false);" + Environment.NewLine);
            // startForm is pasted verbatim, so it must name a form class with a parameterless
            // constructor that resolves from this namespace; for example MainForm yields
            // Application.Run(new MainForm());.
            sb.Append("\t\t\tApplication.Run(new " + startForm + "());" + Environment.NewLine);
            sb.Append("\t\t}" + Environment.NewLine);
            sb.Append("\t}" + Environment.NewLine);
            sb.Append("}" + Environment.NewLine);

            this.Content = sb.ToString();
        }

        #endregion
    }
}
