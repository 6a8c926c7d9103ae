namespace EntLibRepositoryGen.Repository
{
    /// <summary>
    /// Marker type; RepManager.Build picks the simple delete builder for zero or one input mapping
    /// and the complex one for more.
    /// </summary>
    public class RemoveCommand : RepCommand
    {
        public RemoveCommand() : base() { }

        public RemoveCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings) : base(commandFactoryName, methodName, query, columnMappings)
        {

        }
    }
}
