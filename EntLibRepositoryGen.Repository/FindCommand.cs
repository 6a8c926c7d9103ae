/*
 * Declares a command kind that adds no members and passes all four constructor arguments unchanged
 * to RepCommand.
 */
namespace EntLibRepositoryGen.Repository
{
    public class FindCommand : RepCommand
    {
        public FindCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings):base(commandFactoryName,methodName, query,columnMappings)
        {

        }
    }
}
