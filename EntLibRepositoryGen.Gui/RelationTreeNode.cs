/*
 * Builds a node for a relation whose four info children list the primary-key and foreign-key
 * column names as comma-separated strings and the parent and child table names.
 */
using System.Windows.Forms;
using EntLibRepositoryGen.Data;

namespace EntLibRepositoryGen.Gui
{
    public class RelationTreeNode : TreeNode
    {
        public RelationTreeNode()
        {
        }

        public RelationTreeNode(SqlRelation relation)
        {
            Text = relation.RelationName;

            ImageIndex = 7;
            SelectedImageIndex = 7;

            string keys = string.Empty;
            string refs = string.Empty;
            // count only marks that the first pair has been written, so commas go between names
            // and never before the first: pairs (A,X),(B,Y) give keys "A,B" and refs "X,Y".
            int count = 0;
            foreach (SqlRelationColumn crel in relation.Relations)
            {
                if(count == 0)
                    count++;
                else
                {
                    keys += ",";
                    refs += ",";
                }

                keys += crel.PrimarykeyColumnName;
                refs += crel.ForeignkeyColumnName;
            }

            // With no column pairs both lists stay empty, yet all four info nodes are still added.
            Nodes.Add(new InfoTreeNode("Primary key column(s) : " + keys));
            Nodes.Add(new InfoTreeNode("Foreign key column(s) : " + refs));
            Nodes.Add(new InfoTreeNode("Primary key table : " + relation.ParentTableName));
            Nodes.Add(new InfoTreeNode("Foreign key table : " + relation.TableName));
        }
    }
}
