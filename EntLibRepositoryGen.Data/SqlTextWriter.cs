/*
 * Generates SQL Server table scripts and stored-procedure text from SqlTable and SqlColumn
 * objects, and writes every piece to the TextWriter passed to the constructor. Most public Write
 * methods emit one statement for one table. WriteGetManyOfProcedure instead emits one procedure
 * for each child relation that matches. The CREATE TABLE and ALTER TABLE key scripts end without a
 * batch separator, while each procedure ends with a GO line. The flags IsPrimaryKey,
 * IsAutoIncrement and IsAllowDbNull choose which columns enter each list, and the private Has
 * helpers decide whether a procedure is written at all. The ALTER TABLE script refers to the
 * table, so it has to run after the CREATE TABLE script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EntLibRepositoryGen.Data
{
	/// <summary>
	/// Derives from TextWriter, but its own methods write through the wrapped writer, and it passes
	/// Flush and Encoding on to that writer.
	/// </summary>
	public class SqlTextWriter : TextWriter
	{
        /// <summary>
        /// All generated text goes to this writer, and so do Flush and Encoding.
        /// </summary>
        private TextWriter writer;

        public SqlTextWriter(TextWriter writer)
		{
            this.writer = writer;
		}

        public void WriteTable(SqlTable table)
        {
            // Used only as a first-item flag: it becomes 1 after the first column, and every later
            // column gets a comma before it. For columns Id and Name the output is "[Id] type ...
            // ,[Name] type ..." with no leading comma.
            int iColumnCount = 0;

            // The schema is written as given while the table name is bracketed, so schema dbo and
            // table Order give dbo.[Order].
            this.writer.Write("CREATE TABLE " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);
            this.writer.Write("(");

            foreach (SqlColumn column in table.Columns)
            {
                if (iColumnCount == 0)
                    iColumnCount++;
                else
                    this.writer.Write(",");
                this.writer.Write("[" + column.ColumnName + "] ");
                this.writer.Write(SqlHelper.ConvertToSqlType(column.ColumnType));
                // Nullability follows IsAllowDbNull. IDENTITY (1,1) is added for any
                // auto-increment column, key or not, and seeds at 1 with a step of 1.
                if (column.IsAllowDbNull)
                    this.writer.Write(" NULL ");
                else
                    this.writer.Write(" NOT NULL");
                if (column.IsAutoIncrement) 
                    this.writer.Write(" IDENTITY (1,1)");
            }

            // Closes the column list with a semicolon; no GO separator is written after the table.
            this.writer.Write(Environment.NewLine + ");" + Environment.NewLine);

        }

        public void WritePrimarykeyConstraint(SqlTable table)
        {
            int iColumnCount = 0;
            // Nothing is written for a table with no key column. When more than one column is
            // flagged as a key, they are all listed in column order as one composite key.
            if (HasPrimarykey(table))
            {
                this.writer.Write("ALTER TABLE " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);
                // The constraint name is PK_ followed by the table name passed through
                // SqlString.FormatString.
                this.writer.Write("ADD CONSTRAINT PK_" + SqlString.FormatString(table.TableName) + " PRIMARY KEY (");
                foreach (SqlColumn column in table.Columns)
                {
                    if (column.IsPrimaryKey)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        this.writer.Write("[" + column.ColumnName + "]");
                    }
                }
                this.writer.Write(");" + Environment.NewLine);
            }
        }        
        
        public void WriteGetAllProcedure(SqlTable table)
        {
            int iColumnCount = 0;
            // The name is GetAll plus the formatted table name plus s. It takes no parameters and
            // returns every column of every row.
            this.writer.Write("CREATE PROCEDURE GetAll" + SqlString.FormatString(table.TableName) + "s" + Environment.NewLine);
            this.writer.Write("AS" + Environment.NewLine);
            this.writer.Write("SELECT ");
            foreach (SqlColumn column in table.Columns)
            {
                if (iColumnCount == 0)
                    iColumnCount++;
                else
                    this.writer.Write(",");
                this.writer.Write("[" + column.ColumnName + "]");
                
            }
            this.writer.Write(Environment.NewLine);
            this.writer.Write("FROM " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);
            // GO ends the batch, because SQL Server requires CREATE PROCEDURE to begin a batch.
            this.writer.Write("GO" + Environment.NewLine);
        }

        public void WriteGetOneProcedure(SqlTable table)
        {
            int iColumnCount = 0;
            // Skipped for tables without a key, since both the parameters and the WHERE clause
            // come only from key columns.
            if (HasPrimarykey(table))
            {
                this.writer.Write("CREATE PROCEDURE Get" + SqlString.FormatString(table.TableName) + "(");

                // One parameter per key column, typed by SqlHelper.ConvertToSqlType, so a
                // two-column key gives two comma-separated parameters.
                foreach (SqlColumn column in table.Columns)
                {
                    if (column.IsPrimaryKey)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        this.writer.Write("@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }
                }
                
                this.writer.Write(")" + Environment.NewLine);
                this.writer.Write("AS" + Environment.NewLine);
                this.writer.Write("SELECT ");
                // The counter is reset before each list so that the first item of the SELECT list,
                // and later of the WHERE clause, again gets no separator.
                iColumnCount = 0;

                foreach (SqlColumn column in table.Columns)
                {
                    if (iColumnCount == 0)
                        iColumnCount++;
                    else
                        this.writer.Write(",");
                    this.writer.Write("[" + column.ColumnName + "]");
                }
                this.writer.Write(Environment.NewLine);
                this.writer.Write("FROM " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);
                this.writer.Write("WHERE ");
                iColumnCount = 0;
                
                // Key columns are joined with AND, so a composite key has to match on every part.
                // Each part compares the bracketed column with the parameter built from the same
                // formatted name.
                foreach (SqlColumn column in table.Columns)
                {
                    if (column.IsPrimaryKey)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(" AND ");
                        this.writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                    }
                }

                this.writer.Write(Environment.NewLine);
                this.writer.Write("GO" + Environment.NewLine);
            }
        }

        public void WriteGetManyOfProcedure(SqlTable table, SqlRelationCollection relations)
        {
            int iColumnCount = 0;
            // Only relations where this table is the child are used. Each one can yield a
            // procedure that selects this table's rows by one foreign key column.
            SqlRelationCollection childRelations = relations.GetChildRelations(table);
            SqlColumnCollection foreignKeyColumns;
            // Holds the names written during this call. It starts empty on every call, so clashes
            // are caught only among relations handled in the same call.
            List<string> procedureNames = new List<string>();
            string procedureName;
            foreach (SqlRelation childRelation in childRelations)
            {
                
                // A new collection for each relation. Only the first entry of Relations is
                // compared, so the match is made on a single foreign key column name. If this
                // table has no column with that name, the collection stays empty and no procedure
                // is written.
                foreignKeyColumns = new SqlColumnCollection();
                foreach (SqlColumn column in table.Columns)
                {
                    if (column.ColumnName == childRelation.Relations[0].ForeignkeyColumnName)
                        foreignKeyColumns.Add(column);
                }

                if (foreignKeyColumns.Count > 0)
                {
                    // A later relation to the same parent adds its foreign key column to the name.
                    procedureName = "Get" + SqlString.FormatString(childRelation.TableName) + "sOf" + SqlString.FormatString(childRelation.ParentTableName);
                    // Example: two relations from parent Customer to child Order first give Get +
                    // formatted Order + sOf + formatted Customer. The second relation gets that
                    // same name plus its own formatted foreign key column name.
                    if (procedureNames.Contains(procedureName))
                        procedureName += SqlString.FormatString(childRelation.Relations[0].ForeignkeyColumnName);
                    procedureNames.Add(procedureName);
                    this.writer.Write("CREATE PROCEDURE " + procedureName + "(");

                    iColumnCount = 0;
                    foreach (SqlColumn column in foreignKeyColumns)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        // The parameters are the matched foreign key columns, typed the same way
                        // as in the table script.
                        this.writer.Write("@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }

                    this.writer.Write(")" + Environment.NewLine);
                    this.writer.Write("AS" + Environment.NewLine);
                    this.writer.Write("SELECT ");
                    iColumnCount = 0;
                    foreach (SqlColumn column in table.Columns)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        this.writer.Write("[" + column.ColumnName + "]");
                    }
                    // The FROM and WHERE refer to this table, the child, and the rows are filtered
                    // by the matched columns joined with AND.
                    this.writer.Write(Environment.NewLine + "FROM " + table.TableSchema + ".[" + table.TableName + "]" + " WHERE ");
                    iColumnCount = 0;

                    foreach (SqlColumn column in foreignKeyColumns)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(" AND ");
                        this.writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                    }

                    this.writer.Write(Environment.NewLine + "GO" + Environment.NewLine);
                }
            }
        }        

        public void WriteAddProcedure(SqlTable table)
        {
            int iColumnCount = 0;
            // The check runs before anything is written, so a table that fails it gets no partial
            // procedure text.
            if (HasNonPrimaryNonIdentityColumn(table))
            {
                this.writer.Write("CREATE PROCEDURE Add" + SqlString.FormatString(table.TableName) + "(");

                // Auto-increment columns are left out of the parameters, the column list and the
                // values, so SQL Server assigns them. Key columns that are not auto-increment have
                // to be supplied by the caller.
                foreach (SqlColumn column in table.Columns)
                {
                    if (!column.IsAutoIncrement)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        this.writer.Write("@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }
                }
                this.writer.Write(")" + Environment.NewLine);
                this.writer.Write("AS" + Environment.NewLine);
                this.writer.Write("INSERT INTO " + table.TableSchema + ".[" + table.TableName + "](");
                // The column list and the VALUES list use the same filter and the same column
                // order, so the nth column receives the nth parameter. Changing the filter in only
                // one loop would misalign them.
                iColumnCount = 0;
                foreach (SqlColumn column in table.Columns)
                {
                    if (!column.IsAutoIncrement)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        this.writer.Write("[" + column.ColumnName + "] ");
                    }
                }
                this.writer.Write(")" + Environment.NewLine);
                this.writer.Write("VALUES(");
                iColumnCount = 0;
                foreach (SqlColumn column in table.Columns)
                {
                    if (!column.IsAutoIncrement)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        this.writer.Write("@" + SqlString.FormatString(column.ColumnName));
                    }
                }
                this.writer.Write(")" + Environment.NewLine);
                // The new key is returned only when the key is exactly one column and that column
                // is auto-increment. Id as an identity key plus Name returns the new Id. A key
                // made of an identity Id and Version gives a key count of 2, so nothing is
                // selected.
                if (HasSingleIdentityPrimarykey(table))
                    this.writer.Write("SELECT SCOPE_IDENTITY();" + Environment.NewLine);
                this.writer.Write("GO" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes the update procedure only when the table has a key and at least one other
        /// updatable column. Every column, keys included, becomes a parameter. Key columns appear
        /// only in WHERE, not in SET. A non-key identity column is left out of SET as well.
        /// </summary>
        public void WriteUpdateProcedure(SqlTable table)
        {
            // Reused as the first-item flag for the parameter list, the SET list and the WHERE
            // clause, and reset before each.
            int iColumnCount = 0;
            if (HasPrimarykey(table))
                if (HasNonPrimaryNonIdentityColumn(table))
                {
                    this.writer.Write("CREATE PROCEDURE Update" + SqlString.FormatString(table.TableName) + "(");

                    foreach (SqlColumn column in table.Columns)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        this.writer.Write("@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }

                    this.writer.Write(")" + Environment.NewLine);
                    this.writer.Write("AS" + Environment.NewLine);
                    this.writer.Write("UPDATE " + table.TableSchema + ".[" + table.TableName + "] SET ");
                    iColumnCount = 0;
                    // Example: with Id as an identity key, Name and Created, SET lists Name and
                    // Created and the WHERE clause tests Id.
                    foreach (SqlColumn column in table.Columns)
                    {
                        if (!column.IsPrimaryKey && !column.IsAutoIncrement)
                        {
                            if (iColumnCount == 0)
                                iColumnCount++;
                            else
                                this.writer.Write(",");
                            this.writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                        }
                    }
                    this.writer.Write(Environment.NewLine);
                    this.writer.Write("WHERE ");
                    iColumnCount = 0;
                    // Every key column is matched, joined with AND, so a composite key updates
                    // only the rows that match all of its parts.
                    foreach (SqlColumn column in table.Columns)
                    {
                        if (column.IsPrimaryKey)
                        {
                            if (iColumnCount == 0)
                                iColumnCount++;
                            else
                                this.writer.Write(" AND ");
                            this.writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                        }
                    }
                    this.writer.Write(Environment.NewLine);
                    this.writer.Write("GO" + Environment.NewLine);
                }
        }

        public void WriteRemoveProcedure(SqlTable table)
        {
            int iColumnCount = 0;
            // Skipped for tables without a key. The DELETE is limited by an AND over all key
            // columns, so each call removes only the rows that match the full key.
            if (HasPrimarykey(table))
            {
                this.writer.Write("CREATE PROCEDURE Remove" + SqlString.FormatString(table.TableName) + "(");

                foreach (SqlColumn column in table.Columns)
                {
                    if (column.IsPrimaryKey)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(",");
                        this.writer.Write("@" + SqlString.FormatString(column.ColumnName) + " " + SqlHelper.ConvertToSqlType(column.ColumnType));
                    }
                }
                this.writer.Write(")" + Environment.NewLine);
                this.writer.Write("AS" + Environment.NewLine);
                this.writer.Write("DELETE FROM " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);
                this.writer.Write("WHERE ");
                iColumnCount = 0;
                foreach (SqlColumn column in table.Columns)
                {
                    if (column.IsPrimaryKey)
                    {
                        if (iColumnCount == 0)
                            iColumnCount++;
                        else
                            this.writer.Write(" AND ");
                        this.writer.Write("[" + column.ColumnName + "]=@" + SqlString.FormatString(column.ColumnName));
                    }
                }
                this.writer.Write(Environment.NewLine);
                this.writer.Write("GO" + Environment.NewLine);
            }
        }

        public void WriteCountProcedure(SqlTable table)
        {
            // Takes no parameters and returns the table's row count as one unnamed column.
            this.writer.Write("CREATE PROCEDURE Count" + SqlString.FormatString(table.TableName) + "s" + Environment.NewLine);
            this.writer.Write("AS" + Environment.NewLine);
            this.writer.Write("SELECT  COUNT(*) ");
            this.writer.Write("FROM " + table.TableSchema + ".[" + table.TableName + "]" + Environment.NewLine);
            this.writer.Write("GO" + Environment.NewLine);
        }


        /// <summary>
        /// Returns true at the first key column found. A table with no columns, or with no flagged
        /// key, returns false.
        /// </summary>
        private bool HasPrimarykey(SqlTable table)
        {
            foreach (SqlColumn column in table.Columns)
                if (column.IsPrimaryKey)
                    return true;
            return false;
        }

        /// <summary>
        /// Returns true when at least one column is neither a key nor auto-increment. Insert and
        /// update procedures are written only then, so a table made up only of key and identity
        /// columns gets neither procedure.
        /// </summary>
        private bool HasNonPrimaryNonIdentityColumn(SqlTable table)
        {
            // The scan goes on after a match, which gives the same result as stopping at the first
            // match.
            bool nonPrimarykeyExists = false;
            foreach (SqlColumn column in table.Columns)
                if (!column.IsPrimaryKey && !column.IsAutoIncrement)
                    nonPrimarykeyExists = true;
            return nonPrimarykeyExists;
        }

        /// <summary>
        /// Counts key columns and, separately, key columns that are also auto-increment. It returns
        /// true only when both counts are 1, meaning the single key column is the identity. An
        /// auto-increment column that is not a key is not counted.
        /// </summary>
        private bool HasSingleIdentityPrimarykey(SqlTable table)
        {
            int primarykeyCount = 0;
            int identityCount = 0;
            foreach (SqlColumn column in table.Columns)
            {
                if (column.IsPrimaryKey)
                    primarykeyCount++;
                if (column.IsPrimaryKey && column.IsAutoIncrement)
                    identityCount++;
            }
            if (identityCount == 1 && primarykeyCount == 1)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Passed on to the wrapped writer so that buffered generated text reaches its destination.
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
            get
            {
                return this.writer.Encoding;
            }
        }
	}

}
