/*
 * Builds a preview model for a schematic component by asking the component service for its
 * details. A vault GUID and revision GUID pair selects a vault lookup. Otherwise the source
 * library name, table name and design item id are used. Any exception from the lookup is caught
 * and returned inside the model as its message, with a null detail.
 */
using Melnotro.Edp.UI.Contracts;
using Melnotro.Edp.UI.Contracts.Services;
using Melnotro.Edp.UI.Wrappers.SCH;
using Rt_Schematic;
using SCH;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using ES = Melnotro.Edp.Interfaces.ComponentService.Data;
using EC = Melnotro.Edp.Classes.ComponentService;

namespace Melnotro.Edp.UI.Implementation.Services
{
    [Export(typeof(ILibraryHelperService))]
    public class LibraryHelperService : ILibraryHelperService
    {
        public async Task<ComponentPreviewModel> GetPreviewModelForComponent(ISchComponentData componentData, bool forceLoad)
        {
            ES.SpecificationComponent spec;
            // Both GUIDs must be non-empty. If only one is set, the library lookup is used, and
            // forceLoad takes effect only on that path.
            if (!string.IsNullOrEmpty(componentData.VaultGUID) && !string.IsNullOrEmpty(componentData.RevisionGUID))
            {
                spec = new ES.SpecificationVaultComponent(componentData.VaultGUID, componentData.RevisionGUID);
            }
            else
            {
                spec = new ES.SpecificationLibraryId(componentData.SourceLibraryName, componentData.DatabaseTableName, componentData.DesignItemId, forceLoad);
            }

            EC.ComponentService cmpSrvc = new EC.ComponentService();
            try
            {
                return new ComponentPreviewModel(await cmpSrvc.GetComponentDetailAsync(spec), string.Empty);
            }
            catch (Exception ex)
            {
                return new ComponentPreviewModel(null, ex.Message);
            }
        }
    }
}
