using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.Utils;
using Rt_EDMS;

namespace Melnotro.TemplateManager.ViewModels
{
    /// <summary>
    /// The shown path (VaultHRID/FolderPath/ItemHRID) of one vault's server defaults: from the
    /// vault's folders already read, else from the folders asked of the vault (OnFoldersResult).
    /// </summary>
    public partial class TemplatesViewModel
    {
        private void SetServerTemplatePath(List<TemplateInfoViewModel> templateList)
        {
            IEDMS_Vault vault = GetVaultByGUID(templateList.FirstOrDefault()?.VaultGUID);
            if (vault == null)
            {
                templateList.ForEach(t => t.TemplatePath = WrongLinkStatus);
                return;
            }

            if (vaultFoldersCache.TryGetValue(vault, out HashSet<IULB_Folder> folders))
            {
                SetServerTemplatePath(templateList, vault.GetHRID(), folders);
                return;
            }

            IEDM_AsyncContext context = vault.CreateAsyncContext();
            context.SetParameterIntf("vault", vault);
            context.SetParameterIntf("templateList", templateList);
            context.SetParameter("vaultHRID", vault.GetHRID());
            // The templates' folders with the folders above them, so that each path can be walked up.
            string folderGuids = string.Join("|", templateList.Select(t => t.FolderGUID).Distinct());
            IULB_FoldersResult result = vault.GetFoldersByGUID(folderGuids, true, false, default(TEDMS_VaultFlags), new AsyncCallbackDxp(OnFoldersResult), context);
            if (result != null && !result.IsDone())
            {
                asyncFoldersResults.Add(result);
            }
        }
    }
}
