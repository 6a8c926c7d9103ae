/*
 * Abstract base for repository commands, holding a command factory name, a method name, a query
 * and two column-mapping collections. The XmlInclude list names the six concrete subclasses, so
 * XmlSerializer can write and read them through RepCommand-typed references such as
 * RepCommandCollection items. A new subclass needs its own entry there. Both constructors leave
 * both mapping collections non-null.
 */
using System.Xml.Serialization;

namespace EntLibRepositoryGen.Repository
{
    [XmlInclude(typeof(UpdateCommand))]
    [XmlInclude(typeof(GetManyCommand))]
    [XmlInclude(typeof(GetOneCommand))]
    [XmlInclude(typeof(GetAllCommand))]
    [XmlInclude(typeof(RemoveCommand))]
    [XmlInclude(typeof(AddCommand))]
    public abstract class RepCommand
    {
        #region Filds
        private string _commandFactoryName;
        private string _methodName;

        private RepQuery _query;
        /// <summary>
        /// Bound to the command's inputs, and filled from the constructor argument when one is
        /// given.
        /// </summary>
        private RepColumnMappingCollection _inputMappings;
        private RepColumnMappingCollection _outputMappings;
        #endregion

        #region Propetes
        public string CommandFactoryName
        {
            get { return _commandFactoryName; }
            set { _commandFactoryName = value; }
        }

        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        public RepQuery Query
        {
            get { return _query; }
            set { _query = value; }
        }

        public RepColumnMappingCollection InputMappings
        {
            get { return _inputMappings; }
            set { _inputMappings = value; }
        }

        public RepColumnMappingCollection OutputMappings
        {
            get { return _outputMappings; }
            set { _outputMappings = value; }
        }
        #endregion
       
        #region Constructors
        public RepCommand()
        {
            InputMappings = new RepColumnMappingCollection();
            OutputMappings = new RepColumnMappingCollection();
        }

        public RepCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings)
        {
            CommandFactoryName = commandFactoryName;
            MethodName = methodName;
            Query = query;

            // A null argument becomes an empty collection, and any other collection is stored as
            // the same instance, so later changes to it by the caller show through here.
            if (columnMappings == null)
                InputMappings = new RepColumnMappingCollection();
            else
                InputMappings = columnMappings;

            // Output mappings always start empty, whatever the caller passes.
            OutputMappings = new RepColumnMappingCollection();
        }
        #endregion
    }

    /// <summary>
    /// Another marker subclass that only forwards to the base constructors.
    /// </summary>
    public class AddCommand : RepCommand
    {
        public AddCommand() : base() { }

        public AddCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings)
            : base(commandFactoryName, methodName, query, columnMappings)
        {
           
        }

    }
}
