/*
 * Reads the sample database through SqlDatabase and SqlSchema, checking tables with their keys,
 * identities, types and nullability, foreign key relations, procedures with their parameters and
 * result columns, and the SqlDataException thrown for unknown names. The script tests pass tables
 * to SqlScriptWriter and search the T-SQL it writes into a StringWriter. The last test builds its
 * table and relations in memory, without the database.
 */
using System;
using System.Data;
using System.IO;
using EntLibRepositoryGen.Data;
using Xunit;

namespace EntLibRepositoryGen.Tests
{
    public class SqlSchemaTests
    {
        [Fact]
        public void ReadsTheSampleDatabase()
        {
            SqlDatabase database = new SqlDatabase(Sample.ConnectionString);

            // Expects three tables in this order, two relations and fifteen procedures.
            Assert.Equal(new[] { "Customer", "Invoice", "InvoiceLine" }, database.Tables.ConvertAll(t => t.TableName));
            Assert.Equal(2, database.Relations.Count);
            Assert.Equal(15, database.Procedures.Count);
        }

        [Fact]
        public void TablesHoldTheirKeysIdentitiesTypesAndNullability()
        {
            SqlTableCollection tables = new SqlSchema(Sample.ConnectionString).GetTables();

            SqlTable customer = tables.Find(t => t.TableName == "Customer");
            SqlColumn id = customer.Columns["CustomerId"];
            Assert.True(id.IsPrimaryKey && id.IsAutoIncrement && !id.IsAllowDbNull);
            // ColumnType carries the declared length, as in varchar(50).
            Assert.Equal("varchar(50)", customer.Columns["Name"].ColumnType);
            Assert.True(customer.Columns["Email"].IsAllowDbNull);
            Assert.Equal(new[] { "CustomerId" }, customer.Primarykey.ConvertAll(c => c.ColumnName));

            SqlTable line = new SqlSchema(Sample.ConnectionString).GetTable("InvoiceLine");
            // Primarykey lists the key columns in order, and InvoiceLine's key has two columns. A
            // key column is not an identity column here.
            Assert.Equal(new[] { "InvoiceId", "LineNumber" }, line.Primarykey.ConvertAll(c => c.ColumnName));
            Assert.False(line.Columns["InvoiceId"].IsAutoIncrement);
            Assert.Equal("char(40)", line.Columns["Product"].ColumnType);
            Assert.Equal("varchar(1000)", tables.Find(t => t.TableName == "Invoice").Columns["Note"].ColumnType);
        }

        [Fact]
        public void RelationsPairTheForeignKeyWithItsParent()
        {
            SqlRelationCollection relations = new SqlSchema(Sample.ConnectionString).GetRelations();

            // Relations are indexed by constraint name. ParentTableName is the table that is
            // referenced and TableName the table that holds the foreign key.
            SqlRelation relation = relations["FK_Invoice_Customer"];
            Assert.Equal("Customer", relation.ParentTableName);
            Assert.Equal("Invoice", relation.TableName);
            Assert.Equal("CustomerId", relation.Relations[0].ForeignkeyColumnName);
            Assert.Equal("CustomerId", relation.Relations[0].PrimarykeyColumnName);
        }

        [Fact]
        public void ProceduresHoldInputParametersAndTheirResultColumns()
        {
            SqlProcedureCollection procedures = new SqlSchema(Sample.ConnectionString).GetProceduresWithParameters();

            SqlProcedure get = procedures.Find(p => p.ProcedureName == "GetCustomer");
            Assert.Equal(new[] { "CustomerId" }, get.InputParameters.ConvertAll(p => p.ParameterName));
            // OutputParameters holds the procedure's result columns. Email's size is 100.
            Assert.Equal(new[] { "CustomerId", "Name", "Email" }, get.OutputParameters.ConvertAll(p => p.ParameterName));
            Assert.Equal(100, get.OutputParameters[2].ParameterSize);

            SqlProcedure insert = procedures.Find(p => p.ProcedureName == "InsertCustomer");
            // The identity key of InsertCustomer is an InputOutput parameter, and the procedure
            // returns no result columns.
            Assert.Equal(ParameterDirection.InputOutput, insert.InputParameters[0].ParameterDirection);
            Assert.Equal(50, insert.InputParameters[1].ParameterSize);
            Assert.Empty(insert.OutputParameters);

            SqlProcedureCollection inputOnly = new SqlSchema(Sample.ConnectionString).GetProceduresWithInputParameters();
            // Reading only input parameters leaves OutputParameters empty.
            Assert.Empty(inputOnly.Find(p => p.ProcedureName == "GetCustomer").OutputParameters);
        }

        [Fact]
        public void GetProcedureReadsOneProcedure()
        {
            SqlProcedure procedure = new SqlSchema(Sample.ConnectionString).GetProcedure("GetInvoiceLine");

            Assert.Equal(new[] { "InvoiceId", "LineNumber" }, procedure.InputParameters.ConvertAll(p => p.ParameterName));
        }

        [Fact]
        public void UnknownTablesAndProceduresAreNotFound()
        {
            SqlSchema schema = new SqlSchema(Sample.ConnectionString);

            // The messages are matched exactly, including the space before the period.
            Assert.Equal("table not found .", Assert.Throws<SqlDataException>(() => schema.GetTable("Nothing")).Message);
            Assert.Equal("stored procedure not found .", Assert.Throws<SqlDataException>(() => schema.GetProcedure("Nothing")).Message);
        }

