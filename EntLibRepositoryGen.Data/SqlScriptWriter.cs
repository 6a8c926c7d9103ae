/*
 * Turns SQL Server schema metadata into a T-SQL script. SqlSchema reads base tables and their
 * columns through GetSchema and a KeyInfo reader, reads foreign keys from the sys catalog views,
 * and reads stored procedures with their parameters and result columns. Its public methods that
 * open the shared connection close it again before returning. The resulting SqlTable objects and
 * SqlRelationCollection feed SqlScriptWriter, which writes CREATE TABLE, primary key and per-table
 * procedure text to a wrapped TextWriter, optionally preceded by drop batches. SqlColumnCollection
 * and SqlRelationCollection are lists with name lookups, and the relation list can also be
 * filtered by parent or child table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace EntLibRepositoryGen.Data
{
    
    #region SqlScriptWriter
    /// <summary>
    /// Derives from TextWriter but sends all script text straight to the wrapped writer; only Flush
    /// and Encoding are forwarded as overrides. Each Write method emits one complete statement or
    /// procedure. The procedure methods end their batch with GO, so their output can be joined into
    /// one script run in call order.
    /// </summary>
    public class SqlScriptWriter : TextWriter
    {

        /// <summary>
        /// Destination of every generated line. It is set once in the constructor, and all output
        /// methods write to it directly.
        /// </summary>
        private TextWriter writer = null;
        /// <summary>
        /// When true, each procedure method first emits an IF EXISTS ...
        /// DROP PROCEDURE batch ending in GO, so the script can be run again against a database
        /// that already has the procedures.
        /// </summary>
        private bool _dropProcedureIfExists = false;
        

        #region properties
        /// <summary>
        /// Read by every procedure-writing method just before it writes its CREATE PROCEDURE. A
        /// change therefore affects only batches written after it, so set it before generating.
        /// </summary>
        public bool DropProcedureIfExists
        {
            set { this._dropProcedureIfExists = value; }
            get { return this._dropProcedureIfExists; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Wraps the given writer. Statements then appear in it in the order the Write methods are
        /// called.
        /// </summary>
        public SqlScriptWriter(TextWriter writer)
        {
            this.writer = writer;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Writes one column definition per column, in list order: the bracketed name, the type
        /// from SqlHelper.ConvertToSqlType, NULL or NOT NULL, and IDENTITY (1,1) for auto-increment
        /// columns. Keys are not declared here; WritePrimarykeyConstraint adds them as a separate
        /// ALTER TABLE. No GO follows this statement.
        /// </summary>
        public void WriteTable(SqlTable table)
        {
            // Separator pattern used throughout the class: the counter only records that the first
            // item has been written, so a comma goes before every item but the first. For columns
            // Id and Name the output is [Id] ... followed by ,[Name] ....
            int counter = 0;
            // The schema is written unbracketed and the table name bracketed, so a table name with
            // spaces or a reserved word still parses.
            writer.Write("CREATE TABLE " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);
            writer.Write("(");
            foreach (SqlColumn column in table.Columns)
            {
                if (counter == 0)
                    counter++;
                else
                    writer.Write(",");

                writer.Write("[" + column.ColumnName + "] ");
                writer.Write(SqlHelper.ConvertToSqlType(column.ColumnType));

                // Nullability comes from the AllowDBNull flag read in SqlSchema.GetColumns.
                if (column.IsAllowDbNull)
                    writer.Write(" NULL ");
                else
                    writer.Write(" NOT NULL");

                if (column.IsAutoIncrement)
                    writer.Write(" IDENTITY (1,1)");
            }
            writer.Write(Environment.NewLine + ");" + Environment.NewLine);
        }

        /// <summary>
        /// Writes nothing for a table without key columns. Otherwise it lists every key column in
        /// column order. A composite key of OrderId and LineNo gives PRIMARY KEY
        /// ([OrderId],[LineNo]).
        /// </summary>
        public void WritePrimarykeyConstraint(SqlTable table)
        {
            int counter = 0;
            if (HasPrimarykey(table))
            {
                writer.Write("ALTER TABLE " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);
                // The constraint name uses the formatted table name, while the table reference
                // above uses the raw bracketed name.
                writer.Write("ADD CONSTRAINT PK_" + SqlString.FormatString(table.TableName) + " PRIMARY KEY (");
                foreach (SqlColumn column in table.Columns)
                {
                    if (column.IsPrimaryKey)
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(",");

                        writer.Write("[" + column.ColumnName + "]");
                    }
                }
                writer.Write(");" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Selects every column of every row and takes no parameters. Unlike the key-based
        /// procedures, it is written even for a table with no primary key.
        /// </summary>
        public void WriteGetAllProcedure(SqlTable table)
        {
            int counter = 0;

            if (DropProcedureIfExists)
                this.WriteDropProcedure(table.TableSchema, "GetAllFrom" + SqlString.FormatString(table.TableName));

            // Every procedure is created in the table's schema, where the drop batch checks and
            // drops it.
            writer.Write("CREATE PROCEDURE " + table.TableSchema + ".GetAllFrom" + SqlString.FormatString(table.TableName) + Environment.NewLine);//write procedure name
            writer.Write("AS" + Environment.NewLine);
            writer.Write("SELECT ");
            // Columns are listed explicitly in table order rather than with *, so the result shape
            // is fixed when the procedure is created.
            foreach (SqlColumn column in table.Columns)                              //write columns
            {
                if (counter == 0)
                    counter++;
                else
                    writer.Write(",");

                writer.Write("[" + column.ColumnName + "]");
            }
            writer.Write(Environment.NewLine);
            writer.Write("FROM " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);     //write table name
            // Only one newline follows this GO; the other procedures add a blank line after
            // theirs.
            writer.Write("GO" + Environment.NewLine);
        }

        /// <summary>
        /// Writes a single-row lookup that takes one parameter per key column and matches all of
        /// them, joined with AND. The drop batch is written before the key check, so a table
        /// without a key still gets the drop but no CREATE.
        /// </summary>
        public void WriteGetOneProcedure(SqlTable table)
        {
            int counter = 0;

            if (DropProcedureIfExists)
                this.WriteDropProcedure(table.TableSchema, "Get" + SqlString.FormatString(table.TableName));

            // Without a key column there is nothing to filter on, so the procedure body is
            // skipped.
            if (HasPrimarykey(table))
            {
                writer.Write("CREATE PROCEDURE " + table.TableSchema + ".Get" + SqlString.FormatString(table.TableName) + Environment.NewLine + "(" + Environment.NewLine);//write procedure name
                foreach (SqlColumn column in table.Columns)          //write procedure arguments							
                    if (column.IsPrimaryKey)
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(",");

                        // Each parameter is a tab, @ and the formatted column name, then the SQL
                        // type. The WHERE clause below refers to the same formatted names, so the
                        // two must stay in step.
                        writer.Write("	@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }

                writer.Write(Environment.NewLine + ")" + Environment.NewLine);
                writer.Write("AS" + Environment.NewLine);
                writer.Write("SELECT ");

                // The counter is reset before each list, so the next list starts without a leading
                // separator.
                counter = 0;
                foreach (SqlColumn column in table.Columns)						//write columns
                {
                    if (counter == 0)
                        counter++;
                    else
                        writer.Write(",");

                    writer.Write("[" + column.ColumnName + "]");
                }
                writer.Write(Environment.NewLine);
                writer.Write("FROM " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);		//write table name
                writer.Write("WHERE ");

                // The key columns are walked again in the same order as the parameter list. A
                // two-column key yields two equality tests joined by AND, each comparing the
                // bracketed column to its parameter.
                counter = 0;
                foreach (SqlColumn column in table.Columns)							//write the where clause
                    if (column.IsPrimaryKey)
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(" AND ");

                        writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                    }

                writer.Write(Environment.NewLine);
                writer.Write("GO" + Environment.NewLine + Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes one lookup procedure for each foreign key in which this table is the child,
        /// filtered on that key's column. Only the first column pair of each relation,
        /// Relations[0], is matched against the table's columns. When no column matches, no
        /// procedure is written for that relation.
        /// </summary>
        public void WriteGetManyOfProcedure(SqlTable table, SqlRelationCollection relations)
        {
            int counter = 0;

            // Child relations are those whose TableName equals this table's name; the schema is
            // not compared.
            SqlRelationCollection childRelations = relations.GetChildRelations(table);
            SqlColumnCollection childColumns = null;
            List<string> procedureNames = new List<string>();
            string procedureName;

            // When several relations point from this table to the same parent, the later ones add
            // their foreign key column to the name, so no two procedures share a name.
            foreach (SqlRelation relation in childRelations)
            {
                // A fresh collection for each relation, so columns matched for one relation never
                // carry over into the next procedure.
                childColumns = new SqlColumnCollection();

                foreach (SqlColumn column in table.Columns)
                {
                    // Plain string equality, so the match is exact and case-sensitive.
                    if (column.ColumnName == relation.Relations[0].ForeignkeyColumnName)
                        childColumns.Add(column);
                }

                if (childColumns.Count > 0)
                {
                    // Example: child table OrderLine with a key to Order gives
                    // GetOrderLineByOrder. A second key from OrderLine to Order on column
                    // ShipOrderId then gives GetOrderLineByOrderShipOrderId (names FormatString
                    // leaves unchanged).
                    procedureName = "Get" + SqlString.FormatString(relation.TableName) + "By" + SqlString.FormatString(relation.ParentTableName);
                    // procedureNames holds only the names already written in this call, so the
                    // check covers relations of this one table.
                    if (procedureNames.Contains(procedureName))
                        procedureName += SqlString.FormatString(relation.Relations[0].ForeignkeyColumnName);
                    procedureNames.Add(procedureName);

                    // The drop batch uses the final, possibly suffixed name, so it matches the
                    // CREATE that follows.
                    if (DropProcedureIfExists)
                        this.WriteDropProcedure(table.TableSchema, procedureName);

                    writer.Write("CREATE PROCEDURE " + table.TableSchema + "." + procedureName + Environment.NewLine + "(");

                    counter = 0;
                    foreach (SqlColumn column in childColumns)
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(",");

                        // The parameter list holds just the matched foreign key column, typed the
                        // same way as the table column.
                        writer.Write("	@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }

                    writer.Write(Environment.NewLine + ")" + Environment.NewLine);
                    writer.Write("AS" + Environment.NewLine);
                    writer.Write("SELECT ");
                    counter = 0;
                    // The select list is every column of the child table, so each procedure
                    // returns full rows of this table.
                    foreach (SqlColumn column in table.Columns)					//write columns
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(",");

                        writer.Write("[" + column.ColumnName + "]");
                    }

                    // FROM and WHERE share one line here, which only changes the layout of the
                    // script.
                    writer.Write(Environment.NewLine + "FROM " + table.TableSchema + ".[" + table.TableName + "] WHERE ");
                    counter = 0;
                    foreach (SqlColumn column in childColumns)					//write the where clause
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(" AND ");

                        writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                    }

                    writer.Write(Environment.NewLine + "GO" + Environment.NewLine + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Writes an insert procedure with a parameter for every column, one per line. Any identity
        /// column is left out of the INSERT column and VALUES lists, since SQL Server generates its
        /// value. A key column that is also an identity is declared OUT and is set from
        /// SCOPE_IDENTITY() after the insert, so the caller receives the new key.
        /// </summary>
        public void WriteAddProcedure(SqlTable table)
        {
            int counter = 0;

            if (DropProcedureIfExists)
                this.WriteDropProcedure(table.TableSchema, "Insert" + SqlString.FormatString(table.TableName));

            // Written only when some column is neither key nor identity. A table whose columns are
            // all key or identity columns gets just the optional drop batch.
            if (HasNonPrimaryNonIdentityColumn(table))
            {
                writer.Write("CREATE PROCEDURE " + table.TableSchema + ".Insert" + SqlString.FormatString(table.TableName) + Environment.NewLine + "(" + Environment.NewLine);					//write the procedure name
                foreach (SqlColumn column in table.Columns)
                {
                    // Here the separator is a comma plus a newline, which puts each parameter on
                    // its own line.
                    if (counter == 0)
                        counter++;
                    else
                        writer.Write("," + Environment.NewLine);

	                // Example: with an identity key Id and a column Name, @Id is declared with OUT
	                // and @Name without it. The INSERT then names only [Name], and VALUES only
	                // @Name.
	                if (column.IsPrimaryKey && column.IsAutoIncrement)
		                writer.Write("	@" + SqlString.FormatString(column.ColumnName) + " " +                             //write the parametar names
			                        SqlHelper.ConvertToSqlType(column.ColumnType) + " OUT");
	                else
		                writer.Write("	@" + SqlString.FormatString(column.ColumnName) + " " +                             //write the parametar names
			                        SqlHelper.ConvertToSqlType(column.ColumnType));
                }

                writer.Write(Environment.NewLine + ")" + Environment.NewLine);

                writer.Write("AS" + Environment.NewLine);
                writer.Write("INSERT INTO " + table.TableSchema + ".[" + table.TableName + "](");            //write the procedure body

                counter = 0;
                // Identity columns are skipped here whether or not they are keys.
                foreach (SqlColumn column in table.Columns)
                    if (!column.IsAutoIncrement)
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(",");

                        writer.Write("[" + column.ColumnName + "]");
                    }

                writer.Write(")" + Environment.NewLine);
                writer.Write("VALUES(");

                counter = 0;
                // Same filter and order as the column list above, so each value lines up with its
                // column by position.
                foreach (SqlColumn column in table.Columns)
                    if (!column.IsAutoIncrement)
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(",");

                        writer.Write("@" + SqlString.FormatString(column.ColumnName));
                    }

                writer.Write(");" + Environment.NewLine);

	            // Runs after the INSERT, so SCOPE_IDENTITY() returns the value generated in this
	            // procedure's scope. A table without an identity key gets no SET line.
	            foreach (SqlColumn column in table.Columns)
		            if (column.IsPrimaryKey && column.IsAutoIncrement)
			            writer.Write("SET @" + SqlString.FormatString(column.ColumnName) + 
				                            " = SCOPE_IDENTITY();" + Environment.NewLine);

                writer.Write("GO" + Environment.NewLine + Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes an update procedure that takes every column as a parameter, sets each column that
        /// is neither key nor identity, and finds the row by all key columns. It needs both a key
        /// and at least one settable column; otherwise only the optional drop batch is written.
        /// </summary>
        public void WriteUpdateProcedure(SqlTable table)
        {
            int counter = 0;

            if (DropProcedureIfExists)
                this.WriteDropProcedure(table.TableSchema, "Update" + SqlString.FormatString(table.TableName));

            if (HasPrimarykey(table))            
                if (HasNonPrimaryNonIdentityColumn(table))
                {
                    writer.Write("CREATE PROCEDURE " + table.TableSchema + ".Update" + SqlString.FormatString(table.TableName) + Environment.NewLine + "(");
                    foreach (SqlColumn column in table.Columns)	//write procedure argumetns
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(",");

                        // Every column becomes a parameter. This includes key columns, which are
                        // used only in WHERE, and non-key identity columns, which appear in
                        // neither SET nor WHERE.
                        writer.Write("	@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }

                    writer.Write(Environment.NewLine + ")" + Environment.NewLine);
                    writer.Write("AS" + Environment.NewLine);
                    writer.Write("UPDATE " + table.TableSchema + ".[" + table.TableName + "] SET ");					//write procedure body
                    counter = 0;
                    // Identity columns are left out of the SET list, since SQL Server rejects
                    // updates to them.
                    foreach (SqlColumn column in table.Columns)								//write the columns in the update clause
                        if (!column.IsPrimaryKey && !column.IsAutoIncrement)
                        {
                            if (counter == 0)
                                counter++;
                            else
                                writer.Write(",");

                            // Example: for key Id and columns Name and Price, the SET list is
                            // [Name]=@Name,[Price]=@Price and WHERE is [Id]=@Id (names
                            // FormatString leaves unchanged).
                            writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                        }

                    writer.Write(Environment.NewLine);

                    writer.Write("WHERE ");

                    counter = 0;
                    // The key columns found by HasPrimarykey identify the row; with a composite
                    // key all of them must match.
                    foreach (SqlColumn column in table.Columns)							//write the where clause							
                        if (column.IsPrimaryKey)
                        {
                            if (counter == 0)
                                counter++;
                            else
                                writer.Write(" AND ");

                            writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                        }

                    writer.Write(Environment.NewLine);
                    writer.Write("GO" + Environment.NewLine + Environment.NewLine);
                }
        }

        /// <summary>
        /// Writes a delete procedure keyed on all primary key columns, with the same parameter and
        /// WHERE layout as WriteGetOneProcedure. The body is skipped when the table has no key.
        /// </summary>
        public void WriteDeleteProcedure(SqlTable table)
        {
            int counter = 0;

            if (DropProcedureIfExists)
                this.WriteDropProcedure(table.TableSchema, "Delete" + SqlString.FormatString(table.TableName));

            if (HasPrimarykey(table))
            {
                writer.Write("CREATE PROCEDURE " + table.TableSchema + ".Delete" + SqlString.FormatString(table.TableName) + Environment.NewLine + "(" + Environment.NewLine);		//write the procedure name
                foreach (SqlColumn column in table.Columns)				//write procedure arguments
                    if (column.IsPrimaryKey)
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(",");

                        writer.Write("	@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }

                writer.Write(Environment.NewLine + ")" + Environment.NewLine);
                writer.Write("AS" + Environment.NewLine);
                writer.Write("DELETE FROM " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);	//write procedure body

                writer.Write("WHERE ");
                counter = 0;
                foreach (SqlColumn column in table.Columns)	//write the where clause
                    if (column.IsPrimaryKey)
                    {
                        if (counter == 0)
                            counter++;
                        else
                            writer.Write(" AND ");

                        writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                    }

                writer.Write(Environment.NewLine);
                writer.Write("GO" + Environment.NewLine + Environment.NewLine);
            }
        }

        /// <summary>
        /// The name is Count followed by the formatted table name and a literal s, for example
        /// Order gives CountOrders.
        /// </summary>
        public void WriteCountProcedure(SqlTable table)
        {
            if (DropProcedureIfExists)
                this.WriteDropProcedure(table.TableSchema, "Count" + SqlString.FormatString(table.TableName) + "s");

            writer.Write("CREATE PROCEDURE " + table.TableSchema + ".Count" + SqlString.FormatString(table.TableName) + "s" + Environment.NewLine);			//write procedure name
            writer.Write("AS" + Environment.NewLine);
            // Returns a single unnamed column holding the row count of the whole table.
            writer.Write("SELECT  COUNT(*) ");			//write procedure body
            writer.Write("FROM " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);		//write table name
            writer.Write("GO" + Environment.NewLine + Environment.NewLine);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Stops at the first key column found. An empty column list gives false.
        /// </summary>
        private bool HasPrimarykey(SqlTable table)
        {
            foreach (SqlColumn column in table.Columns)
                if (column.IsPrimaryKey)
                    return true;

            return false;
        }

        /// <summary>
        /// Returns true when at least one column is neither key nor identity. An empty table gives
        /// false.
        /// </summary>
        private bool HasNonPrimaryNonIdentityColumn(SqlTable table)
        {
            bool found = false;

            foreach (SqlColumn column in table.Columns)
                if ((!column.IsPrimaryKey) && (!column.IsAutoIncrement))
                    found = true;

            return found;
        }

        /// <summary>
        /// True only when exactly one column is a key and that column is an identity. A composite
        /// key with one identity column gives false, because primCount is then 2.
        /// </summary>
        private bool HasSingleIdentityPrimarykey(SqlTable table)
        {
            int primCount = 0;
            int identCount = 0;

            foreach (SqlColumn column in table.Columns)
            {
                if (column.IsPrimaryKey) primCount++;

                if (column.IsPrimaryKey && column.IsAutoIncrement) identCount++;
            }

            if (identCount == 1 && primCount == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Writes an IF EXISTS check on INFORMATION_SCHEMA.ROUTINES by schema and name, the DROP
        /// PROCEDURE, and a GO. The GO ends the batch, so the CREATE PROCEDURE that follows is the
        /// first statement in its own batch, as SQL Server requires.
        /// </summary>
        public void WriteDropProcedure(string schema, string procedureName)
        {
            writer.Write("IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.ROUTINES WHERE SPECIFIC_SCHEMA = N'" + schema + "'AND SPECIFIC_NAME = N'" + procedureName + "')" + Environment.NewLine);
            writer.Write("	DROP PROCEDURE " + schema + "." + procedureName + "" + Environment.NewLine);
            writer.Write("GO" + Environment.NewLine + Environment.NewLine);
        }
        #endregion

        #region implementations
        /// <summary>
        /// Flushes only the wrapped writer, which holds all the generated text.
        /// </summary>
        public override void Flush()
        {
            this.writer.Flush();
        }

        /// <summary>
        /// Reports the wrapped writer's encoding, since that writer produces the actual output.
        /// </summary>
        public override Encoding Encoding
        {
            get { return this.writer.Encoding; }
        }
        #endregion
    }
    #endregion


    /// <summary>
    /// Collection of sqlcolumns
    /// </summary>
    public class SqlColumnCollection : List<SqlColumn>
    {
        /// <summary>
        /// Returns the first column whose name matches exactly and case-sensitively, or null when
        /// none does, which is what List.Find gives for a missing item.
        /// </summary>
        public SqlColumn this[string columnName]
        {
            get
            {
                return Find(delegate(SqlColumn column)
                            {
                                return column.ColumnName == columnName;
                            });
            }
        }
    }

    /// <summary>
    /// collection of relations
    /// </summary>
    public class SqlRelationCollection : List<SqlRelation>
    {
        /// <summary>
        /// Same lookup as in SqlColumnCollection, keyed on the constraint name; a name that is not
        /// present gives null.
        /// </summary>
        public SqlRelation this[string relationName]
        {
            get
            {
                return Find(delegate(SqlRelation relation)
                            {
                                return relation.RelationName == relationName;
                            });
            }
        }

        /// <summary>
        /// Relations in which the given table is the referenced parent. Matching is by table name
        /// only, not schema. The result is a new list, so changing it leaves this collection as it
        /// is.
        /// </summary>
        public SqlRelationCollection GetParentRelations(SqlTable table)
        {
            SqlRelationCollection relations = new SqlRelationCollection();

            foreach (SqlRelation relation in this)
                if (relation.ParentTableName == table.TableName)
                    relations.Add(relation);

            return relations;
        }

        /// <summary>
        /// Relations in which the given table holds the foreign key. WriteGetManyOfProcedure uses
        /// this to decide which lookup procedures to write.
        /// </summary>
        public SqlRelationCollection GetChildRelations(SqlTable table)
        {
            SqlRelationCollection relations = new SqlRelationCollection();

            foreach (SqlRelation relation in this)
                if (relation.TableName == table.TableName)
                    relations.Add(relation);

            return relations;
        }
    }

    /// <summary>
    /// schema for SQL server
    /// </summary>
    public class SqlSchema
    {
        #region fields
        /// <summary>
        /// One connection shared by every reading method. Each method opens it when it is not
        /// already open, so private helpers can run inside a public call that has opened it.
        /// </summary>
        private SqlConnection connection;
        #endregion

        #region properties
        public SqlConnection Connection
        {
            get { return this.connection; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Only creates the connection object; nothing is opened until a reading method runs.
        /// </summary>
        public SqlSchema(string connectionString)
        {
            connection = new SqlConnection(connectionString);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Gets all tables 
        /// </summary>
        public SqlTableCollection GetTables()
        {
            // Reads the tables schema collection and keeps only rows of type BASE TABLE, so views
            // are skipped. The columns of each kept table are loaded in turn.
            SqlTableCollection tables = new SqlTableCollection();

            if (connection.State != ConnectionState.Open)
                connection.Open();

            DataTable dt = connection.GetSchema("tables");

            SqlTable table;

            foreach (DataRow row in dt.Rows)
                if (row["TABLE_TYPE"].ToString() == "BASE TABLE")
                {
                    table = new SqlTable(row["TABLE_NAME"].ToString(), row["TABLE_SCHEMA"].ToString());
                    // GetColumns runs its own query on the shared connection and, through
                    // GetRelations, closes and reopens it. The tables DataTable is already in
                    // memory, so this loop is not disturbed.
                    table.Columns = GetColumns(table);
                    tables.Add(table);
                }

            connection.Close();
            return tables;
        }

        /// <summary>
        /// Get the the columns from a sql table
        /// </summary>
        public SqlTable GetTable(string tableName)
        {
            // The table name goes in the third restriction slot (catalog, schema, table) and the
            // schema is left open. When several schemas hold that name, the first row returned is
            // used. A match that is not a base table gives an SqlTable with no name or columns set
            // here.
            SqlTable table = new SqlTable();

            if (connection.State != ConnectionState.Open)
                connection.Open();

            // Restricting on the name alone means a view with that name is also returned; the
            // TABLE_TYPE check below filters it out.
            DataTable dt = connection.GetSchema("tables", new string[] { null, null, tableName });

            if (dt == null || dt.Rows.Count == 0)
            {
                connection.Close();
                throw new SqlDataException("table not found .");
            }

            if (dt.Rows[0]["TABLE_TYPE"].ToString() == "BASE TABLE")
            {
                table.TableName = dt.Rows[0]["TABLE_NAME"].ToString();
                table.TableSchema = dt.Rows[0]["TABLE_SCHEMA"].ToString();
                table.Columns = GetColumns(table);
            }

            connection.Close();
            return table;
        }

        /// <summary>
        /// Gets the columns of a sql table
        /// </summary>
        private SqlColumnCollection GetColumns(SqlTable table)
        {
            // GetRelations closes the shared connection when it finishes, which is why the state
            // check below reopens it before the column query runs.
            GetRelations();

            SqlColumnCollection columns = new SqlColumnCollection();
            string query = string.Empty;

            // Names are bracketed with any ] doubled, the T-SQL escape inside brackets. Tables in
            // dbo are queried without a schema prefix, which relies on dbo resolving by default.
            if (table.TableSchema == "dbo")
                query = "SELECT * FROM [" + table.TableName.Replace("]", "]]") + "]";
            else
                query = "SELECT * FROM [" + table.TableSchema.Replace("]", "]]") + "].[" + table.TableName.Replace("]", "]]") + "]";

            SqlCommand command = new SqlCommand(query, connection);

            if (connection.State != ConnectionState.Open)
                connection.Open();

            // KeyInfo adds primary key details to the schema table, which fills the IsKey value
            // read below.
            SqlDataReader reader = command.ExecuteReader(CommandBehavior.KeyInfo);
            DataTable dt = reader.GetSchemaTable();

            if (dt == null)
                throw new SqlDataException("table not found .");

            SqlColumn column;

            foreach (DataRow row in dt.Rows)
            {
                // Each schema row describes one result column, and SELECT * returns columns in
                // table definition order, so the collection keeps that order.
                column = new SqlColumn(row["ColumnName"].ToString());
                column.IsPrimaryKey = Convert.ToBoolean(row["IsKey"]);
                column.ColumnType = row["DataTypeName"].ToString();

                // Any type containing char, such as varchar or nchar, gets a length. A length over
                // 8000, the large size reported for varchar(max), is written as max.
                if (column.ColumnType.Contains("char"))
                    if (Convert.ToInt32(row["ColumnSize"]) <= 8000)
                        column.ColumnType = column.ColumnType + "(" + Convert.ToString(row["ColumnSize"]) + ")";
                    else
                        column.ColumnType = column.ColumnType + "(max)";

                column.IsAllowDbNull = Convert.ToBoolean(row["AllowDBNull"]);
                column.IsAutoIncrement = Convert.ToBoolean(row["IsAutoIncrement"]);

                // Key columns are also added to the table's own Primarykey list, alongside the
                // full column list.
                if (column.IsPrimaryKey)
                    table.Primarykey.Add(column);

                columns.Add(column);
            }

            // Closes the reader but leaves the connection open; the calling public method closes
            // it.
            reader.Close();
            return columns;
        }

        /// <summary>
        /// Gets all stored procedures with input parameters
        /// </summary>
        public SqlProcedureCollection GetProceduresWithInputParameters()
        {
            // Loads both schema collections once, then matches parameters to procedures by
            // SPECIFIC_NAME only, not schema. Parameters of every mode, as mapped by
            // GetParameterDirection, go into InputParameters. A procedure with no parameters is
            // still included, with an empty list.
            SqlProcedureCollection procedures = new SqlProcedureCollection();

            if (connection.State != ConnectionState.Open)
                connection.Open();

            DataTable dtProcedureParameters = connection.GetSchema("ProcedureParameters");
            DataTable dtProcedures = connection.GetSchema("Procedures");

            SqlProcedure procedure;

            foreach (DataRow row1 in dtProcedures.Rows)
            {
                procedure = new SqlProcedure(row1["SPECIFIC_NAME"].ToString(), row1["SPECIFIC_SCHEMA"].ToString());

                //fetch a the parameters for a specific procedure
                foreach (DataRow row2 in dtProcedureParameters.Rows)
                {
                    // Nested scan: every procedure checks every parameter row in the database.
                    if (row2["SPECIFIC_NAME"].ToString() == procedure.ProcedureName)
                        if (row2["PARAMETER_NAME"].ToString().Length > 1)
                            procedure.InputParameters.Add(GetParameter(row2));
                }

                procedures.Add(procedure);
            }

            connection.Close();
            return procedures;
        }
        
        /// <summary>
        /// Gets all stored procedures with input parameters and output parameters
        /// </summary>
        public SqlProcedureCollection GetProceduresWithParameters()
        {
            // Builds the same procedure list as GetProceduresWithInputParameters, then probes each
            // procedure for the columns of its result set.
            SqlProcedureCollection procedures = new SqlProcedureCollection();

            if (connection.State != ConnectionState.Open)
                connection.Open();

            DataTable dtProcedureParameters = connection.GetSchema("ProcedureParameters");
            DataTable dtProcedures = connection.GetSchema("Procedures");

            SqlProcedure procedure;

            foreach (DataRow row1 in dtProcedures.Rows)
            {
                procedure = new SqlProcedure(row1["SPECIFIC_NAME"].ToString(), row1["SPECIFIC_SCHEMA"].ToString());

                //fetch a the parameters for a specific procedure
                foreach (DataRow row2 in dtProcedureParameters.Rows)
                {
                    if (row2["SPECIFIC_NAME"].ToString() == procedure.ProcedureName)
                        if (row2["PARAMETER_NAME"].ToString().Length > 1)
                            procedure.InputParameters.Add(GetParameter(row2));
                }
                
                // The schema-qualified name and the typed parameters from CreateInputParameters
                // describe the call that GetOutputParameters runs in schema-only mode.
                procedure.OutputParameters = GetOutputParameters(procedure.ProcedureSchema + "." + procedure.ProcedureName, CreateInputParameters(procedure));
                procedures.Add(procedure);
            }

            connection.Close();
            return procedures;
        }

        /// <summary>
        /// Creates one SqlParameter per listed parameter, with its name and a SqlDbType from
        /// SqlHelper.ConvertToSqlDbType. No Value or Direction is set.
        /// </summary>
        private SqlParameter[] CreateInputParameters(SqlProcedure procedure)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();

            SqlParameter dbParam;

            foreach (SqlProcedureParameter param in procedure.InputParameters)
            {
                dbParam = new SqlParameter();
                dbParam.ParameterName = param.ParameterName;
                dbParam.SqlDbType = SqlHelper.ConvertToSqlDbType(param.ParameterType);

                parameters.Add(dbParam);
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Executes the procedure with CommandBehavior.SchemaOnly, so column metadata comes back
        /// without rows. Each column of the first result set then becomes a SqlProcedureParameter.
        /// </summary>
        private SqlProcedureParameterCollection GetOutputParameters(string procedure, SqlParameter[] parameters)
        {
            SqlProcedureParameterCollection outputParameters = new SqlProcedureParameterCollection();
            SqlCommand command = new SqlCommand();
            command.CommandText = procedure;
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddRange(parameters);
            command.Connection = connection;

            SqlDataReader reader = null;

            if (connection.State != ConnectionState.Open)
                connection.Open();

            try
            {
                reader = command.ExecuteReader(CommandBehavior.SchemaOnly);

                DataTable dt = reader.GetSchemaTable();

                // A procedure that returns no result set yields a null schema table, and the
                // collection stays empty.
                if (dt != null)
                {
                    int dbSize;

                    foreach (DataRow row in dt.Rows)
                    {
                        // int gets size 4, its width in bytes. Other types take ColumnSize, so an
                        // nvarchar(50) column reports 50.
                        dbSize = 4;

                        if (row["DataTypeName"].ToString() != "int")
                            dbSize = Convert.ToInt32(row["ColumnSize"]);

                        // Result columns are stored with Input direction, and DataTypeName is used
                        // as the type.
                        outputParameters.Add(new SqlProcedureParameter(row["ColumnName"].ToString(), 
                                                                       row["DataTypeName"].ToString(), 
                                                                       ParameterDirection.Input, 
                                                                       dbSize));
                    }

                }
            }
            catch
            {
            }
            finally
            {
                // The reader is closed whether or not the probe threw, and the connection stays
                // open for the next procedure. When execution throws, the returned collection
                // holds whatever was added before the failure.
                if (reader != null)
                    reader.Close();
            }

            return outputParameters;
        }

        /// <summary>
        /// gets the parameters for a specific stored procedure
        /// </summary>
        public SqlProcedure GetProcedure(string procedureName)
        {
            // The procedure name goes in the third restriction slot (catalog, schema, name). The
            // first matching row decides the schema, and SqlDataException is thrown when nothing
            // matches.
            if (connection.State != ConnectionState.Open)
                connection.Open();

            DataTable dtProcedures = connection.GetSchema("Procedures", new string[] { null, null, procedureName });

            if (dtProcedures == null || dtProcedures.Rows.Count == 0)
            {
                connection.Close();
                throw new SqlDataException("stored procedure not found .");
            }

            SqlProcedure procedure = new SqlProcedure(dtProcedures.Rows[0]["SPECIFIC_NAME"].ToString(), dtProcedures.Rows[0]["SPECIFIC_SCHEMA"].ToString());

            // Parameters are requested for the name that was found, again without a schema
            // restriction.
            DataTable dtProcedureParameters = connection.GetSchema("ProcedureParameters", new string[] { null, null, dtProcedures.Rows[0]["SPECIFIC_NAME"].ToString() });

            foreach (DataRow row in dtProcedureParameters.Rows)
            {
                // As in the listing methods, names of one character or fewer are skipped, which
                // drops the unnamed return-value row.
                if (row["PARAMETER_NAME"].ToString().Length > 1)
                    procedure.InputParameters.Add(GetParameter(row));
            }
            
            connection.Close();
            return procedure;
        }

        /// <summary>
        /// Gets all keyrelations for the database
        /// </summary>
        public SqlRelationCollection GetRelations()
        {
            // The catalog query joins sys.foreign_keys with sys.foreign_key_columns, giving one
            // row for each column pair of each foreign key. The PK_ columns describe the
            // referenced table and column, and the FK_ columns the referencing ones.
            SqlRelationCollection collection = new SqlRelationCollection();

            if (connection.State != ConnectionState.Open)
                connection.Open();

            System.Data.SqlClient.SqlCommand command = new SqlCommand(@"select
                                                    o1.name as PK_TABLE_NAME,
                                                    o2.name as FK_TABLE_NAME,
                                                    c1.name as PK_COLUMN_NAME,
                                                    c2.name as FK_COLUMN_NAME,
                                                    f.name as RELATION_NAME
                                                from 
                                                    sys.all_objects o1,
                                                    sys.all_objects o2,
                                                    sys.all_columns c1,
                                                    sys.all_columns c2,
                                                    sys.foreign_keys f inner join
                                                    sys.foreign_key_columns k on (k.constraint_object_id = f.object_id) inner join
                                                    sys.indexes i on (f.referenced_object_id = i.object_id and f.key_index_id = i.index_id)
                                                where
                                                    o1.object_id = f.referenced_object_id and
                                                    o2.object_id = f.parent_object_id and
                                                    c1.object_id = f.referenced_object_id and
                                                    c2.object_id = f.parent_object_id and
                                                    c1.column_id = k.referenced_column_id and
                                                    c2.column_id = k.parent_column_id",
                                                                              connection);

            // Loaded into a DataTable first, so GetRelation can rescan all the rows for each
            // constraint.
            SqlDataReader reader = command.ExecuteReader();
            DataTable dt = new DataTable();

            dt.Load(reader);

            List<string> relationNames = new List<string>();
            SqlRelation schemaKeyRelation;

            foreach (DataRow row in dt.Rows)
            {
                // relationNames keeps one SqlRelation per constraint name. A two-column foreign
                // key yields two rows but only one relation, whose Relations list holds both
                // column pairs.
                if (!relationNames.Contains(row["RELATION_NAME"].ToString()))
                {
                    // The referenced table is passed as the second argument and the referencing
                    // table as the third.
                    schemaKeyRelation = new SqlRelation(row["RELATION_NAME"].ToString(), row["PK_TABLE_NAME"].ToString(), row["FK_TABLE_NAME"].ToString());
                    schemaKeyRelation.Relations = GetRelation(dt, row["RELATION_NAME"].ToString());
                    collection.Add(schemaKeyRelation);
                    relationNames.Add(row["RELATION_NAME"].ToString());
                }
            }
            // Closes the reader and also the shared connection, even when a caller such as
            // GetColumns opened it and still needs it.
            reader.Close();
            connection.Close();
            return collection;
        }

        /// <summary>
        /// Collects every row with the given constraint name as a pair of foreign key column and
        /// referenced column, in row order. The query has no ORDER BY, so the pair order, and with
        /// it which pair is Relations[0], follows what SQL Server returns.
        /// </summary>
        public List<SqlRelationColumn> GetRelation(DataTable dt, string relationName)
        {
            List<SqlRelationColumn> relations = new List<SqlRelationColumn>();

            foreach (DataRow row in dt.Rows)
            {
                if (row["RELATION_NAME"].ToString() == relationName)
                {
                    relations.Add(new SqlRelationColumn(row["FK_COLUMN_NAME"].ToString(), row["PK_COLUMN_NAME"].ToString()));
                }
            }
            return relations;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Creates a SqlProcedureParameter object based on a DataRow from a schema DataTable
        /// </summary>
        private SqlProcedureParameter GetParameter(DataRow row)
        {
            // Callers pass only names longer than one character, so Substring(0, 1) always has a
            // character to read.
            string parameterName = row["PARAMETER_NAME"].ToString();

            // Strips a leading @, so @OrderId becomes OrderId. The generators and
            // CreateInputParameters use the bare name.
            if (parameterName.Substring(0, 1) == "@")
                parameterName = parameterName.Substring(1, parameterName.Length - 1);

            string paramType = row["DATA_TYPE"].ToString();

            ParameterDirection paramDirection = GetParameterDirection(row["PARAMETER_MODE"].ToString());

            // Size rule: int gives 4. Other types take CHARACTER_MAXIMUM_LENGTH when it is
            // present, so varchar(30) gives 30 and varchar(max) keeps the -1 the catalog reports.
            // Types without a character length, such as datetime or decimal, get 20.
            int dbSize = 4;

            if (row["DATA_TYPE"].ToString() != "int")
                if (row["CHARACTER_MAXIMUM_LENGTH"] != DBNull.Value)
                    dbSize = Convert.ToInt32(row["CHARACTER_MAXIMUM_LENGTH"]);
                else
                    dbSize = 20;

            return new SqlProcedureParameter(parameterName, paramType, paramDirection, dbSize);
        }

        /// <summary>
        /// gets the parameterdirection
        /// </summary>
        private ParameterDirection GetParameterDirection(string direction)
        {
            // Maps the PARAMETER_MODE text of INFORMATION_SCHEMA. Any other value, including an
            // empty one, falls back to Input.
            switch (direction)
            {
                case "IN":
                    return ParameterDirection.Input;
                case "OUT":
                    return ParameterDirection.Output;
                case "INOUT":
                    return ParameterDirection.InputOutput;
                case "RETURN":
                    return ParameterDirection.ReturnValue;
                default:
                    return ParameterDirection.Input;
            }
        }
        #endregion
    }
}
