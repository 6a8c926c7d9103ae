/*
 * Builds a table node labelled schema.name with a "Columns" folder filled in three passes: primary
 * keys first, then plain columns, then foreign-key columns, which get the foreign-key icon.
 */
using System.Windows.Forms;
using EntLibRepositoryGen.Data;

namespace EntLibRepositoryGen.Gui
{
    public class TableTreeNode : TreeNode
    {
        public TableTreeNode()
        {
        }

        public TableTreeNode(SqlTable table, SqlRelationCollection relations)
        {
            Text = table.TableSchema + "." + table.TableName;

            ImageIndex = 3;
            SelectedImageIndex = 3;

            DirectoryTreeNode columns = new DirectoryTreeNode("Columns");

            // Fetched once and shared by both later passes, so each column is tested against the
            // same relations.
            SqlRelationCollection childRelations = relations.GetChildRelations(table);

            foreach (SqlColumn column in table.Columns)
                if (column.IsPrimaryKey) columns.Nodes.Add(new ColumnTreeNode(column, false));

            // Each non-primary-key column lands in exactly one of these two passes since their
            // tests are opposite; a primary key that is also a foreign key appears only in the
            // first pass.
            foreach (SqlColumn column in table.Columns)
                if (!column.IsPrimaryKey && !IsForeignkey(column.ColumnName, childRelations)) columns.Nodes.Add(new ColumnTreeNode(column, false));

            foreach (SqlColumn column in table.Columns)
                if (!column.IsPrimaryKey && IsForeignkey(column.ColumnName, childRelations)) columns.Nodes.Add(new ColumnTreeNode(column, true));

            Nodes.Add(columns);
        }

        /// <summary>
        /// Matches by column name across the given relations; the constructor passes only those in
        /// which this table holds the foreign key.
        /// </summary>
        public bool IsForeignkey(string columnName, SqlRelationCollection relations)
        {
            foreach (SqlRelation rel in relations)
            {
                foreach (SqlRelationColumn crel in rel.Relations)
                {
                    // String == is case-sensitive, so a name differing only in case does not count
                    // as a foreign key.
                    if (columnName == crel.ForeignkeyColumnName)
                        return true;
                }
            }
            return false;
        }
    }
}
