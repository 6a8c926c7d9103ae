/*
 * Marks a RepCommand as a GetAll command without adding anything to it; the generators tell it
 * apart by its type, as InterfaceEntityRepository.BuildSignature does.
 */
namespace EntLibRepositoryGen.Repository
{
    public class GetAllCommand : RepCommand
    {
        public GetAllCommand() : base() { }

        public GetAllCommand(string commandFactoryName, string methodName, RepQuery query, RepColumnMappingCollection columnMappings)
            : base(commandFactoryName, methodName, query, columnMappings)
        {
            
        }
    }
}
