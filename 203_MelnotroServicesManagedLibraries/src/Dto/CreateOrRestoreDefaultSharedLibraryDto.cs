/*
 * Name and description posted when creating or restoring the default library.
 */
namespace Melnotro.Services.ManagedLibraries.Contracts.Dto
{
    public class CreateOrRestoreDefaultSharedLibraryDto
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
