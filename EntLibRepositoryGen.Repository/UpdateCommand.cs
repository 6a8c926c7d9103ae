/*
 * Adds no behavior and forwards both constructors to RepCommand, so the type itself identifies
 * this command kind.
 */
namespace EntLibRepositoryGen.Repository
{
    public class UpdateCommand : RepCommand
    {
        public UpdateCommand() : base() { }

        public UpdateCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings)
            : base(commandFactoryName, methodName, query, columnMappings)
        {

        }
    }
}
