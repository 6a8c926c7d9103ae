/*
 * Drives the tool from three buttons. Connect reads the schema and fills the database tree, the
 * SQL script and the entity tree. Add command edits a command in FEditCommand and attaches it to
 * the selected entity. Generate hands the entities to RepManager to write the solution. The
 * database and entitySet fields carry what the last successful connection read to the other two
 * buttons.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using EntLibRepositoryGen.Data;
using EntLibRepositoryGen.Repository;

namespace EntLibRepositoryGen.Gui
{
	/// <summary>
	/// Main window: connects to a database, shows its schema, its SQL Server script and its
	/// entities, adds commands to the entities through FEditCommand and generates the solution.
	/// </summary>
	public class FMain : Form
	{
		#region Arguments

		// The database read by the last connection that worked
		SqlDatabase database;

		// The entities made from its tables, with the commands added to them
		RepEntitySet entitySet;

		#endregion

		public FMain()
		{
			InitializeComponent();
		}

		#region Methods

		/// <summary>
		/// A connection that fails only shows its message; the views keep what they showed.
		/// </summary>
		private void connectButton_Click(object sender, EventArgs e)
		{
			// This local shadows the field, so the field and ProjectProperties keep the previous
			// database until a new one has been read.
			SqlDatabase database;
			try
			{
				database = new SqlDatabase(this.connectionStringTextBox.Text);
			}
			catch (Exception ex)
			{
				this.statusLabel.Text = ex.Message;
				return;
			}

			ProjectProperties.CurrentConnectionString = this.connectionStringTextBox.Text;
			this.database = database;

			this.databaseTreeView.Nodes.Clear();
			this.databaseTreeView.Nodes.Add(new DatabaseTreeNode(database));

			StringWriter script = new StringWriter();
			SqlScriptWriter writer = new SqlScriptWriter(script);
			// Everything for one table is written before the next table starts, in this order: the
			// table, its primary key constraint, then the seven procedures. The GetManyOf
			// procedure also gets every relation of the database.
			foreach (SqlTable table in database.Tables)
			{
				writer.WriteTable(table);
				writer.WritePrimarykeyConstraint(table);
				writer.WriteGetAllProcedure(table);
				writer.WriteGetOneProcedure(table);
				writer.WriteGetManyOfProcedure(table, database.Relations);
				writer.WriteAddProcedure(table);
				writer.WriteUpdateProcedure(table);
				writer.WriteDeleteProcedure(table);
				writer.WriteCountProcedure(table);
			}
			this.sqlEditor.Text = script.ToString();

			// A new entity set replaces the old one, so the commands added since the previous
			// connection are dropped.
			this.entitySet = SqlToEntity.ConvertToEntitySet(database);
			this.entityTreeView.LoadEntitySet(this.entitySet);
			this.statusLabel.Text = "Connected.";
		}

		/// <summary>
		/// Edits a new command for the entity whose node, or one of whose child nodes, is selected.
		/// </summary>
		private void addCommandButton_Click(object sender, EventArgs e)
		{
			TreeNode entityNode = this.entityTreeView.SelectedNode;
			// Climbs from a selected command or other child node up to its entity node. With
			// nothing selected, or no entity above, the loop ends at null and the click does
			// nothing.
			while (entityNode != null && !(entityNode is RepEntityTreeNode))
				entityNode = entityNode.Parent;

			if (entityNode == null)
				return;

			RepEntity entity = this.entitySet.Entities[entityNode.Text];
			using (FEditCommand editCommand = new FEditCommand())
			{
				editCommand.LoadCommand(entity, this.database.Procedures, (RepCommandType)this.commandTypeComboBox.SelectedItem);
				editCommand.ShowDialog(this);

				// Read after the dialog closes; when it is false, the entity and the tree stay as
				// they were.
				if (editCommand.validated)
				{
					entity.Commands.Add(editCommand.repCommand);
					this.entityTreeView.SelectedNode = entityNode;
					this.entityTreeView.AddCommand(editCommand.repCommand);
				}
			}
		}

		private void generateButton_Click(object sender, EventArgs e)
		{
			if (this.entitySet == null)
				return;

			try
			{
				// Creates the folder and any missing parents, and does nothing if it already
				// exists. If this call or Build fails, only its message is shown.
				Directory.CreateDirectory(this.outputFolderTextBox.Text);
				RepManager manager = new RepManager(this.entitySet, new List<RepEntityMapping>(), this.solutionNameTextBox.Text,
				                                    ProjectProperties.CurrentConnectionString,
				                                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates"));
				manager.Build(this.outputFolderTextBox.Text);
			}
			catch (Exception ex)
			{
				this.statusLabel.Text = ex.Message;
				return;
			}
			this.statusLabel.Text = "Solution " + this.solutionNameTextBox.Text + " written to " + this.outputFolderTextBox.Text + ".";
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.connectionStringLabel = new Label();
			this.connectionStringTextBox = new TextBox();
			this.connectButton = new Button();
			this.statusLabel = new Label();
			this.databaseTreeView = new TreeView();
			this.sqlEditor = new SqlEditor();
			this.entityTreeView = new RepEntityTreeView();
			this.commandTypeLabel = new Label();
			this.commandTypeComboBox = new ComboBox();
			this.addCommandButton = new Button();
			this.solutionNameLabel = new Label();
			this.solutionNameTextBox = new TextBox();
			this.outputFolderLabel = new Label();
			this.outputFolderTextBox = new TextBox();
			this.generateButton = new Button();
			this.SuspendLayout();
			// 
			// connection
			// 
			this.connectionStringLabel.Text = "Connection string";
			this.connectionStringLabel.SetBounds(10, 13, 110, 20);
			this.connectionStringTextBox.Name = "connectionStringTextBox";
			this.connectionStringTextBox.SetBounds(125, 10, 760, 22);
			this.connectionStringTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.connectButton.Name = "connectButton";
			this.connectButton.Text = "Connect";
			this.connectButton.SetBounds(895, 9, 95, 24);
			this.connectButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.connectButton.Click += new EventHandler(this.connectButton_Click);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.SetBounds(10, 38, 980, 20);
			this.statusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			// 
			// views
			// 
			this.databaseTreeView.Name = "databaseTreeView";
			this.databaseTreeView.SetBounds(10, 60, 300, 530);
			this.databaseTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.sqlEditor.Name = "sqlEditor";
			this.sqlEditor.SetBounds(320, 60, 360, 530);
			this.sqlEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.entityTreeView.Name = "entityTreeView";
			this.entityTreeView.SetBounds(690, 60, 300, 530);
			this.entityTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			// 
			// commands and generation
			// 
			this.commandTypeLabel.Text = "Command type";
			this.commandTypeLabel.SetBounds(10, 603, 90, 20);
			this.commandTypeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.commandTypeComboBox.Name = "commandTypeComboBox";
			this.commandTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.commandTypeComboBox.Items.AddRange(new object[] { RepCommandType.GetAll, RepCommandType.GetMany, RepCommandType.GetOne, RepCommandType.Add, RepCommandType.Update, RepCommandType.Remove });
			this.commandTypeComboBox.SelectedIndex = 0;
			this.commandTypeComboBox.SetBounds(105, 600, 100, 22);
			this.commandTypeComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.addCommandButton.Name = "addCommandButton";
			this.addCommandButton.Text = "Add command";
			this.addCommandButton.SetBounds(210, 599, 100, 24);
			this.addCommandButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.addCommandButton.Click += new EventHandler(this.addCommandButton_Click);
			this.solutionNameLabel.Text = "Solution name";
			this.solutionNameLabel.SetBounds(330, 603, 85, 20);
			this.solutionNameLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.solutionNameTextBox.Name = "solutionNameTextBox";
			this.solutionNameTextBox.SetBounds(420, 600, 130, 22);
			this.solutionNameTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.outputFolderLabel.Text = "Output folder";
			this.outputFolderLabel.SetBounds(560, 603, 80, 20);
			this.outputFolderLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.outputFolderTextBox.Name = "outputFolderTextBox";
			this.outputFolderTextBox.SetBounds(645, 600, 240, 22);
			this.outputFolderTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.generateButton.Name = "generateButton";
			this.generateButton.Text = "Generate";
			this.generateButton.SetBounds(895, 599, 95, 24);
			this.generateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.generateButton.Click += new EventHandler(this.generateButton_Click);
			// 
			// FMain
			// 
			this.ClientSize = new System.Drawing.Size(1000, 635);
			this.Controls.AddRange(new Control[] { this.connectionStringLabel, this.connectionStringTextBox, this.connectButton, this.statusLabel,
			                                       this.databaseTreeView, this.sqlEditor, this.entityTreeView,
			                                       this.commandTypeLabel, this.commandTypeComboBox, this.addCommandButton,
			                                       this.solutionNameLabel, this.solutionNameTextBox, this.outputFolderLabel, this.outputFolderTextBox, this.generateButton });
			this.Name = "FMain";
			this.Text = "Back end";
			this.ResumeLayout(false);
		}

		private Label connectionStringLabel;
		private TextBox connectionStringTextBox;
		private Button connectButton;
		private Label statusLabel;
		private TreeView databaseTreeView;
		private SqlEditor sqlEditor;
		private RepEntityTreeView entityTreeView;
		private Label commandTypeLabel;
		private ComboBox commandTypeComboBox;
		private Button addCommandButton;
		private Label solutionNameLabel;
		private TextBox solutionNameTextBox;
		private Label outputFolderLabel;
		private TextBox outputFolderTextBox;
		private Button generateButton;

		#endregion
	}
}
