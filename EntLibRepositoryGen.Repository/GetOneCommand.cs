/*
 * Adds no members and forwards both constructors to RepCommand, so only the type itself marks this
 * command kind.
 */
namespace EntLibRepositoryGen.Repository
{
    public class GetOneCommand : RepCommand
    {
        public GetOneCommand() : base() { }

        public GetOneCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings)
            : base(commandFactoryName, methodName, query, columnMappings)
        {

        }
    }
}
