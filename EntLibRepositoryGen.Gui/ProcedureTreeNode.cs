/*
 * Builds a node for a stored procedure labelled schema.name and, when it has input parameters,
 * adds a "Parameters" folder holding one child node per parameter, each showing name, type and
 * direction.
 */
using System.Windows.Forms;
using EntLibRepositoryGen.Data;

namespace EntLibRepositoryGen.Gui
{
    public class ProcedureTreeNode : TreeNode
    {
        public ProcedureTreeNode()
        { 
        }

        public ProcedureTreeNode(SqlProcedure procedure)
        {
            Text = procedure.ProcedureSchema + "." + procedure.ProcedureName;

            ImageIndex = 7;
            SelectedImageIndex = 7;

            // A procedure without input parameters gets no folder at all rather than an empty one.
            if (procedure.InputParameters.Count > 0)
            {
                DirectoryTreeNode parameters = new DirectoryTreeNode("Parameters");
                foreach (SqlProcedureParameter par in procedure.InputParameters)
                    parameters.Nodes.Add(new ParameterTreeNode(par));

                Nodes.Add(parameters);
            }
        }
    }

    public class ParameterTreeNode : TreeNode
    {
        public ParameterTreeNode()
        { 
        }

        public ParameterTreeNode(SqlProcedureParameter parameter)
        {
            // Direction is shown as its ToString() text, so a parameter @Id of type int reads "@Id
            // (int, " followed by that text and ")".
            Text = parameter.ParameterName + " (" + parameter.ParameterType + ", " + parameter.ParameterDirection.ToString() + ")";

            ImageIndex = 8;
            SelectedImageIndex = 8;
        }    
    }
}
