namespace EntLibRepositoryGen.Repository
{
    public class RemoveCommand : RepCommand
    {
        public RemoveCommand() : base() { }

        public RemoveCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings)
            : base(commandFactoryName, methodName, query, columnMappings)
        {
            
        }
    }
}
