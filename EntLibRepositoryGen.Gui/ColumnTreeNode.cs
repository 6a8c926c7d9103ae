/*
 * Builds the tree node for one table column, labelling it with name, key, identity, type and
 * nullability, and picking its icon by whether it is a primary key, a foreign key or neither.
 */
using System.Windows.Forms;
using EntLibRepositoryGen.Data;

namespace EntLibRepositoryGen.Gui
{
    public class ColumnTreeNode : TreeNode
    {
        public ColumnTreeNode()
        { 
        }

        public ColumnTreeNode(SqlColumn column, bool isforeignkey)
        {
            // For example, a non-null identity primary key named Id of type int reads "Id (PK,
            // Identity, int, NOT NULL)".
            string text = column.ColumnName + " (";
            if (column.IsPrimaryKey) text += "PK, ";
            if (column.IsAutoIncrement) text += "Identity, ";
            text += column.ColumnType + ", ";
            if (column.IsAllowDbNull) text += "NULL";
            else text += "NOT NULL";
            text += ")";

            Text = text;
            // Primary key is tested first, so a column flagged both ways gets image 4.
            if (column.IsPrimaryKey)
            {
                ImageIndex = 4;
                SelectedImageIndex = 4;
            }
            else if(isforeignkey)
            {
                ImageIndex = 6;
                SelectedImageIndex = 6;
            }
            else
            {
                ImageIndex = 5;
                SelectedImageIndex = 5;
            }
        }
    }
}
