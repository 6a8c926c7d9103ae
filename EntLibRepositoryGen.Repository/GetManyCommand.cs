/*
 * Adds no members and only forwards both constructors to RepCommand, so the type alone tells this
 * command kind apart when serialized.
 */
namespace EntLibRepositoryGen.Repository
{
    public class GetManyCommand : RepCommand
    {
        public GetManyCommand() : base() { }

        public GetManyCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings)
            : base(commandFactoryName, methodName, query, columnMappings)
        {
            
        }
    }
}
