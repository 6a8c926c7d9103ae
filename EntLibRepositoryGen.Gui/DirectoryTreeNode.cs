/*
 * Folder node that groups child nodes, showing image 1 normally and image 2 while selected.
 */
using System.Windows.Forms;

namespace EntLibRepositoryGen.Gui
{
    public class DirectoryTreeNode : TreeNode
    {
        public DirectoryTreeNode()
        {
        }

        public DirectoryTreeNode(string text)
        {
            Text = text;
            ImageIndex = 1;
            SelectedImageIndex = 2;
        }
    }
}
