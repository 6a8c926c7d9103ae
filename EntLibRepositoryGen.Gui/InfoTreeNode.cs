/*
 * Leaf node showing one line of descriptive text with image 9, used under relation nodes.
 */
using System.Windows.Forms;

namespace EntLibRepositoryGen.Gui
{
    public class InfoTreeNode : TreeNode
    {
        public InfoTreeNode()
        {
        }

        public InfoTreeNode(string text)
        {
            Text = text;

            ImageIndex = 9;
            SelectedImageIndex = 9;
        }        
    }
}
