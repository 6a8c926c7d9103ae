/*
 * Builds the root node for a database, labelled with its connection string, holding three folders
 * for tables, relations and procedures, each filled from the database's matching collection, and
 * shows it expanded.
 */
using System.Windows.Forms;
using EntLibRepositoryGen.Data;

namespace EntLibRepositoryGen.Gui
{
    public class DatabaseTreeNode : TreeNode
    {
        public DatabaseTreeNode()
        {
        }

        public DatabaseTreeNode(SqlDatabase database)
        {
            Text = database.ConnectionString;

            ImageIndex = 0;
            SelectedImageIndex = 0;

            DirectoryTreeNode tables = new DirectoryTreeNode("Tables");
            // Each table node receives the whole relation collection so it can tell which of its
            // own columns are foreign keys.
            foreach (SqlTable table in database.Tables)			
                tables.Nodes.Add(new TableTreeNode(table, database.Relations));			

            DirectoryTreeNode relations = new DirectoryTreeNode("Relations");
            foreach (SqlRelation relation in database.Relations)
                relations.Nodes.Add(new RelationTreeNode(relation));

            DirectoryTreeNode procedures = new DirectoryTreeNode("Procedures");
            foreach (SqlProcedure procedure in database.Procedures)
                procedures.Nodes.Add(new ProcedureTreeNode(procedure));

            // Folders are added in this fixed order, and each folder is added even when empty.
            Nodes.Add(tables);
            Nodes.Add(relations);
            Nodes.Add(procedures);
            
            Expand();
        }
    }
}
