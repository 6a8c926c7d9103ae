/*
 * Shows a set of repository entities as a tree. LoadEntitySet rebuilds every node from a
 * RepEntitySet, and AddCommand adds one command under whatever node is selected. Each entity
 * becomes a RepEntityTreeNode, and each of its commands becomes a RepCommandTreeNode with three
 * detail leaves plus input and output mapping folders when mappings exist. Both methods build
 * command subtrees the same way, so label formats and image indexes must be kept in step between
 * them. Selection is the shared state: LoadEntitySet sets it, and AddCommand reads it and then
 * moves it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using EntLibRepositoryGen.Repository;

namespace EntLibRepositoryGen.Gui
{
    /// <summary>
    /// Node image indexes refer to imageList1, which InitializeComponent loads and assigns as this
    /// view's ImageList.
    /// </summary>
    public class RepEntityTreeView : TreeView
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components = null;

        public RepEntityTreeView() : base()
        {
            // This call is required by the designer.
            InitializeComponent();
        }


        /// <summary>
        /// Registers the view with the given container so that disposing the container also
        /// disposes this control. The base TreeView constructor still runs implicitly.
        /// </summary>
        public RepEntityTreeView(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Loads the entity set into the tree
        /// </summary>
        /// <param name="entitySet"></param>
        public void LoadEntitySet(RepEntitySet entitySet)
        {
            // Sorts the caller's list in place by EntityName, so the entity set stays reordered
            // after the call. Commands within each entity keep their existing order.
            entitySet.Entities.Sort(SortEntities);

            // Drops every earlier node, so each call rebuilds the tree from scratch instead of
            // merging into it.
            Nodes.Clear();

            RepEntityTreeNode entityNode;
            RepCommandTreeNode commandNode;
            DirectoryTreeNode directoryNode;

            // add entities
            foreach (RepEntity entity in entitySet.Entities)
            {
                entityNode = new RepEntityTreeNode(entity.EntityName);

                // add commands
                foreach (RepCommand command in entity.Commands)
                {
                    // Labels the command node with the factory name. Its first three children show
                    // the factory, the method and the query's CommandText, using images 13, 14 and
                    // 7.
                    commandNode = new RepCommandTreeNode(command.CommandFactoryName);

                    commandNode.Nodes.Add(new TreeNode("command factory : " + command.CommandFactoryName, 13, 13));
                    commandNode.Nodes.Add(new TreeNode("method : " + command.MethodName, 14, 14));
                    commandNode.Nodes.Add(new TreeNode("stored Procedure : " + command.Query.CommandText, 7, 7));

                    // add input maps
                    if (command.InputMappings.Count > 0)
                    {
                        // The folder is created only when there is at least one mapping, so
                        // commands without mappings get no empty folder.
                        directoryNode = new DirectoryTreeNode("Input Mappings");

                        // For PropertyName Id, PropertyType int, ParameterName @id and
                        // ParameterType Int32, each leaf reads "property : Id (int)     -->
                        // parameter : @id (Int32)" and uses image 15.
                        foreach (RepColumnMapping mapping in command.InputMappings)
                        {
                            // add new map
                            directoryNode.Nodes.Add(
                                new TreeNode("property : " + mapping.PropertyName + " (" + mapping.PropertyType + ")" +
                                "     -->     parameter : " + mapping.ParameterName + " (" + mapping.ParameterType + ")",
                                15,15));
                        }

                        commandNode.Nodes.Add(directoryNode);
                    }

                    // add output maps
                    if (command.OutputMappings.Count > 0)
                    {
                        // Output mappings use the same label format and image as input mappings,
                        // in their own folder added after the input one.
                        directoryNode = new DirectoryTreeNode("Output Mappings");

                        foreach (RepColumnMapping mapping in command.OutputMappings)
                        {
                            // add new map
                            directoryNode.Nodes.Add(
                                new TreeNode("property : " + mapping.PropertyName + " (" + mapping.PropertyType + ")" +
                                "     -->     parameter : " + mapping.ParameterName + " (" + mapping.ParameterType + ")",
                                15, 15));
                        }

                        commandNode.Nodes.Add(directoryNode);
                    }

                    // add the command to the entity
                    entityNode.Nodes.Add(commandNode);
                }

                // add entity to nodes
                Nodes.Add(entityNode);
            }

            // Selecting the first entity after a load gives AddCommand a target straight away. An
            // empty set leaves no node to select.
            if (Nodes.Count > 0)
                SelectedNode = Nodes[0];
        }

        /// <summary>
        /// Adds a command to the currently selected object in the RepEntityTreeView
        /// </summary>
        /// <param name="command"></param>
        public void AddCommand(RepCommand command)
        {

            // Builds the same subtree shape that LoadEntitySet builds for a command. Only the tree
            // changes; no RepEntity is updated here.
            RepCommandTreeNode commandNode = new RepCommandTreeNode(command.CommandFactoryName);

            commandNode.Nodes.Add(new TreeNode("command factory : " + command.CommandFactoryName, 13, 13));
            commandNode.Nodes.Add(new TreeNode("method : " + command.MethodName, 14, 14));
            commandNode.Nodes.Add(new TreeNode("stored Procedure : " + command.Query.CommandText, 7, 7));

            // add input maps
            if (command.InputMappings.Count > 0)
            {
                DirectoryTreeNode directoryNode = new DirectoryTreeNode("Input Mappings");

                foreach (RepColumnMapping mapping in command.InputMappings)
                {
                    // add new map
                    directoryNode.Nodes.Add(
                        new TreeNode("property : " + mapping.PropertyName + " (" + mapping.PropertyType + ")" +
                        "     -->     parameter : " + mapping.ParameterName + " (" + mapping.ParameterType + ")",
                        15, 15));
                }

                commandNode.Nodes.Add(directoryNode);
            }

            // add output maps
            if (command.OutputMappings.Count > 0)
            {
                DirectoryTreeNode directoryNode = new DirectoryTreeNode("Output Mappings");

                foreach (RepColumnMapping mapping in command.OutputMappings)
                {
                    // add new map
                    directoryNode.Nodes.Add(
                        new TreeNode("property : " + mapping.PropertyName + " (" + mapping.PropertyType + ")" +
                        "     -->     parameter : " + mapping.ParameterName + " (" + mapping.ParameterType + ")",
                        15, 15));
                }

                commandNode.Nodes.Add(directoryNode);
            }

            // Needs a selected node: with none selected, SelectedNode is null and this line
            // throws. Because the new command then becomes the selection, a second call without
            // reselecting nests the next command under this one.
            SelectedNode.Nodes.Add(commandNode);

            // set the last command as the selected node
            SelectedNode = commandNode;
        }

        /// <summary>
        /// Sorts the Entity set
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int SortEntities(RepEntity x, RepEntity y)
        {
            // Orders entities by EntityName with string.CompareTo, which compares using the
            // current culture; a null EntityName on x throws.
            return x.EntityName.CompareTo(y.EntityName);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the image list held by components only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepEntityTreeView));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "database.bmp");
            this.imageList1.Images.SetKeyName(1, "VSFolder_closed.bmp");
            this.imageList1.Images.SetKeyName(2, "VSFolder_open.bmp");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "COLUMN3.bmp");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "RightArrow2HS.png");
            this.imageList1.Images.SetKeyName(8, "RightArrowHS.png");
            this.imageList1.Images.SetKeyName(9, "GoToNextRecord.bmp");
            this.imageList1.Images.SetKeyName(10, "201_110.ico");
            this.imageList1.Images.SetKeyName(11, "201_105.ico");
            this.imageList1.Images.SetKeyName(12, "");
            this.imageList1.Images.SetKeyName(13, "VSObject_Class.bmp");
            this.imageList1.Images.SetKeyName(14, "VSObject_Method.bmp");
            this.imageList1.Images.SetKeyName(15, "Properties.bmp");
            this.imageList1.Images.SetKeyName(16, "VSObject_Interface.bmp");
            this.imageList1.Images.SetKeyName(17, "");
            this.imageList1.Images.SetKeyName(18, "");
            this.imageList1.Images.SetKeyName(19, "GoToNextHS.png");
            // 
            // RepEntityTreeView
            // 
            this.ImageIndex = 0;
            this.ImageList = this.imageList1;
            this.LineColor = System.Drawing.Color.Black;
            this.SelectedImageIndex = 0;
            this.ResumeLayout(false);

        }
        #endregion
    }




    /// <summary>
    /// Provides a node for entities
    /// </summary>
    public class RepEntityTreeNode : TreeNode
    {
        public RepEntityTreeNode(string entityName)
            : base() 
        {
            // Image 13 is keyed VSObject_Class.bmp in InitializeComponent, the same image a
            // command's factory leaf uses.
            ImageIndex = 13;
            SelectedImageIndex = 13;
            Text = entityName;
        }
    }



    /// <summary>
    /// Provides a node for commands
    /// </summary>
    public class RepCommandTreeNode : TreeNode
    {
        public RepCommandTreeNode(string commandFactoryName)
            :base()
        {
            // Image 12 and a gray foreground set command nodes apart from the entity nodes above
            // them.
            ImageIndex = 12;
            SelectedImageIndex = 12;
            ForeColor = System.Drawing.Color.Gray;
            Text = commandFactoryName;
        }
    }
}
