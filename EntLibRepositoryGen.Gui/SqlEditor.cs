/*
 * A rich text box set to a monospaced font without word wrap for SQL text, plus a list type of
 * procedure name and content pairs that the editor exposes through a settable property;
 * AddProcedure appends straight to the editor's text.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

namespace EntLibRepositoryGen.Gui
{
	public class SqlEditor : RichTextBox
	{
		/// <summary>
		/// Never assigned in this class, so Procedures returns null until a caller sets it.
		/// </summary>
		private SqlProcedureEditorCollection _procedures;

		private System.ComponentModel.IContainer components = null;

		public SqlEditor()
		{
            InitializeComponent();			
		}

		/// <summary>
		/// Registers the editor with the given container before setting it up, so disposing the
		/// container also disposes the editor.
		/// </summary>
		public SqlEditor(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
            InitializeComponent();			
		}

		public SqlProcedureEditorCollection Procedures
		{
			get { return _procedures; }
			set { _procedures = value; }
		}

		public void AddProcedure(string procedure)
		{
			// No separator is inserted, so callers must supply any line breaks between appended
			// procedures.
			Text += procedure;
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SqlEditor
			// 
			this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.WordWrap = false;
			this.ResumeLayout(false);

		}
	}

	public class SqlProcedureEditorCollection : List<SqlProcedureEditor>
	{		
	}

	public class SqlProcedureEditor
	{
		private string _procedureName;
		private string _content;

		public string ProcedureName
		{
			get { return _procedureName; }
			set { _procedureName = value; }
		}

		public string Content
		{
			get { return _content; }
			set { _content = value; }
		}

		public SqlProcedureEditor()
		{
		}

		public SqlProcedureEditor(string procedureName, string content)
		{
			this.ProcedureName = procedureName;
			this.Content = content;
		}
	}	
}
