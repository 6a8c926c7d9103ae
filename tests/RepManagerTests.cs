/*
 * Tests the code generators on entities read from the sample database. SampleEntities converts the
 * schema into entities and attaches six commands through Mapped: five to Customer and one to
 * InvoiceLine. One test has RepManager write a full solution and then compiles each generated
 * project with mcs against a stub of Enterprise Library. The other tests call the single
 * generators (repository, interface, command factories, identity, business logic) and check
 * fragments of the C# text they return. Commands are created anew on every SampleEntities call, so
 * a test that changes a command's mappings does not affect other tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using EntLibRepositoryGen.Data;
using EntLibRepositoryGen.Gui;
using EntLibRepositoryGen.Repository;
using Xunit;

namespace EntLibRepositoryGen.Tests
{
    public class RepManagerTests
    {
        /// <summary>
        /// Read once and shared by every test in this class. Each SampleEntities call converts it
        /// into new entities.
        /// </summary>
        static readonly SqlDatabase database = new SqlDatabase(Sample.ConnectionString);

        /// <summary>
        /// Maps the procedure's parameters and result columns to the properties of the same name,
        /// as FEditCommand's track buttons do.
        /// </summary>
        static RepCommand Mapped(RepCommand command, RepEntity entity, string procedureName)
        {
            // The procedure must exist in the sample database, since its name and parameters are
            // used without a null check.
            SqlProcedure procedure = database.Procedures.Find(p => p.ProcedureName == procedureName);
            // The query takes the procedure's schema, so generated code calls it schema-qualified,
            // for example BackEndSample.InsertCustomer.
            command.Query = new StoredProcedureQuery(procedure.ProcedureName, procedure.ProcedureSchema);
            foreach (RepProperty property in entity.Properties)
            {
                // Parameters pair with properties only by exact name. A property with no
                // same-named parameter or result column gets no mapping.
                SqlProcedureParameter input = procedure.InputParameters.Find(p => p.ParameterName == property.PropertyName);
                // A GetAll command is given no input mappings, even when the procedure has a
                // parameter of a matching name.
                if (input != null && !(command is GetAllCommand))
                    command.InputMappings.Add(new RepColumnMapping(input.ParameterName, property.PropertyName, input.ParameterType, property.CtsType, property.IsNullable, input.ParameterDirection, input.ParameterSize, property.IsId, property.IsIdentity));
                SqlProcedureParameter output = procedure.OutputParameters.Find(p => p.ParameterName == property.PropertyName);
                if (output != null)
                    command.OutputMappings.Add(new RepColumnMapping(output.ParameterName, property.PropertyName, output.ParameterType, property.CtsType, property.IsNullable, output.ParameterDirection, output.ParameterSize, property.IsId, property.IsIdentity));
            }
            // Commands are appended in call order, so the first command added is the one a test
            // finds at Commands[0].
            entity.Commands.Add(command);
            return command;
        }

        /// <summary>
        /// Customer receives GetAll, GetOne, Add, Update and Remove. InvoiceLine receives a single
        /// GetMany mapped to GetInvoiceLine, which takes the two key inputs InvoiceId and
        /// LineNumber.
        /// </summary>
        static RepEntitySet SampleEntities()
        {
            RepEntitySet entitySet = SqlToEntity.ConvertToEntitySet(database);
            RepEntity customer = entitySet.Entities["Customer"];
            Mapped(new GetAllCommand("GetAllCustomersSelectionFactory", "GetAllCustomers", null, null), customer, "GetAllFromCustomer");
            Mapped(new GetOneCommand("GetCustomerSelectionFactory", "GetCustomer", null, null), customer, "GetCustomer");
            Mapped(new AddCommand("CustomerInsertFactory", "AddCustomer", null, null), customer, "InsertCustomer");
            Mapped(new UpdateCommand("CustomerUpdateFactory", "UpdateCustomer", null, null), customer, "UpdateCustomer");
            Mapped(new RemoveCommand("CustomerDeleteFactory", "RemoveCustomer", null, null), customer, "DeleteCustomer");
            RepEntity line = entitySet.Entities["InvoiceLine"];
            Mapped(new GetManyCommand("GetInvoiceLinesSelectionFactory", "GetInvoiceLines", null, null), line, "GetInvoiceLine");
            return entitySet;
        }

        /// <summary>
        /// Lists the Compile items of the generated project file and turns each Include value into
        /// a path under the project folder, using the VisualStudioSolutionTests helpers.
        /// </summary>
        static string[] CompiledFiles(string folder, string project)
        {
            string projectFolder = Path.Combine(folder, project);
            List<XmlElement> items = VisualStudioSolutionTests.Items(Path.Combine(projectFolder, project + ".csproj"), "Compile");
            return items.Select(e => VisualStudioSolutionTests.OnDisk(projectFolder, e.GetAttribute("Include"))).ToArray();
        }

        static string Quoted(IEnumerable<string> paths)
        {
            // Quoting each path keeps a path that contains spaces as one mcs argument.
            return string.Join(" ", paths.Select(p => "\"" + p + "\""));
        }

        [Fact]
        public void BuildsFourProjectsThatCompile()
        {
            string folder = Sample.NewFolder();
            // The templates are read from the Templates folder next to the test binaries. The
            // entity mapping list is empty.
            new RepManager(SampleEntities(), new List<RepEntityMapping>(), "Shop", Sample.ConnectionString, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates")).Build(folder);

            string sln = File.ReadAllText(Path.Combine(folder, "Shop.sln"));
            foreach (string project in new[] { "Shop.BusinessEntities", "Shop.DataAccess", "Shop.BusinessLogic", "Shop.Gui" })
            {
                // The solution refers to each project by a path with a backslash, whatever the
                // platform.
                Assert.Contains("\"" + project + "\\" + project + ".csproj\"", sln);
                foreach (string file in CompiledFiles(folder, project))
                    Assert.True(File.Exists(file), file);
            }

            // Cuts off the folder, the project name and two separators, leaving a path relative to
            // the project. For example, "/tmp/x/Shop.DataAccess/Customer/CustomerRepository.cs"
            // becomes "Customer/CustomerRepository.cs".
            string[] dataAccess = CompiledFiles(folder, "Shop.DataAccess").Select(f => f.Substring(folder.Length + "Shop.DataAccess".Length + 2)).ToArray();
            string[] expected = { "Generic/Repository.cs", "Generic/FactoryInterfaces.cs", "SQLServer/ErrorCodes.cs", "Generic/GenericResources.Designer.cs",
                                  "Customer/ICustomerRepository.cs", "Customer/CustomerRepository.cs", "Customer/GetAllCustomersSelectionFactory.cs",
                                  "Customer/GetCustomerSelectionFactory.cs", "Customer/CustomerInsertFactory.cs", "Customer/CustomerUpdateFactory.cs",
                                  "Customer/CustomerDeleteFactory.cs", "Customer/GetAllCustomersFactory.cs", "Customer/GetCustomerFactory.cs",
                                  "InvoiceLine/GetInvoiceLinesSelectionFactory.cs", "InvoiceLine/GetInvoiceLinesIdentity.cs", "InvoiceLine/GetInvoiceLinesFactory.cs" };
            // The expected paths use '/' and are converted to the platform separator. Contains
            // only checks that each one is present, so extra files do not fail the test.
            // GetInvoiceLinesIdentity.cs is expected because GetMany has two inputs.
            foreach (string file in expected)
                Assert.Contains(file.Replace('/', Path.DirectorySeparatorChar), dataAccess);
            Assert.True(File.Exists(Path.Combine(folder, "Shop.DataAccess", "Generic", "GenericResources.resx")));
            Assert.Contains("name=\"ShopConnectionString\" connectionString=\"" + Sample.ConnectionString + "\"", File.ReadAllText(Path.Combine(folder, "Shop.Gui", "App.config")));

            string entLib = Path.Combine(folder, "EntLib.dll");
            string entities = Path.Combine(folder, "Shop.BusinessEntities.dll");
            string access = Path.Combine(folder, "Shop.DataAccess.dll");
            string logic = Path.Combine(folder, "Shop.BusinessLogic.dll");
            // Compiled in dependency order: the EntLib stub, then entities, then data access
            // against both, then business logic against data access, then the GUI against business
            // logic. Each Compile call fails the test with the mcs output.
            Sample.Compile("-target:library -r:System.Data.dll -out:\"" + entLib + "\" \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EntLib", "EntLib.cs") + "\"");
            Sample.Compile("-target:library -out:\"" + entities + "\" " + Quoted(CompiledFiles(folder, "Shop.BusinessEntities")));
            Sample.Compile("-target:library -r:System.Data.dll -r:\"" + entLib + "\" -r:\"" + entities + "\" -out:\"" + access + "\" " + Quoted(CompiledFiles(folder, "Shop.DataAccess")));
            Sample.Compile("-target:library -r:\"" + entLib + "\" -r:\"" + entities + "\" -r:\"" + access + "\" -out:\"" + logic + "\" " + Quoted(CompiledFiles(folder, "Shop.BusinessLogic")));
            Sample.Compile("-target:winexe -r:System.Windows.Forms.dll -r:System.Drawing.dll -r:\"" + logic + "\" -out:\"" + Path.Combine(folder, "Shop.Gui.exe") + "\" " + Quoted(CompiledFiles(folder, "Shop.Gui")));
        }

        [Fact]
        public void GeneratedRepositoryAndInterfaceShowEachCommand()
        {
            RepEntity customer = SampleEntities().Entities["Customer"];

            string repository = new EntityRepository("Shop.DataAccess", customer).Build();
            string contract = new InterfaceEntityRepository("Shop.DataAccess", customer).Build();

            // Each command gives one public repository method and one interface member with the
            // same signature. A single key is passed in camel case, as customerId.
            foreach (string signature in new[] { "List<Customer> GetAllCustomers()", "Customer GetCustomer(int customerId)", "int AddCustomer(Customer customer)",
                                                 "int UpdateCustomer(Customer customer)", "int RemoveCustomer(int customerId)" })
            {
                Assert.Contains("public " + signature + Environment.NewLine, repository);
                Assert.Contains("\t\t" + signature + ";", contract);
            }
        }

        [Fact]
        public void InsertFactoryReturnsTheIdentityKeyThroughAnOutputParameter()
        {
            RepEntity customer = SampleEntities().Entities["Customer"];
            AddCommand add = (AddCommand)customer.Commands.Find(c => c is AddCommand);

            // The identity key goes out as an Int32 output parameter of size 4. The other
            // properties go in from the entity object, and after the call the key is read back
            // into domainObj.
            string factory = new EntityCommandFactory().BuildAddCommandRepository(customer, add, "Shop.DataAccess");

            Assert.Contains("db.GetStoredProcCommand(\"BackEndSample.InsertCustomer\")", factory);
            Assert.Contains("db.AddOutParameter(command, \"CustomerId\",DbType.Int32,4);", factory);
            Assert.Contains("db.AddInParameter(command, \"Name\",DbType.String,customer.Name);", factory);
            Assert.Contains("domainObj.CustomerId = (int)db.GetParameterValue(command, \"CustomerId\");", factory);

            // An entity with a lowercase name and no commands mapped: the name is used as written,
            // both as the type ledger and as the parameter name ledger.
            string ledger = new EntityCommandFactory().BuildAddCommandRepository(new RepEntity("ledger", "ledger"), new AddCommand("LedgerInsertFactory", "AddLedger", null, null), "Shop.DataAccess");
            Assert.Contains("LedgerInsertFactory: IInsertFactory<ledger>", ledger);
            Assert.Contains("ConstructInsertCommand(Database db,ledger ledger)", ledger);
        }

        [Fact]
        public void WideUnsignedMoneyAndKeywordColumnsKeepTheirTypesAndNames()
        {
            SqlTable table = new SqlTable("Transfer", "dbo");
            // Covers one wide integer, one unsigned byte, a money column and a column named with a
            // C# keyword.
            string[][] columns = { new[] { "Amount", "bigint" }, new[] { "Level", "tinyint" }, new[] { "Price", "money" }, new[] { "class", "varchar(20)" } };
            foreach (string[] column in columns)
                table.Columns.Add(new SqlColumn(column[0]) { ColumnType = column[1] });

            RepEntity transfer = SqlToEntity.ConvertToEntity(table);
            // bigint becomes long, tinyint Byte, money Decimal and varchar(20) string. The keyword
            // column class becomes the property Class.
            Assert.Equal(new[] { "long", "Byte", "Decimal", "string" }, transfer.Properties.ConvertAll(p => p.CtsType));
            Assert.Equal("Class", transfer.Properties[3].PropertyName);

            GetAllCommand getAll = new GetAllCommand("GetAllTransfersSelectionFactory", "GetAllTransfers", null, null);
            AddCommand add = new AddCommand("TransferInsertFactory", "AddTransfer", null, null);
            for (int i = 0; i < columns.Length; i++)
            {
                RepProperty property = transfer.Properties[i];
                // Every column is mapped as a non-nullable, non-key Input of size 8, once for
                // reading and once for inserting.
                getAll.OutputMappings.Add(new RepColumnMapping(columns[i][0], property.PropertyName, columns[i][1], property.CtsType, false, System.Data.ParameterDirection.Input, 8, false, false));
                add.InputMappings.Add(new RepColumnMapping(columns[i][0], property.PropertyName, columns[i][1], property.CtsType, false, System.Data.ParameterDirection.Input, 8, false, false));
            }
            string factory = new EntityFactory("Shop.DataAccess", transfer, getAll).Build();
            string insert = new EntityCommandFactory().BuildAddCommandRepository(transfer, add, "Shop.DataAccess");

            // The reader is indexed by the column name, so Class is still read from "class". Each
            // type is converted with the matching Convert method, such as Int64 for long.
            Assert.Contains("transfer.Amount = Convert.ToInt64(reader[\"Amount\"]);", factory);
            Assert.Contains("transfer.Level = Convert.ToByte(reader[\"Level\"]);", factory);
            Assert.Contains("transfer.Price = Convert.ToDecimal(reader[\"Price\"]);", factory);
            Assert.Contains("transfer.Class = Convert.ToString(reader[\"class\"]);", factory);
            // The insert parameters keep the wide and unsigned types, Int64 and Byte.
            Assert.Contains("\"Amount\",DbType.Int64,transfer.Amount);", insert);
            Assert.Contains("\"Level\",DbType.Byte,transfer.Level);", insert);
        }

        [Fact]
        public void IdentitiesAreWrittenOnlyForCommandsWithSeveralInputs()
        {
            RepEntity line = SampleEntities().Entities["InvoiceLine"];
            RepCommand getMany = line.Commands[0];

            string repository = new EntityRepository("Shop.DataAccess", line).Build();
            string identity = new CommandIdentity(line, getMany, "Shop.DataAccess").Build();

            // With two inputs, the selection key is the generated GetInvoiceLinesIdentity, and its
            // constructor takes both inputs in camel case.
            Assert.Contains("ISelectionFactory<GetInvoiceLinesIdentity> selectionFactory", repository);
            Assert.Contains("return Find<GetInvoiceLinesIdentity>(selectionFactory, new GetInvoiceLinesFactory(),getInvoiceLinesIdentity);", repository);
            Assert.Contains("public GetInvoiceLinesIdentity(int invoiceId,int lineNumber)", identity);

            // With one input left, the repository uses the plain int as its selection key.
            getMany.InputMappings.RemoveAt(1);
            Assert.Contains("ISelectionFactory<int> selectionFactory", new EntityRepository("Shop.DataAccess", line).Build());

            getMany.InputMappings.Clear();
            identity = new CommandIdentity(line, getMany, "Shop.DataAccess").Build();
            // With no inputs the constructor is written at most once. The check also passes when
            // the constructor is absent, since both indexes are then -1.
            Assert.Equal(identity.IndexOf("public GetInvoiceLinesIdentity("), identity.LastIndexOf("public GetInvoiceLinesIdentity("));
        }

        [Fact]
        public void RepositoriesAreMadeWithTheConnectionStringName()
        {
            BusinessLogicGenerator generator = new BusinessLogicGenerator("Shop.BusinessLogic", SampleEntities());
            // The name added here is passed to every repository constructor the generator writes.
            generator.ConnectionStringNames.Add("ShopConnectionString");

            string repositories = generator.Build();

            Assert.Contains("public static ICustomerRepository GetCustomerRepository()", repositories);
            // Invoice receives a repository factory even though SampleEntities gave it no
            // commands.
            Assert.Contains("return new InvoiceRepository(\"ShopConnectionString\");", repositories);
        }
    }
}
