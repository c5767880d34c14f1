using System.Collections.Generic;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.Violations;
using Rt_EDMS;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// The check of the components' own item ids against the items the server holds (written from
    /// its caller in CheckComponentsViolations).
    /// </summary>
    public partial class LibraryMigratorService
    {
        /// <summary>
        /// A component whose id names an item the vault has released already gets a violation
        /// (unless its library reports none of this kind).
        /// </summary>
        private void CheckServerItemsViolations(IEDMS_Vault vault, List<ServerComponent> componentList)
        {
            foreach (var component in componentList)
            {
                var level = GetConfiguredViolationLevel(component.Library, ViolationKind.ComponentHRIDIsAlreadyReleased);
                if (level == ViolationLevel.NoReport || string.IsNullOrEmpty(component.ID))
                {
                    continue;
                }

                var result = vault.GetItemsByHRID(component.ID, new TEDMS_GetOptions(), new TEDMS_VaultFlags(), null, null);
                if ((result?.GetResult()?.GetSuccess() ?? false) && result.GetFirstItem() != null)
                {
                    component.ViolationList.Add(new ViolationComponentHRIDIsAlreadyReleased(component, level));
                }
            }
        }
    }
}
