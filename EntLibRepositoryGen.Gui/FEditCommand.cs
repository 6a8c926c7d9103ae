/*
 * Builds one repository command (GetAll, GetMany, GetOne, Add, Update or Remove) for an entity by
 * pairing its properties with the parameters of a chosen stored procedure. There are two ways in.
 * LoadCommand receives the procedures directly. The other path is LoadingCommand, which reads
 * procedures from the current connection, then CallBackCommand and PostCommand. Either way the
 * form creates the command with default names, fills the lists, preselects a procedure and
 * auto-pairs equal names. Selecting a procedure resets both the list boxes and the command's
 * mappings, and the add and remove buttons move names between the property, parameter and mapping
 * lists in step with repCommand's mapping lists. OK validates, writes the names and a stored
 * procedure query into repCommand, and sets validated before closing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using Cs2Gen.Predicate;
using EntLibRepositoryGen.Data;
using EntLibRepositoryGen.Repository;

namespace EntLibRepositoryGen.Gui
{
	public partial class FEditCommand : Form
	{
		/// <summary>
		/// Only builds the controls; repCommand, entity and procedures stay unset until
		/// LoadCommand, or LoadingCommand followed by PostCommand, fills them, and every handler
		/// below reads those fields.
		/// </summary>
		public FEditCommand()
		{
			InitializeComponent();
		}

        #region Arguments

        // When loading, this instance uses a thread call to call "loadingCommand" handler where threading call is done
        public LoadCommandHandler loadCommand; 
        /// <summary>
        /// Parameterless signature matching LoadingCommand, so a LoadCommandHandler can wrap it;
        /// CallBackCommand has the IAsyncResult shape needed to complete such a call.
        /// </summary>
        public delegate void LoadCommandHandler();

        // Current instance of GetAllCommand, GetManyCommand, GetOneCommand, AddCommand, UpdateCommand, RemoveCommand
        public RepCommand repCommand; 

        // The current entity
        RepEntity entity; 
        
        // The current stored procedure list of the active connection
        List<SqlProcedure> procedures; 

        // The current operation to create from...(GetAll -> GetAllCommand...)
        RepCommandType repCommandType;
        
	    #endregion

        #region Constructor

	    /// <summary>
	    /// Reads the stored procedures with their parameters through SqlSchema, using
	    /// ProjectProperties.CurrentConnectionString. It touches no controls, so it can run away
	    /// from the UI thread, and PostCommand later consumes the procedures field it fills.
	    /// </summary>
	    public void LoadingCommand()
		{
			SqlSchema schema = new SqlSchema(ProjectProperties.CurrentConnectionString);
		    this.procedures = schema.GetProceduresWithParameters();
		}

		#endregion
		
		#region Methods
		
        // Call back method handling by the thread wich is loadingCommand end
		public void CallBackCommand(IAsyncResult iar)
		{
			// Controls may only be touched from the thread that created them, so the completion
			// callback queues PostCommand onto the form's UI thread with BeginInvoke rather than
			// calling it directly; BeginInvoke returns without waiting for PostCommand to run.
			this.BeginInvoke(new PostCommandHandler(PostCommand));
		}
        
		/// <summary>
		/// Signature of PostCommand, used only to pass it through BeginInvoke.
		/// </summary>
		public delegate void PostCommandHandler();
		/// <summary>
		/// Does the same setup as LoadCommand, reading entity, repCommandType and the procedures
		/// loaded by LoadingCommand from the fields; it differs in preselecting the procedure whose
		/// name equals the command's default method name instead of the one from
		/// GetSupposedProcedureName.
		/// </summary>
		public void PostCommand()
		{	
			switch (this.repCommandType)
			{
				// Default names come from the entity name: for an entity Customer, GetAll gives
				// factory GetAllCustomersSelectionFactory and method GetAllCustomers, while GetOne
				// gives GetCustomerSelectionFactory and GetCustomer.
				case RepCommandType.GetAll:		this.repCommand = new GetAllCommand("GetAll" + this.entity.EntityName + "sSelectionFactory", "GetAll" + this.entity.EntityName + "s", null, null); break; 
				case RepCommandType.GetMany:	this.repCommand = new GetManyCommand("Get" + this.entity.EntityName + "sSelectionFactory","Get" + this.entity.EntityName + "s",null, null);break; 
				case RepCommandType.GetOne:		this.repCommand = new GetOneCommand("Get" + this.entity.EntityName + "SelectionFactory","Get" + this.entity.EntityName ,null, null); break; 
				case RepCommandType.Add:		this.repCommand = new AddCommand(this.entity.EntityName + "InsertFactory", "Add" + this.entity.EntityName,null, null);break; 
				case RepCommandType.Update:		this.repCommand = new UpdateCommand(this.entity.EntityName + "UpdateFactory","Update" + this.entity.EntityName, null, null);break; 
				case RepCommandType.Remove:		this.repCommand = new RemoveCommand(this.entity.EntityName + "DeleteFactory","Remove" + this.entity.EntityName, null, null);break; 
			}

            // Both boxes are read-only in the designer, so these texts are shown but never edited.
            this.OperationTextBox.Text = this.repCommandType.ToString();
            this.entityNameTextBox.Text = this.entity.EntityName;

		    // The editable name boxes start from the defaults; btnOK_Click copies their final text
		    // back into repCommand.
		    this.CommandFactoryNameTextBox.Text = this.repCommand.CommandFactoryName;
            this.RepositroryMethodNameTextBox.Text = this.repCommand.MethodName;

		    // Each property name goes into both the input and the output list, so a property can
		    // be mapped once on each side.
		    foreach (RepProperty property in this.entity.Properties)
		    {
                this.InputPropertiesListBox.Items.Add(property.PropertyName);
                this.OutputPropertiesListBox.Items.Add(property.PropertyName);
		    }

            foreach (SqlProcedure procedure in procedures)
            {
                this.storedProceduresComboBox.Items.Add(procedure.ProcedureName);
            }

            // With no procedures nothing is selected, the parameter lists stay empty, and the
            // tracking calls below find nothing to pair.
            if (this.storedProceduresComboBox.Items.Count > 0)
            {
                // FindStringExact matches the whole item text ignoring case and returns -1 when
                // nothing matches; the combo box is sorted, so the fallback index 0 is the
                // alphabetically first procedure.
                int index = this.storedProceduresComboBox.FindStringExact(this.repCommand.MethodName);
                if (index != -1)
                {
                    // Changing SelectedIndex from its initial -1 raises
                    // storedProceduresComboBox_SelectedIndexChanged. That handler refills all six
                    // list boxes and clears repCommand's mappings, so the property lists filled
                    // above are rebuilt and the tracking below works on fresh lists.
                    this.storedProceduresComboBox.SelectedIndex = index;
                }
                else
                    this.storedProceduresComboBox.SelectedIndex = 0;
            }

            // Auto-pairing runs only on the sides the command type uses, the same sides
            // ManageState enables: output only for GetAll, both sides for GetMany and GetOne,
            // input only for Add, Update and Remove.
            switch (this.repCommandType)
            {
                case RepCommandType.GetAll:
                    trackOutputMapping();
                    break;

                case RepCommandType.GetMany:
                    trackInputMapping();
                    trackOutputMapping();
                    break;                    
                
                case RepCommandType.GetOne:
                    trackInputMapping();
                    trackOutputMapping();
                    break;                                        

                case RepCommandType.Add:
                    trackInputMapping();
                    break;                                                            

                case RepCommandType.Update:
                    trackInputMapping();
                    break;                                                            

                case RepCommandType.Remove:
                    trackInputMapping();
                    break;                                                            
            }
                        
            // Enables or disables each side's controls to match the command type.
            ManageState();
		}
		#endregion		
         /// <summary>
         /// Stays false after Cancel or closing the window; only btnOK_Click sets it true, after
         /// isValide passes and repCommand has been updated.
         /// </summary>
         public bool validated = false;

		private void FEditCommand_Load(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Typing in a name box removes every error icon on the form, not only this box's, because
        /// ErrorProvider.Clear applies to all controls.
        /// </summary>
        private void CommandFactoryNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.errorProvider1.Clear();
        }

        private void RepositroryMethodNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.errorProvider1.Clear();
        }

        #region Input Mapping Methods

        /// <summary>
        /// Re-runs the automatic name pairing over whatever is still unmapped, then clears error
        /// icons; pairs already made stay as they are because their names are no longer in the
        /// source lists.
        /// </summary>
        private void trackInputMappingButton_Click(object sender, EventArgs e)
        {
            trackInputMapping();
            this.errorProvider1.Clear();
        }        
        
        /// <summary>
        /// Needs one selected property and one selected parameter; with either selection missing
        /// the click does nothing.
        /// </summary>
        private void AddInputMappingButton_Click(object sender, EventArgs e)
        {
            if (this.InputPropertiesListBox.SelectedIndex != -1 && this.InputParametersListBox.SelectedIndex != -1)
            {
                // Property, procedure and parameter are looked up by their displayed names; Find
                // returns the first element whose name equals the text.
                RepProperty property = this.entity.Properties.Find(PredicateBuilder<RepProperty>.MakePredicate(PredicateExpression.Eq("PropertyName", this.InputPropertiesListBox.Text)));
                SqlProcedure procedure = this.procedures.Find(PredicateBuilder<SqlProcedure>.MakePredicate(PredicateExpression.Eq("ProcedureName", this.storedProceduresComboBox.Text)));
                SqlProcedureParameter parameter = procedure.InputParameters.Find(PredicateBuilder<SqlProcedureParameter>.MakePredicate(PredicateExpression.Eq("ParameterName", this.InputParametersListBox.Text)));

                // The mapping joins the parameter's name, type, direction and size with the
                // property's name, CTS type, nullability and id and identity flags.
                this.repCommand.InputMappings.Add(new RepColumnMapping(parameter.ParameterName, property.PropertyName, parameter.ParameterType, property.CtsType, property.IsNullable, parameter.ParameterDirection, parameter.ParameterSize, property.IsId, property.IsIdentity));
                // Mapping rows are appended in the same order as InputMappings, so row i of the
                // list box describes InputMappings[i]; the remove handler depends on that
                // alignment.
                this.InputMappingsListBox.Items.Add(this.InputPropertiesListBox.Text + "     -->     " + this.InputParametersListBox.Text);
                // Paired names leave their source lists, so each property and parameter can be
                // used in only one input mapping at a time.
                this.InputPropertiesListBox.Items.RemoveAt(this.InputPropertiesListBox.SelectedIndex);
                this.InputParametersListBox.Items.RemoveAt(this.InputParametersListBox.SelectedIndex);
                this.errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Undoes one pair. The mapping is taken by the selected row's index. Its two names return
        /// to the end of the source lists rather than to their old positions. The row and the
        /// mapping are then removed together.
        /// </summary>
        private void RemoveInputMappingButton_Click(object sender, EventArgs e)
        {
            if (this.InputMappingsListBox.SelectedIndex != -1)
            {
                // Indexing InputMappings by the list box row works only while both are kept in the
                // same order, as every add, remove and clear in this form does.
                RepColumnMapping mapping = this.repCommand.InputMappings[this.InputMappingsListBox.SelectedIndex];
                this.InputPropertiesListBox.Items.Add(mapping.PropertyName);
                this.InputParametersListBox.Items.Add(mapping.ParameterName);                
                this.InputMappingsListBox.Items.RemoveAt(this.InputMappingsListBox.SelectedIndex);
                this.repCommand.InputMappings.Remove(mapping);
            }
        }
        #endregion Input Mapping Methods

        #region Output Mapping Methods

        /// <summary>
        /// Re-pairs equally named output parameters and properties that are still unmapped, then
        /// clears error icons.
        /// </summary>
        private void trackOutputMappingButton_Click(object sender, EventArgs e)
        {
            trackOutputMapping();     
            this.errorProvider1.Clear();
        }

        /// <summary>
        /// Output counterpart of AddInputMappingButton_Click: the parameter is searched in the
        /// selected procedure's OutputParameters and the mapping goes into OutputMappings.
        /// </summary>
        private void AddOutputMappingButton_Click(object sender, EventArgs e)
        {
            if (this.OutputPropertiesListBox.SelectedIndex != -1 && this.OutputParametersListBox.SelectedIndex != -1)
            {
                RepProperty property = this.entity.Properties.Find(PredicateBuilder<RepProperty>.MakePredicate(PredicateExpression.Eq("PropertyName", this.OutputPropertiesListBox.Text)));
                SqlProcedure procedure = this.procedures.Find(PredicateBuilder<SqlProcedure>.MakePredicate(PredicateExpression.Eq("ProcedureName", this.storedProceduresComboBox.Text)));
                SqlProcedureParameter parameter = procedure.OutputParameters.Find(PredicateBuilder<SqlProcedureParameter>.MakePredicate(PredicateExpression.Eq("ParameterName", this.OutputParametersListBox.Text)));

                // Built exactly like an input mapping, so input and output mappings carry the same
                // fields.
                this.repCommand.OutputMappings.Add(new RepColumnMapping(parameter.ParameterName, property.PropertyName, parameter.ParameterType, property.CtsType, property.IsNullable, parameter.ParameterDirection, parameter.ParameterSize, property.IsId, property.IsIdentity));
                this.OutputMappingsListBox.Items.Add(this.OutputPropertiesListBox.Text + "     -->     " + this.OutputParametersListBox.Text);
                this.OutputPropertiesListBox.Items.RemoveAt(this.OutputPropertiesListBox.SelectedIndex);
                this.OutputParametersListBox.Items.RemoveAt(this.OutputParametersListBox.SelectedIndex);

                this.errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Undoes one output pair by row index, relying on OutputMappingsListBox rows and
        /// OutputMappings staying in the same order; the freed names go to the end of their lists.
        /// </summary>
        private void RemoveOutputMappingButton_Click(object sender, EventArgs e)
        {
            if (this.OutputMappingsListBox.SelectedIndex != -1)
            {
                RepColumnMapping mapping = this.repCommand.OutputMappings[this.OutputMappingsListBox.SelectedIndex];
                this.OutputPropertiesListBox.Items.Add(mapping.PropertyName);
                this.OutputParametersListBox.Items.Add(mapping.ParameterName);                
                this.OutputMappingsListBox.Items.RemoveAt(this.OutputMappingsListBox.SelectedIndex);
                this.repCommand.OutputMappings.Remove(mapping);
            }
        }
        #endregion Output Mapping Methods

        /// <summary>
        /// Switching procedure discards all pairings. Every list box is emptied, both property
        /// lists are refilled from the entity, and the parameter lists are filled from the newly
        /// selected procedure.
        /// </summary>
        private void storedProceduresComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.InputParametersListBox.Items.Clear();
            this.InputMappingsListBox.Items.Clear();
            this.InputPropertiesListBox.Items.Clear();
            this.OutputParametersListBox.Items.Clear();
            this.OutputMappingsListBox.Items.Clear();
            this.OutputPropertiesListBox.Items.Clear();

            foreach(RepProperty p in entity.Properties)            
            {
                this.InputPropertiesListBox.Items.Add(p.PropertyName );
                this.OutputPropertiesListBox.Items.Add(p.PropertyName);
            }
                        
            // The procedure is found by the selected name; its input and output parameter names
            // feed the two parameter lists.
            SqlProcedure procedure = this.procedures.Find(PredicateBuilder<SqlProcedure>.MakePredicate(PredicateExpression.Eq("ProcedureName", this.storedProceduresComboBox.Text)));
            foreach (SqlProcedureParameter parameter in procedure.InputParameters)
            {
                this.InputParametersListBox.Items.Add(parameter.ParameterName);
            }

            foreach (SqlProcedureParameter parameter in procedure.OutputParameters)
            {
                this.OutputParametersListBox.Items.Add(parameter.ParameterName );
            }

            // Clearing here keeps repCommand's mappings aligned with the mapping list boxes, which
            // were just emptied.
            this.repCommand.InputMappings.Clear();
            this.repCommand.OutputMappings.Clear();
        }

        #region OK_Cancel_Button_Methods

        /// <summary>
        /// Nothing is written to repCommand unless every check in isValide passes. On failure the
        /// form stays open and the offending control shows an error icon, except for an empty
        /// entity name, which fails without one.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (isValide())
            {
                this.repCommand.CommandFactoryName = this.CommandFactoryNameTextBox.Text;
                this.repCommand.MethodName = this.RepositroryMethodNameTextBox.Text;
                SqlProcedure procedure = this.procedures.Find(PredicateBuilder<SqlProcedure>.MakePredicate(PredicateExpression.Eq("ProcedureName", this.storedProceduresComboBox.Text)));
                // The query records the selected procedure name together with the schema of the
                // procedure found under that name.
                this.repCommand.Query = new StoredProcedureQuery(this.storedProceduresComboBox.Text, procedure.ProcedureSchema);
                // Set before Close so code that reads validated after the dialog has closed sees
                // the outcome.
                validated = true;
                this.Close();
            }
        }

        /// <summary>
        /// Closes without touching validated, so it stays false. Mappings already added remain in
        /// repCommand, but the names and query are not written back.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion OK_Cancel_Buttons_Methods

        #region Handling Edition Methods

        /// <summary>
        /// Handles the edition
        /// </summary>
        public void LoadCommand(RepEntity entity, SqlProcedureCollection procedures, RepCommandType repCommandType)
        {
            // Stores the entity, procedure list and command type that every handler reads. They
            // must be set before the combo box is filled, because selecting a procedure runs a
            // handler that uses entity, procedures and repCommand.
            this.entity = entity;
            this.procedures = procedures;            
            this.repCommandType = repCommandType;
			
            // repCommand is created before the combo box is filled because the selection handler
            // clears its mapping lists. For an entity Order, Add gives OrderInsertFactory and
            // AddOrder, Update gives OrderUpdateFactory and UpdateOrder, and Remove gives
            // OrderDeleteFactory and RemoveOrder.
            switch (repCommandType)
            {
                case RepCommandType.GetAll: this.repCommand = new GetAllCommand("GetAll" + entity.EntityName + "sSelectionFactory", "GetAll" + entity.EntityName + "s", null, null); break;
                case RepCommandType.GetMany: this.repCommand = new GetManyCommand("Get" + entity.EntityName + "sSelectionFactory", "Get" + entity.EntityName + "s", null, null); break;
                case RepCommandType.GetOne: this.repCommand = new GetOneCommand("Get" + entity.EntityName + "SelectionFactory", "Get" + entity.EntityName, null, null); break;
                case RepCommandType.Add: this.repCommand = new AddCommand(entity.EntityName + "InsertFactory", "Add" + entity.EntityName, null, null); break;
                case RepCommandType.Update: this.repCommand = new UpdateCommand(entity.EntityName + "UpdateFactory", "Update" + entity.EntityName, null, null); break;
                case RepCommandType.Remove: this.repCommand = new RemoveCommand(entity.EntityName + "DeleteFactory", "Remove" + entity.EntityName, null, null); break;
            }

            this.OperationTextBox.Text = repCommandType.ToString();
            this.entityNameTextBox.Text = entity.EntityName;

            this.CommandFactoryNameTextBox.Text = this.repCommand.CommandFactoryName;
            this.RepositroryMethodNameTextBox.Text = this.repCommand.MethodName;

            foreach (RepProperty property in this.entity.Properties)
            {
                this.InputPropertiesListBox.Items.Add(property.PropertyName);
                this.OutputPropertiesListBox.Items.Add(property.PropertyName);
            }

            foreach (SqlProcedure procedure in procedures)
            {
                this.storedProceduresComboBox.Items.Add(procedure.ProcedureName);
            }

            if (this.storedProceduresComboBox.Items.Count > 0)
            {
                // Preselects the procedure named by GetSupposedProcedureName, such as InsertOrder
                // for Add on Order; if there is none, the first procedure in sorted order is
                // chosen.
                int index = this.storedProceduresComboBox.FindStringExact(GetSupposedProcedureName());
                if (index != -1)
                {
                    this.storedProceduresComboBox.SelectedIndex = index;
                }
                else
                    this.storedProceduresComboBox.SelectedIndex = 0;
            }

            // Auto-pairing runs after the selection so it sees the parameter lists of the chosen
            // procedure.
            switch (repCommandType)
            {
                case RepCommandType.GetAll:
                    trackOutputMapping();
                    break;

                case RepCommandType.GetMany:
                    trackInputMapping();
                    trackOutputMapping();
                    break;

                case RepCommandType.GetOne:
                    trackInputMapping();
                    trackOutputMapping();
                    break;

                case RepCommandType.Add:
                    trackInputMapping();
                    break;

                case RepCommandType.Update:
                    trackInputMapping();
                    break;

                case RepCommandType.Remove:
                    trackInputMapping();
                    break;
            }

            ManageState();
        }

        /// <summary>
        /// The procedure supposed to exist to support the operation
        /// </summary>
        private string GetSupposedProcedureName()
        {
            // Builds the conventional procedure name from the command type and entity name; for
            // Customer, GetAll gives GetAllFromCustomer. GetMany and GetOne both give GetCustomer,
            // so both preselect the same procedure.
            switch (this.repCommandType)
            {
                case RepCommandType.GetAll:
                    //GetAllFrom[EntityName]
                    return "GetAllFrom" + this.entity.EntityName;
                case RepCommandType.GetMany:
                    // Get[EntityName]
                    return "Get" + this.entity.EntityName;
                case RepCommandType.GetOne:
                    // Get[EntityName]
                    return "Get" + this.entity.EntityName;
                case RepCommandType.Add:
                    //Insert[EntityName]
                    return "Insert" + this.entity.EntityName;
                case RepCommandType.Update:
                    //Update[EntityName]
                    return "Update" + this.entity.EntityName;
                case RepCommandType.Remove:
                    //Delete[EntityName]
                    return "Delete" + this.entity.EntityName;
                // Any other enum value falls back to the Get form of the name.
                default:
                    // usually this dude not happen
                    return "Get" + this.entity.EntityName;
            }
        }

        private void trackInputMapping()
        {
            // The names are copied into plain lists first because the loop below removes items
            // from the list boxes, and changing ListBox.Items while enumerating it would throw.
            List<string> parameters = new List<string>();
            List<string> properties = new List<string>();

            foreach (var item in this.InputParametersListBox.Items)
            {
                parameters.Add((string)item);
            }
            foreach (var item in this.InputPropertiesListBox.Items)
            {
                properties.Add((string)item);
            }

            foreach (string p in parameters)
            {
                // The parameter's full description comes from the selected procedure's
                // InputParameters, found by the parameter name; the selection does not change
                // during the loop.
                SqlProcedure procedure = this.procedures.Find(PredicateBuilder<SqlProcedure>.MakePredicate(PredicateExpression.Eq("ProcedureName", this.storedProceduresComboBox.Text)));
                SqlProcedureParameter parameter = procedure.InputParameters.Find(PredicateBuilder<SqlProcedureParameter>.MakePredicate(PredicateExpression.Eq("ParameterName", p)));
                foreach (string pr in properties)
                {
                    // A match builds the same mapping the Add button would, adds its row, and
                    // removes both names from the list boxes. The loop walks the copies, so those
                    // removals do not disturb the iteration.
                    if (p == pr)
                    {
                        RepProperty property = this.entity.Properties.Find(PredicateBuilder<RepProperty>.MakePredicate(PredicateExpression.Eq("PropertyName", pr)));
                        this.repCommand.InputMappings.Add(new RepColumnMapping(parameter.ParameterName, property.PropertyName, parameter.ParameterType, property.CtsType, property.IsNullable, parameter.ParameterDirection, parameter.ParameterSize, property.IsId, property.IsIdentity));
                        this.InputMappingsListBox.Items.Add(pr + "     -->     " + p);
                        this.InputPropertiesListBox.Items.RemoveAt(this.InputPropertiesListBox.Items.IndexOf(pr));
                        this.InputParametersListBox.Items.RemoveAt(this.InputParametersListBox.Items.IndexOf(p));
                    }
                }
            }
        }

        /// <summary>
        /// Output counterpart of trackInputMapping: it pairs the selected procedure's output
        /// parameters with properties of identical name in the output lists.
        /// </summary>
        private void trackOutputMapping()
        {
            List<string> parameters = new List<string>();
            List<string> properties = new List<string>();

            foreach (var item in this.OutputParametersListBox.Items)
            {
                parameters.Add((string)item);
            }
            foreach (var item in this.OutputPropertiesListBox.Items)
            {
                properties.Add((string)item);
            }

            foreach (string p in parameters)
            {
                SqlProcedure procedure = this.procedures.Find(PredicateBuilder<SqlProcedure>.MakePredicate(PredicateExpression.Eq("ProcedureName", this.storedProceduresComboBox.Text)));
                SqlProcedureParameter parameter = procedure.OutputParameters.Find(PredicateBuilder<SqlProcedureParameter>.MakePredicate(PredicateExpression.Eq("ParameterName", p)));
                foreach (string pr in properties)
                {
                    if (p == pr)
                    {
                        RepProperty property = this.entity.Properties.Find(PredicateBuilder<RepProperty>.MakePredicate(PredicateExpression.Eq("PropertyName", pr)));
                        this.repCommand.OutputMappings.Add(new RepColumnMapping(parameter.ParameterName, property.PropertyName, parameter.ParameterType, property.CtsType, property.IsNullable, parameter.ParameterDirection, parameter.ParameterSize, property.IsId, property.IsIdentity));
                        this.OutputMappingsListBox.Items.Add(pr + "     -->     " + p);
                        this.OutputPropertiesListBox.Items.RemoveAt(this.OutputPropertiesListBox.Items.IndexOf(pr));
                        this.OutputParametersListBox.Items.RemoveAt(this.OutputParametersListBox.Items.IndexOf(p));
                    }
                }
            }
        }        
        #endregion Handling Edition

        #region Validation Methods
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, setting an error icon on the
        /// offending control; true comes back only when all pass. Both names must be non-empty and
        /// differ from every command already in entity.Commands, compared exactly and
        /// case-sensitively. A procedure must also be selected.
        /// </summary>
        private bool isValide()
        {
            if (string.IsNullOrEmpty(entityNameTextBox.Text))
                return false;

            if (string.IsNullOrEmpty(this.CommandFactoryNameTextBox.Text))
            {
                this.errorProvider1.SetError(this.CommandFactoryNameTextBox, "Required .");
                return false;
            }

            foreach (RepCommand c in this.entity.Commands)
            {
                if (c.CommandFactoryName == this.CommandFactoryNameTextBox.Text)
                {
                    this.errorProvider1.SetError(this.CommandFactoryNameTextBox, "Name already exists .");
                    return false;
                }
            }

            if (string.IsNullOrEmpty(this.RepositroryMethodNameTextBox.Text))
            {
                this.errorProvider1.SetError(this.RepositroryMethodNameTextBox, "Required .");
                return false;
            }

            if (string.IsNullOrEmpty(this.storedProceduresComboBox.Text))
            {
                this.errorProvider1.SetError(this.storedProceduresComboBox, "Required .");
                return false;
            }

            if (string.IsNullOrEmpty(this.RepositroryMethodNameTextBox.Text))
            {
                this.errorProvider1.SetError(this.RepositroryMethodNameTextBox, "Required .");
                return false;
            }

            foreach (RepCommand c in this.entity.Commands)
            {
                if (c.MethodName == this.RepositroryMethodNameTextBox.Text)
                {
                    this.errorProvider1.SetError(this.RepositroryMethodNameTextBox, "Name already exists .");
                    return false;
                }
            }

            // Mapping rules depend on the command's runtime type. GetAll needs at least one output
            // mapping. GetMany and GetOne also need every input parameter paired, which shows as
            // an empty InputParametersListBox.
            if (this.repCommand is GetAllCommand)
            {
                if (this.OutputMappingsListBox.Items.Count == 0)
                {
                    this.errorProvider1.SetError(this.OutputMappingsListBox, "One column required .");
                    return false;
                }
            }
            else if (this.repCommand is GetManyCommand || this.repCommand is GetOneCommand)
            {
                if (this.OutputMappingsListBox.Items.Count == 0)
                {
                    this.errorProvider1.SetError(this.OutputMappingsListBox, "One column required .");
                    return false;
                }

                if (this.InputParametersListBox.Items.Count > 0)
                {
                    this.errorProvider1.SetError(this.InputParametersListBox, "All input parameters must be affected .");
                    return false;
                }
            }
            else
            {
                // Add, Update and Remove need no output mappings, only every input parameter
                // paired; a procedure without input parameters passes this check.
                if (this.InputParametersListBox.Items.Count > 0)
                {
                    this.errorProvider1.SetError(this.InputParametersListBox, "All input parameters must be affected .");
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region State Management

        /// <summary>
        /// Manages the state
        /// </summary>
        public void ManageState()
        {
            // Input controls are disabled only for GetAll and output controls only for Add, Update
            // and Remove, matching the sides used by auto-pairing and validation; any other value
            // leaves the controls as they were.
            switch (this.repCommandType)
            {
                case RepCommandType.GetAll:
                    this.InputParametersListBox.Enabled = false;
                    this.InputPropertiesListBox.Enabled = false;
                    this.InputMappingsListBox.Enabled = false;
                    this.AddInputMappingButton.Enabled = false;
                    this.trackInputMappingButton.Enabled = false;
                    this.RemoveInputMappingButton.Enabled = false;

                    this.OutputParametersListBox.Enabled = true;
                    this.OutputPropertiesListBox.Enabled = true;
                    this.OutputMappingsListBox.Enabled = true;
                    this.AddOutputMappingButton.Enabled = true;
                    this.RemoveOutputMappingButton.Enabled = true;
                    this.trackOutputMappingButton.Enabled = true;

                    break;

                case RepCommandType.GetMany:
                    this.InputParametersListBox.Enabled = true;
                    this.InputPropertiesListBox.Enabled = true;
                    this.InputMappingsListBox.Enabled = true;
                    this.AddInputMappingButton.Enabled = true;
                    this.RemoveInputMappingButton.Enabled = true;
                    this.trackInputMappingButton.Enabled = true;

                    this.OutputParametersListBox.Enabled = true;
                    this.OutputPropertiesListBox.Enabled = true;
                    this.OutputMappingsListBox.Enabled = true;
                    this.AddOutputMappingButton.Enabled = true;
                    this.RemoveOutputMappingButton.Enabled = true;
                    this.trackOutputMappingButton.Enabled = true;
                    break;

                case RepCommandType.GetOne:
                    this.InputParametersListBox.Enabled = true;
                    this.InputPropertiesListBox.Enabled = true;
                    this.InputMappingsListBox.Enabled = true;
                    this.AddInputMappingButton.Enabled = true;
                    this.RemoveInputMappingButton.Enabled = true;
                    this.trackInputMappingButton.Enabled = true;

                    this.OutputParametersListBox.Enabled = true;
                    this.OutputPropertiesListBox.Enabled = true;
                    this.OutputMappingsListBox.Enabled = true;
                    this.AddOutputMappingButton.Enabled = true;
                    this.RemoveOutputMappingButton.Enabled = true;
                    this.trackOutputMappingButton.Enabled = true;
                    break;

                case RepCommandType.Add:
                    this.InputParametersListBox.Enabled = true;
                    this.InputPropertiesListBox.Enabled = true;
                    this.InputMappingsListBox.Enabled = true;
                    this.AddInputMappingButton.Enabled = true;
                    this.RemoveInputMappingButton.Enabled = true;
                    this.trackInputMappingButton.Enabled = true;

                    this.OutputParametersListBox.Enabled = false;
                    this.OutputPropertiesListBox.Enabled = false;
                    this.OutputMappingsListBox.Enabled = false;
                    this.AddOutputMappingButton.Enabled = false;
                    this.RemoveOutputMappingButton.Enabled = false;
                    this.trackOutputMappingButton.Enabled = false;
                    break;

                case RepCommandType.Update:
                    this.InputParametersListBox.Enabled = true;
                    this.InputPropertiesListBox.Enabled = true;
                    this.InputMappingsListBox.Enabled = true;
                    this.AddInputMappingButton.Enabled = true;
                    this.RemoveInputMappingButton.Enabled = true;
                    this.trackInputMappingButton.Enabled = true;

                    this.OutputParametersListBox.Enabled = false;
                    this.OutputPropertiesListBox.Enabled = false;
                    this.OutputMappingsListBox.Enabled = false;
                    this.AddOutputMappingButton.Enabled = false;
                    this.RemoveOutputMappingButton.Enabled = false;
                    this.trackOutputMappingButton.Enabled = false;
                    break;

                case RepCommandType.Remove:
                    this.InputParametersListBox.Enabled = true;
                    this.InputPropertiesListBox.Enabled = true;
                    this.InputMappingsListBox.Enabled = true;
                    this.AddInputMappingButton.Enabled = true;
                    this.RemoveInputMappingButton.Enabled = true;
                    this.trackInputMappingButton.Enabled = true;

                    this.OutputParametersListBox.Enabled = false;
                    this.OutputPropertiesListBox.Enabled = false;
                    this.OutputMappingsListBox.Enabled = false;
                    this.AddOutputMappingButton.Enabled = false;
                    this.RemoveOutputMappingButton.Enabled = false;
                    this.trackOutputMappingButton.Enabled = false;
                    break;
            }
        }

        #endregion
    }
}
