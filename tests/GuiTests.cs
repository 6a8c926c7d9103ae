/*
 * Drives the Windows Forms screens against the sample database, under a display. The FEditCommand
 * tests open the editor directly for one entity and command type, check the stored procedure and
 * mappings it chose, then press OK and read the result through the public repCommand and validated
 * fields. The FMain test runs the whole flow: a failed connect, a good connect, adding a command
 * through a modal dialog, and generating the solution into a folder. Controls are reached by
 * designer name through Find, so renaming a control breaks these tests at lookup rather than at
 * the assertion.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EntLibRepositoryGen.Data;
using EntLibRepositoryGen.Gui;
using EntLibRepositoryGen.Repository;
using Xunit;

namespace EntLibRepositoryGen.Tests
{
    /// <summary>
    /// The screens, under a display (xvfb-run).
    /// </summary>
    public class GuiTests
    {
        /// <summary>
        /// Controls.Find with true searches every nested child, and Single throws when the name
        /// matches no control or more than one. The cast throws when the control found is not a T.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// LoadCommand fills the editor from the entity and the procedures read from the sample
        /// database. Show, unlike ShowDialog, returns at once, so the caller can inspect and click
        /// controls on the open form.
        /// </summary>
        static FEditCommand Open(RepEntity entity, RepCommandType type)
        {
            FEditCommand editCommand = new FEditCommand();
            editCommand.LoadCommand(entity, new SqlDatabase(Sample.ConnectionString).Procedures, type);
            editCommand.Show();
            return editCommand;
        }

        /// <summary>
        /// Reads the schema from a new SqlDatabase on each call and returns its Customer entity. A
        /// test that adds commands to this entity works on the object returned by its own call.
        /// </summary>
        static RepEntity Customer()
        {
            return SqlToEntity.ConvertToEntitySet(new SqlDatabase(Sample.ConnectionString)).Entities["Customer"];
        }

        /// <summary>
        /// For GetOne the editor picks GetCustomer by name, maps its one input and three result
        /// columns, and leaves InputParametersListBox with no items.
        /// </summary>
        [Fact]
        public void EditCommandMapsAGetOneCommandByName()
        {
            using (FEditCommand editCommand = Open(Customer(), RepCommandType.GetOne))
            {
                Assert.Equal("GetCustomer", Find<ComboBox>(editCommand, "storedProceduresComboBox").Text);
                Assert.Equal(new[] { "CustomerId" }, editCommand.repCommand.InputMappings.Select(m => m.ParameterName));
                Assert.Equal(new[] { "CustomerId", "Name", "Email" }, editCommand.repCommand.OutputMappings.Select(m => m.PropertyName));
                Assert.Equal(0, Find<ListBox>(editCommand, "InputParametersListBox").Items.Count);

                // Pressing OK sets validated and writes the chosen procedure into the query and
                // GetCustomerSelectionFactory into the factory name.
                Find<Button>(editCommand, "btnOK").PerformClick();

                Assert.True(editCommand.validated);
                Assert.Equal("GetCustomer", editCommand.repCommand.Query.CommandText);
                Assert.Equal("GetCustomerSelectionFactory", editCommand.repCommand.CommandFactoryName);
            }
        }

        /// <summary>
        /// For Add the editor picks InsertCustomer. Its first input is the InputOutput key flagged
        /// as both id and identity, and the output mappings list is disabled.
        /// </summary>
        [Fact]
        public void EditCommandMapsEveryParameterOfAnAddCommand()
        {
            using (FEditCommand editCommand = Open(Customer(), RepCommandType.Add))
            {
                Assert.Equal("InsertCustomer", Find<ComboBox>(editCommand, "storedProceduresComboBox").Text);
                RepColumnMapping key = editCommand.repCommand.InputMappings[0];
                Assert.Equal(System.Data.ParameterDirection.InputOutput, key.ParameterDirection);
                Assert.True(key.IsId && key.IsIdentity);
                Assert.Equal(3, editCommand.repCommand.InputMappings.Count);
                Assert.False(Find<ListBox>(editCommand, "OutputMappingsListBox").Enabled);
            }
        }

        [Fact]
        public void EditCommandKeepsItsErrorsOpen()
        {
            RepEntity customer = Customer();
            // Registers another GetOne command whose method name is GetCustomer, so the editor's
            // default method name now collides with an existing command.
            customer.Commands.Add(new GetOneCommand("OtherFactory", "GetCustomer", null, null));
            using (FEditCommand editCommand = Open(customer, RepCommandType.GetOne))
            {
                // errorProvider1 is a private designer field, so it is read by reflection.
                // Renaming the field makes GetField return null and the test fail.
                ErrorProvider errors = (ErrorProvider)typeof(FEditCommand).GetField("errorProvider1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(editCommand);
                TextBox factoryName = Find<TextBox>(editCommand, "CommandFactoryNameTextBox");
                TextBox methodName = Find<TextBox>(editCommand, "RepositroryMethodNameTextBox");

                // With the factory name empty, OK puts "Required ." on that text box.
                factoryName.Text = "";
                Find<Button>(editCommand, "btnOK").PerformClick();
                Assert.Equal("Required .", errors.GetError(factoryName));

                // Once the factory name is filled again, the remaining error is the duplicate
                // method name, reported on RepositroryMethodNameTextBox.
                factoryName.Text = "GetCustomerSelectionFactory";
                Find<Button>(editCommand, "btnOK").PerformClick();
                Assert.Equal("Name already exists .", errors.GetError(methodName));

                // A failed validation leaves validated false and the form still visible.
                Assert.False(editCommand.validated);
                Assert.True(editCommand.Visible);
            }
        }

        [Fact]
        public void MainWindowShowsTheDatabaseAddsACommandAndGeneratesTheSolution()
        {
            using (FMain main = new FMain())
            {
                main.Show();
                // This database name does not exist on the server. The status label names it and
                // the tree stays empty.
                Find<TextBox>(main, "connectionStringTextBox").Text = "Server=localhost;Database=NoSuchDatabase;User Id=backend;Password=backend;";
                Find<Button>(main, "connectButton").PerformClick();
                Assert.Contains("NoSuchDatabase", Find<Label>(main, "statusLabel").Text);
                Assert.Empty(Find<TreeView>(main, "databaseTreeView").Nodes);

                Find<TextBox>(main, "connectionStringTextBox").Text = Sample.ConnectionString;
                Find<Button>(main, "connectButton").PerformClick();

                TreeNode database = Find<TreeView>(main, "databaseTreeView").Nodes[0];
                // These child counts equal the sample's three tables, two relations and fifteen
                // procedures that SqlSchemaTests reads.
                Assert.Equal(new[] { 3, 2, 15 }, database.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count));
                Assert.Contains("CREATE TABLE BackEndSample.[InvoiceLine]", Find<SqlEditor>(main, "sqlEditor").Text);
                Assert.Contains("CREATE PROCEDURE BackEndSample.GetInvoiceByCustomer", Find<SqlEditor>(main, "sqlEditor").Text);
                RepEntityTreeView entities = Find<RepEntityTreeView>(main, "entityTreeView");
                Assert.Equal(new[] { "Customer", "Invoice", "InvoiceLine" }, entities.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // Add command opens FEditCommand as a dialog; the timer presses its OK.
                entities.SelectedNode = entities.Nodes[0];
                // addCommandButton shows FEditCommand modally, so PerformClick does not return
                // until the dialog closes. The modal loop still pumps messages, which lets this
                // 200 ms timer tick, find the open dialog through Application.OpenForms and press
                // its OK. The timer stops before clicking so it clicks only once, and it is
                // started before the button is clicked.
                Timer pressOk = new Timer { Interval = 200 };
                pressOk.Tick += delegate
                {
                    FEditCommand dialog = Application.OpenForms.OfType<FEditCommand>().FirstOrDefault();
                    if (dialog != null)
                    {
                        pressOk.Stop();
                        Find<Button>(dialog, "btnOK").PerformClick();
                    }
                };
                pressOk.Start();
                Find<Button>(main, "addCommandButton").PerformClick();
                // The new command appears as the Customer node's first child and is labelled by
                // its factory name.
                Assert.Equal("GetAllCustomersSelectionFactory", entities.Nodes[0].Nodes[0].Text);

                // No output folder is set yet. Generating reports "empty" in the status label and
                // leaves the command tree unchanged.
                Find<TextBox>(main, "solutionNameTextBox").Text = "Shop";
                Find<Button>(main, "generateButton").PerformClick();
                Assert.Contains("empty", Find<Label>(main, "statusLabel").Text);
                Assert.Equal("GetAllCustomersSelectionFactory", entities.Nodes[0].Nodes[0].Text);

                // The "out" subfolder of a fresh temp folder does not exist before generation. The
                // test then expects the repository file and Shop.sln inside it.
                string folder = Path.Combine(Sample.NewFolder(), "out");
                Find<TextBox>(main, "outputFolderTextBox").Text = folder;
                Find<Button>(main, "generateButton").PerformClick();

                Assert.Contains("List<Customer> GetAllCustomers()", File.ReadAllText(Path.Combine(folder, "Shop.DataAccess", "Customer", "CustomerRepository.cs")));
                Assert.True(File.Exists(Path.Combine(folder, "Shop.sln")));
            }
        }
    }
}
