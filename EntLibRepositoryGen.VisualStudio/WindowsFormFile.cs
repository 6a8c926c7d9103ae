/*
 * Generates the two source files of an empty Windows Forms form from a form name and a namespace.
 * The constructor sets Namespace and FileName and then builds both texts from them, so a later
 * change to either property leaves Content and DesignerContent as they were. The form name serves
 * as file name, class name and window title, so it must be a valid C# identifier with no folder
 * part.
 */
using System;
using System.Text;

namespace EntLibRepositoryGen.VisualStudio
{
    /// <summary>
    /// Implements an empty Windows form: its .cs file in Content and its .Designer.cs file in
    /// DesignerContent.
    /// </summary>
    public class WindowsFormFile : VisualStudioFile
    {
        #region Fields

        private string _designerContent;

        #endregion

        #region Properties

        public string DesignerContent
        {
            get { return _designerContent; }
            set { _designerContent = value; }
        }

        #endregion

        #region Constructor

        public WindowsFormFile(string formName, string Namespace)
        {
            this.Namespace = Namespace;
            this.FileName = formName;
            // Both builders read Namespace and FileName, so they must run after those two are set.
            BuildContent();
            BuildDesignerContent();
        }

        #endregion

        #region Build

        private void BuildContent()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("using System;" + Environment.NewLine);
            sb.Append("using System.Windows.Forms;" + Environment.NewLine + Environment.NewLine);
            sb.Append("namespace " + this.Namespace + Environment.NewLine);
            sb.Append("{" + Environment.NewLine);
            // The class is partial; its other half, with InitializeComponent, is the designer text
            // built below. Both halves use the same namespace and name, so they compile into one
            // class.
            sb.Append("\tpublic partial class " + this.FileName + " : Form" + Environment.NewLine);
            sb.Append("\t{" + Environment.NewLine);
            sb.Append("\t\tpublic " + this.FileName + "()" + Environment.NewLine);
            sb.Append("\t\t{" + Environment.NewLine);
            sb.Append("\t\t\tInitializeComponent();" + Environment.NewLine);
            sb.Append("\t\t}" + Environment.NewLine);
            sb.Append("\t}" + Environment.NewLine);
            sb.Append("}" + Environment.NewLine);

            this.Content = sb.ToString();
        }

        private void BuildDesignerContent()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("namespace " + this.Namespace + Environment.NewLine);
            sb.Append("{" + Environment.NewLine);
            sb.Append("\tpartial class " + this.FileName + Environment.NewLine);
            sb.Append("\t{" + Environment.NewLine);
            // components is created in InitializeComponent and disposed in the Dispose override
            // below.
            sb.Append("\t\tprivate System.ComponentModel.IContainer components = null;" + Environment.NewLine + Environment.NewLine);
            sb.Append("\t\tprotected override void Dispose(bool disposing)" + Environment.NewLine);
            sb.Append("\t\t{" + Environment.NewLine);
            sb.Append("\t\t\tif (disposing && (components != null))" + Environment.NewLine);
            sb.Append("\t\t\t\tcomponents.Dispose();" + Environment.NewLine);
            sb.Append("\t\t\tbase.Dispose(disposing);" + Environment.NewLine);
            sb.Append("\t\t}" + Environment.NewLine + Environment.NewLine);
            sb.Append("\t\tprivate void InitializeComponent()" + Environment.NewLine);
            sb.Append("\t\t{" + Environment.NewLine);
            sb.Append("\t\t\tthis.components = new System.ComponentModel.Container();" + Environment.NewLine);
            sb.Append("\t\t\tthis.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;" + Environment.NewLine);
            // The window title is the form name itself.
            sb.Append("\t\t\tthis.Text = \"" + this.FileName + "\";" + Environment.NewLine);
            sb.Append("\t\t}" + Environment.NewLine);
            sb.Append("\t}" + Environment.NewLine);
            sb.Append("}" + Environment.NewLine);

            this.DesignerContent = sb.ToString();
        }

        #endregion
    }
}
