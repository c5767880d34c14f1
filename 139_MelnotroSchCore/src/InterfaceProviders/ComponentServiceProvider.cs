/*
 * Looks up a component's PCB library file path, where the component is given either by local
 * library, table and design item or by vault and revision GUIDs. Both public lookups build a
 * specification object and pass it to a shared helper. The helper reads the component detail from
 * the component service and takes the first footprint's file path. Listing local libraries goes
 * straight to the same service.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.ComponentService;
using Melnotro.Edp.Interfaces.ComponentService.Data;

namespace Melnotro.Sch.Core.InterfaceProviders
{
    public class ComponentServiceProvider : IComponentServiceProvider
    {
        public IEnumerable<IComponentLibrary> GetLocalLibraries()
        {
            return Melnotro.Edp.Classes.ComponentService.ComponentService.GetLocalLibraries();
        }

        private string GetComponentPCBLibraryPath(SpecificationComponent component)
        {
            var footprints = new Melnotro.Edp.Classes.ComponentService.ComponentService().GetComponentDetail(component).Footprints;
            if (footprints == null)
            {
                return null;
            }

            // Only the first footprint counts. With no footprint list or an empty one, the
            // null-conditional chain yields null.
            return footprints.FirstOrDefault()?.FilePath.Value.Result;
        }

        public string GetLocalComponentPCBLibraryPath(string sourceLibraryName, string databaseTableName, string designItemId)
        {
            var libraryId = new SpecificationLibraryId(sourceLibraryName, databaseTableName, designItemId, true);
            return GetComponentPCBLibraryPath(libraryId);
        }

        public string GetManagedComponentPCBLibraryPath(string vaultGUID, string revisionGUID)
        {
            var libraryId = new SpecificationVaultComponent(vaultGUID, revisionGUID);
            return GetComponentPCBLibraryPath(libraryId);
        }
    }
}
