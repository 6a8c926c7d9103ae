namespace EntLibRepositoryGen.Gui
{
	partial class FEditCommand
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEditCommand));
			this.OutputParametersListBox = new System.Windows.Forms.ListBox();
			this.OutputPropertiesListBox = new System.Windows.Forms.ListBox();
			this.storedProceduresComboBox = new System.Windows.Forms.ComboBox();
			this.OutputMappingsListBox = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.AddOutputMappingButton = new System.Windows.Forms.Button();
			this.RemoveOutputMappingButton = new System.Windows.Forms.Button();
			this.CommandFactoryNameTextBox = new System.Windows.Forms.TextBox();
			this.RepositroryMethodNameTextBox = new System.Windows.Forms.TextBox();
			this.entityNameTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.trackOutputMappingButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.trackInputMappingButton = new System.Windows.Forms.Button();
			this.RemoveInputMappingButton = new System.Windows.Forms.Button();
			this.AddInputMappingButton = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.InputMappingsListBox = new System.Windows.Forms.ListBox();
			this.InputPropertiesListBox = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.InputParametersListBox = new System.Windows.Forms.ListBox();
			this.OperationTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// OutputParametersListBox
			// 
			this.OutputParametersListBox.AccessibleDescription = null;
			this.OutputParametersListBox.AccessibleName = null;
			resources.ApplyResources(this.OutputParametersListBox, "OutputParametersListBox");
			this.OutputParametersListBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.OutputParametersListBox, resources.GetString("OutputParametersListBox.Error"));
			this.OutputParametersListBox.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.OutputParametersListBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("OutputParametersListBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.OutputParametersListBox, ((int)(resources.GetObject("OutputParametersListBox.IconPadding"))));
			this.OutputParametersListBox.Name = "OutputParametersListBox";
			// 
			// OutputPropertiesListBox
			// 
			this.OutputPropertiesListBox.AccessibleDescription = null;
			this.OutputPropertiesListBox.AccessibleName = null;
			resources.ApplyResources(this.OutputPropertiesListBox, "OutputPropertiesListBox");
			this.OutputPropertiesListBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.OutputPropertiesListBox, resources.GetString("OutputPropertiesListBox.Error"));
			this.OutputPropertiesListBox.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.OutputPropertiesListBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("OutputPropertiesListBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.OutputPropertiesListBox, ((int)(resources.GetObject("OutputPropertiesListBox.IconPadding"))));
			this.OutputPropertiesListBox.Name = "OutputPropertiesListBox";
			// 
			// storedProceduresComboBox
			// 
			this.storedProceduresComboBox.AccessibleDescription = null;
			this.storedProceduresComboBox.AccessibleName = null;
			resources.ApplyResources(this.storedProceduresComboBox, "storedProceduresComboBox");
			this.storedProceduresComboBox.BackgroundImage = null;
			this.storedProceduresComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errorProvider1.SetError(this.storedProceduresComboBox, resources.GetString("storedProceduresComboBox.Error"));
			this.storedProceduresComboBox.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.storedProceduresComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("storedProceduresComboBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.storedProceduresComboBox, ((int)(resources.GetObject("storedProceduresComboBox.IconPadding"))));
			this.storedProceduresComboBox.Name = "storedProceduresComboBox";
			this.storedProceduresComboBox.Sorted = true;
			this.storedProceduresComboBox.SelectedIndexChanged += new System.EventHandler(this.storedProceduresComboBox_SelectedIndexChanged);
			// 
			// OutputMappingsListBox
			// 
			this.OutputMappingsListBox.AccessibleDescription = null;
			this.OutputMappingsListBox.AccessibleName = null;
			resources.ApplyResources(this.OutputMappingsListBox, "OutputMappingsListBox");
			this.OutputMappingsListBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.OutputMappingsListBox, resources.GetString("OutputMappingsListBox.Error"));
			this.OutputMappingsListBox.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.OutputMappingsListBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("OutputMappingsListBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.OutputMappingsListBox, ((int)(resources.GetObject("OutputMappingsListBox.IconPadding"))));
			this.OutputMappingsListBox.Name = "OutputMappingsListBox";
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = null;
			this.btnOK.AccessibleName = null;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackgroundImage = null;
			this.errorProvider1.SetError(this.btnOK, resources.GetString("btnOK.Error"));
			this.btnOK.Font = null;
			this.errorProvider1.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.errorProvider1.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
			this.btnCancel.Font = null;
			this.errorProvider1.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// AddOutputMappingButton
			// 
			this.AddOutputMappingButton.AccessibleDescription = null;
			this.AddOutputMappingButton.AccessibleName = null;
			resources.ApplyResources(this.AddOutputMappingButton, "AddOutputMappingButton");
			this.AddOutputMappingButton.BackgroundImage = null;
			this.errorProvider1.SetError(this.AddOutputMappingButton, resources.GetString("AddOutputMappingButton.Error"));
			this.AddOutputMappingButton.Font = null;
			this.errorProvider1.SetIconAlignment(this.AddOutputMappingButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("AddOutputMappingButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.AddOutputMappingButton, ((int)(resources.GetObject("AddOutputMappingButton.IconPadding"))));
			this.AddOutputMappingButton.Name = "AddOutputMappingButton";
			this.AddOutputMappingButton.UseVisualStyleBackColor = true;
			this.AddOutputMappingButton.Click += new System.EventHandler(this.AddOutputMappingButton_Click);
			// 
			// RemoveOutputMappingButton
			// 
			this.RemoveOutputMappingButton.AccessibleDescription = null;
			this.RemoveOutputMappingButton.AccessibleName = null;
			resources.ApplyResources(this.RemoveOutputMappingButton, "RemoveOutputMappingButton");
			this.RemoveOutputMappingButton.BackgroundImage = null;
			this.errorProvider1.SetError(this.RemoveOutputMappingButton, resources.GetString("RemoveOutputMappingButton.Error"));
			this.RemoveOutputMappingButton.Font = null;
			this.errorProvider1.SetIconAlignment(this.RemoveOutputMappingButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("RemoveOutputMappingButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.RemoveOutputMappingButton, ((int)(resources.GetObject("RemoveOutputMappingButton.IconPadding"))));
			this.RemoveOutputMappingButton.Name = "RemoveOutputMappingButton";
			this.RemoveOutputMappingButton.UseVisualStyleBackColor = true;
			this.RemoveOutputMappingButton.Click += new System.EventHandler(this.RemoveOutputMappingButton_Click);
			// 
			// CommandFactoryNameTextBox
			// 
			this.CommandFactoryNameTextBox.AccessibleDescription = null;
			this.CommandFactoryNameTextBox.AccessibleName = null;
			resources.ApplyResources(this.CommandFactoryNameTextBox, "CommandFactoryNameTextBox");
			this.CommandFactoryNameTextBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.CommandFactoryNameTextBox, resources.GetString("CommandFactoryNameTextBox.Error"));
			this.CommandFactoryNameTextBox.Font = null;
			this.errorProvider1.SetIconAlignment(this.CommandFactoryNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("CommandFactoryNameTextBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.CommandFactoryNameTextBox, ((int)(resources.GetObject("CommandFactoryNameTextBox.IconPadding"))));
			this.CommandFactoryNameTextBox.Name = "CommandFactoryNameTextBox";
			this.CommandFactoryNameTextBox.TextChanged += new System.EventHandler(this.CommandFactoryNameTextBox_TextChanged);
			// 
			// RepositroryMethodNameTextBox
			// 
			this.RepositroryMethodNameTextBox.AccessibleDescription = null;
			this.RepositroryMethodNameTextBox.AccessibleName = null;
			resources.ApplyResources(this.RepositroryMethodNameTextBox, "RepositroryMethodNameTextBox");
			this.RepositroryMethodNameTextBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.RepositroryMethodNameTextBox, resources.GetString("RepositroryMethodNameTextBox.Error"));
			this.RepositroryMethodNameTextBox.Font = null;
			this.errorProvider1.SetIconAlignment(this.RepositroryMethodNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("RepositroryMethodNameTextBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.RepositroryMethodNameTextBox, ((int)(resources.GetObject("RepositroryMethodNameTextBox.IconPadding"))));
			this.RepositroryMethodNameTextBox.Name = "RepositroryMethodNameTextBox";
			this.RepositroryMethodNameTextBox.TextChanged += new System.EventHandler(this.RepositroryMethodNameTextBox_TextChanged);
			// 
			// entityNameTextBox
			// 
			this.entityNameTextBox.AccessibleDescription = null;
			this.entityNameTextBox.AccessibleName = null;
			resources.ApplyResources(this.entityNameTextBox, "entityNameTextBox");
			this.entityNameTextBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.entityNameTextBox, resources.GetString("entityNameTextBox.Error"));
			this.entityNameTextBox.Font = null;
			this.errorProvider1.SetIconAlignment(this.entityNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("entityNameTextBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.entityNameTextBox, ((int)(resources.GetObject("entityNameTextBox.IconPadding"))));
			this.entityNameTextBox.Name = "entityNameTextBox";
			this.entityNameTextBox.ReadOnly = true;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error"));
			this.label1.Font = null;
			this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.errorProvider1.SetError(this.label2, resources.GetString("label2.Error"));
			this.label2.Font = null;
			this.errorProvider1.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
			this.label2.Name = "label2";
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.errorProvider1.SetError(this.label3, resources.GetString("label3.Error"));
			this.label3.Font = null;
			this.errorProvider1.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
			this.label3.Name = "label3";
			// 
			// label4
			// 
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.errorProvider1.SetError(this.label4, resources.GetString("label4.Error"));
			this.errorProvider1.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
			this.label4.Name = "label4";
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.errorProvider1.SetError(this.label5, resources.GetString("label5.Error"));
			this.label5.ForeColor = System.Drawing.SystemColors.Window;
			this.errorProvider1.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
			this.label5.Name = "label5";
			// 
			// label6
			// 
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.errorProvider1.SetError(this.label6, resources.GetString("label6.Error"));
			this.label6.ForeColor = System.Drawing.SystemColors.Window;
			this.errorProvider1.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
			this.label6.Name = "label6";
			// 
			// trackOutputMappingButton
			// 
			this.trackOutputMappingButton.AccessibleDescription = null;
			this.trackOutputMappingButton.AccessibleName = null;
			resources.ApplyResources(this.trackOutputMappingButton, "trackOutputMappingButton");
			this.trackOutputMappingButton.BackgroundImage = null;
			this.errorProvider1.SetError(this.trackOutputMappingButton, resources.GetString("trackOutputMappingButton.Error"));
			this.trackOutputMappingButton.Font = null;
			this.trackOutputMappingButton.ForeColor = System.Drawing.Color.Red;
			this.errorProvider1.SetIconAlignment(this.trackOutputMappingButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("trackOutputMappingButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.trackOutputMappingButton, ((int)(resources.GetObject("trackOutputMappingButton.IconPadding"))));
			this.trackOutputMappingButton.Name = "trackOutputMappingButton";
			this.trackOutputMappingButton.UseVisualStyleBackColor = true;
			this.trackOutputMappingButton.Click += new System.EventHandler(this.trackOutputMappingButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.trackInputMappingButton);
			this.groupBox1.Controls.Add(this.RemoveInputMappingButton);
			this.groupBox1.Controls.Add(this.AddInputMappingButton);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.InputMappingsListBox);
			this.groupBox1.Controls.Add(this.InputPropertiesListBox);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.InputParametersListBox);
			this.groupBox1.Controls.Add(this.OutputMappingsListBox);
			this.groupBox1.Controls.Add(this.trackOutputMappingButton);
			this.groupBox1.Controls.Add(this.OutputPropertiesListBox);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.OutputParametersListBox);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.AddOutputMappingButton);
			this.groupBox1.Controls.Add(this.RemoveOutputMappingButton);
			this.errorProvider1.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
			this.groupBox1.Font = null;
			this.errorProvider1.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// trackInputMappingButton
			// 
			this.trackInputMappingButton.AccessibleDescription = null;
			this.trackInputMappingButton.AccessibleName = null;
			resources.ApplyResources(this.trackInputMappingButton, "trackInputMappingButton");
			this.trackInputMappingButton.BackgroundImage = null;
			this.errorProvider1.SetError(this.trackInputMappingButton, resources.GetString("trackInputMappingButton.Error"));
			this.trackInputMappingButton.Font = null;
			this.trackInputMappingButton.ForeColor = System.Drawing.Color.Red;
			this.errorProvider1.SetIconAlignment(this.trackInputMappingButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("trackInputMappingButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.trackInputMappingButton, ((int)(resources.GetObject("trackInputMappingButton.IconPadding"))));
			this.trackInputMappingButton.Name = "trackInputMappingButton";
			this.trackInputMappingButton.UseVisualStyleBackColor = true;
			this.trackInputMappingButton.Click += new System.EventHandler(this.trackInputMappingButton_Click);
			// 
			// RemoveInputMappingButton
			// 
			this.RemoveInputMappingButton.AccessibleDescription = null;
			this.RemoveInputMappingButton.AccessibleName = null;
			resources.ApplyResources(this.RemoveInputMappingButton, "RemoveInputMappingButton");
			this.RemoveInputMappingButton.BackgroundImage = null;
			this.errorProvider1.SetError(this.RemoveInputMappingButton, resources.GetString("RemoveInputMappingButton.Error"));
			this.RemoveInputMappingButton.Font = null;
			this.errorProvider1.SetIconAlignment(this.RemoveInputMappingButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("RemoveInputMappingButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.RemoveInputMappingButton, ((int)(resources.GetObject("RemoveInputMappingButton.IconPadding"))));
			this.RemoveInputMappingButton.Name = "RemoveInputMappingButton";
			this.RemoveInputMappingButton.UseVisualStyleBackColor = true;
			this.RemoveInputMappingButton.Click += new System.EventHandler(this.RemoveInputMappingButton_Click);
			// 
			// AddInputMappingButton
			// 
			this.AddInputMappingButton.AccessibleDescription = null;
			this.AddInputMappingButton.AccessibleName = null;
			resources.ApplyResources(this.AddInputMappingButton, "AddInputMappingButton");
			this.AddInputMappingButton.BackgroundImage = null;
			this.errorProvider1.SetError(this.AddInputMappingButton, resources.GetString("AddInputMappingButton.Error"));
			this.AddInputMappingButton.Font = null;
			this.errorProvider1.SetIconAlignment(this.AddInputMappingButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("AddInputMappingButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.AddInputMappingButton, ((int)(resources.GetObject("AddInputMappingButton.IconPadding"))));
			this.AddInputMappingButton.Name = "AddInputMappingButton";
			this.AddInputMappingButton.UseVisualStyleBackColor = true;
			this.AddInputMappingButton.Click += new System.EventHandler(this.AddInputMappingButton_Click);
			// 
			// label9
			// 
			this.label9.AccessibleDescription = null;
			this.label9.AccessibleName = null;
			resources.ApplyResources(this.label9, "label9");
			this.errorProvider1.SetError(this.label9, resources.GetString("label9.Error"));
			this.label9.ForeColor = System.Drawing.SystemColors.Window;
			this.errorProvider1.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
			this.label9.Name = "label9";
			// 
			// InputMappingsListBox
			// 
			this.InputMappingsListBox.AccessibleDescription = null;
			this.InputMappingsListBox.AccessibleName = null;
			resources.ApplyResources(this.InputMappingsListBox, "InputMappingsListBox");
			this.InputMappingsListBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.InputMappingsListBox, resources.GetString("InputMappingsListBox.Error"));
			this.InputMappingsListBox.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.InputMappingsListBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("InputMappingsListBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.InputMappingsListBox, ((int)(resources.GetObject("InputMappingsListBox.IconPadding"))));
			this.InputMappingsListBox.Name = "InputMappingsListBox";
			// 
			// InputPropertiesListBox
			// 
			this.InputPropertiesListBox.AccessibleDescription = null;
			this.InputPropertiesListBox.AccessibleName = null;
			resources.ApplyResources(this.InputPropertiesListBox, "InputPropertiesListBox");
			this.InputPropertiesListBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.InputPropertiesListBox, resources.GetString("InputPropertiesListBox.Error"));
			this.InputPropertiesListBox.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.InputPropertiesListBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("InputPropertiesListBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.InputPropertiesListBox, ((int)(resources.GetObject("InputPropertiesListBox.IconPadding"))));
			this.InputPropertiesListBox.Name = "InputPropertiesListBox";
			// 
			// label8
			// 
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, "label8");
			this.errorProvider1.SetError(this.label8, resources.GetString("label8.Error"));
			this.label8.ForeColor = System.Drawing.SystemColors.Window;
			this.errorProvider1.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
			this.label8.Name = "label8";
			// 
			// InputParametersListBox
			// 
			this.InputParametersListBox.AccessibleDescription = null;
			this.InputParametersListBox.AccessibleName = null;
			resources.ApplyResources(this.InputParametersListBox, "InputParametersListBox");
			this.InputParametersListBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.InputParametersListBox, resources.GetString("InputParametersListBox.Error"));
			this.InputParametersListBox.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.InputParametersListBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("InputParametersListBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.InputParametersListBox, ((int)(resources.GetObject("InputParametersListBox.IconPadding"))));
			this.InputParametersListBox.Name = "InputParametersListBox";
			// 
			// OperationTextBox
			// 
			this.OperationTextBox.AccessibleDescription = null;
			this.OperationTextBox.AccessibleName = null;
			resources.ApplyResources(this.OperationTextBox, "OperationTextBox");
			this.OperationTextBox.BackgroundImage = null;
			this.errorProvider1.SetError(this.OperationTextBox, resources.GetString("OperationTextBox.Error"));
			this.OperationTextBox.Font = null;
			this.OperationTextBox.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.errorProvider1.SetIconAlignment(this.OperationTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("OperationTextBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.OperationTextBox, ((int)(resources.GetObject("OperationTextBox.IconPadding"))));
			this.OperationTextBox.Name = "OperationTextBox";
			this.OperationTextBox.ReadOnly = true;
			// 
			// label7
			// 
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, "label7");
			this.errorProvider1.SetError(this.label7, resources.GetString("label7.Error"));
			this.label7.Font = null;
			this.errorProvider1.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
			this.label7.Name = "label7";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			// 
			// FEditCommand
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.label7);
			this.Controls.Add(this.OperationTextBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.entityNameTextBox);
			this.Controls.Add(this.RepositroryMethodNameTextBox);
			this.Controls.Add(this.CommandFactoryNameTextBox);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.storedProceduresComboBox);
			this.Font = null;
			this.Icon = null;
			this.Name = "FEditCommand";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.FEditCommand_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ListBox OutputParametersListBox;
		private System.Windows.Forms.ListBox OutputPropertiesListBox;
		private System.Windows.Forms.ComboBox storedProceduresComboBox;
		private System.Windows.Forms.ListBox OutputMappingsListBox;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button AddOutputMappingButton;
		private System.Windows.Forms.Button RemoveOutputMappingButton;
		private System.Windows.Forms.TextBox CommandFactoryNameTextBox;
		private System.Windows.Forms.TextBox RepositroryMethodNameTextBox;
		private System.Windows.Forms.TextBox entityNameTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button trackOutputMappingButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox OperationTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListBox InputParametersListBox;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ListBox InputMappingsListBox;
		private System.Windows.Forms.ListBox InputPropertiesListBox;
		private System.Windows.Forms.Button RemoveInputMappingButton;
		private System.Windows.Forms.Button AddInputMappingButton;
		private System.Windows.Forms.Button trackInputMappingButton;
	}
}
