/*
 * Holds the current user's share permission and a per-user permission list, which starts null.
 */
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model
{
    public class ProjectPermissions
    {
        public bool CurrentUserCanShare { get; set; }
        public List<UserPermission> UserPermissions { get; set; }
    }
}