        [Fact]
        public void ScriptOfATableWithAnIdentityKey()
        {
            SqlTable customer = new SqlSchema(Sample.ConnectionString).GetTable("Customer");
            StringWriter text = new StringWriter();
            SqlScriptWriter writer = new SqlScriptWriter(text);

            writer.WriteTable(customer);
            writer.WritePrimarykeyConstraint(customer);
            writer.WriteAddProcedure(customer);
            string script = text.ToString();

            // The identity column is written with IDENTITY (1,1), and each column carries NULL or
            // NOT NULL.
            Assert.Contains("[CustomerId] int NOT NULL IDENTITY (1,1),[Name] varchar(50) NOT NULL,[Email] varchar(100) NULL", script);
            Assert.Contains("ADD CONSTRAINT PK_Customer PRIMARY KEY ([CustomerId]);", script);
            Assert.Contains("@CustomerId int OUT", script);
            // The identity column is left out of the INSERT column list and is returned through
            // the OUT parameter set from SCOPE_IDENTITY().
            Assert.Contains("INSERT INTO BackEndSample.[Customer]([Name],[Email])" + Environment.NewLine + "VALUES(@Name,@Email);", script);
            Assert.Contains("SET @CustomerId = SCOPE_IDENTITY();", script);
        }

        [Fact]
        public void ScriptOfATableWithATwoColumnKey()
        {
            SqlTable line = new SqlSchema(Sample.ConnectionString).GetTable("InvoiceLine");
            StringWriter text = new StringWriter();
            SqlScriptWriter writer = new SqlScriptWriter(text);

            writer.WriteTable(line);
            writer.WritePrimarykeyConstraint(line);
            writer.WriteGetOneProcedure(line);
            writer.WriteUpdateProcedure(line);
            writer.WriteDeleteProcedure(line);
            string script = text.ToString();

            Assert.Contains("[Product] char(40) NOT NULL,", script);
            Assert.Contains("@Product char(40),", script);
            // A type that already carries its length, such as char(40), is written as is, with no
            // second length added.
            Assert.DoesNotContain("char(40)(", script);
            Assert.Contains("PRIMARY KEY ([InvoiceId],[LineNumber]);", script);
            // A procedure for a two-column key takes both key columns as parameters, and its WHERE
            // clause joins them with AND.
            Assert.Contains("CREATE PROCEDURE BackEndSample.GetInvoiceLine" + Environment.NewLine + "(" + Environment.NewLine + "	@InvoiceId int,	@LineNumber int", script);
            // UPDATE sets only the non-key columns.
            Assert.Contains("UPDATE BackEndSample.[InvoiceLine] SET [Product]=@Product,[Quantity]=@Quantity" + Environment.NewLine + "WHERE [InvoiceId]=@InvoiceId AND [LineNumber]=@LineNumber", script);
            Assert.Contains("DELETE FROM BackEndSample.[InvoiceLine]" + Environment.NewLine + "WHERE [InvoiceId]=@InvoiceId AND [LineNumber]=@LineNumber", script);
        }

        [Fact]
        public void ScriptOfATableWithTwoRelationsToOneParentAndAnIdentityOutsideItsKey()
        {
            SqlTable transfer = new SqlTable("Transfer", "Bank");
            foreach (string name in new[] { "TransferId", "Serial", "FromAccountId", "ToAccountId" })
                transfer.Columns.Add(new SqlColumn(name) { ColumnType = "int", IsPrimaryKey = name == "TransferId", IsAutoIncrement = name == "Serial" });
            SqlRelationCollection relations = new SqlRelationCollection();
            foreach (string name in new[] { "FromAccountId", "ToAccountId" })
                relations.Add(new SqlRelation("FK_Transfer_" + name, "Account", "Transfer") { Relations = { new SqlRelationColumn(name, "AccountId") } });
            StringWriter text = new StringWriter();
            SqlScriptWriter writer = new SqlScriptWriter(text);
            // With DropProcedureIfExists set, each CREATE is preceded by a DROP PROCEDURE and a
            // GO.
            writer.DropProcedureIfExists = true;

            writer.WriteGetManyOfProcedure(transfer, relations);
            writer.WriteUpdateProcedure(transfer);
            writer.WriteCountProcedure(transfer);
            string script = text.ToString();

            // The first relation to Account gives GetTransferByAccount. The second has its column
            // name appended, which keeps the two procedure names apart.
            Assert.Contains("CREATE PROCEDURE Bank.GetTransferByAccount" + Environment.NewLine, script);
            Assert.Contains("CREATE PROCEDURE Bank.GetTransferByAccountToAccountId" + Environment.NewLine, script);
            // UPDATE skips both the key TransferId and the identity column Serial.
            Assert.Contains("UPDATE Bank.[Transfer] SET [FromAccountId]=@FromAccountId,[ToAccountId]=@ToAccountId" + Environment.NewLine, script);
            // The count procedure is named with a plural, CountTransfers.
            Assert.Contains("DROP PROCEDURE Bank.CountTransfers" + Environment.NewLine + "GO", script);
            Assert.Contains("CREATE PROCEDURE Bank.CountTransfers" + Environment.NewLine, script);
        }
    }
}
