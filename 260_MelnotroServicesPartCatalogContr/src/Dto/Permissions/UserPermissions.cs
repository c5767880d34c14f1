/*
 * Carries a user's operation permissions as a read-only list of strings.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Permissions
{
    public class UserPermissions
    {
        public IReadOnlyList<string> OperationPermissions { get; set; }
    }
}
