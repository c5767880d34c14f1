using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Report.ViewModels;
using Melnotro.Dxp.Classes;
using RT_Workspace;

namespace Melnotro.BOM.Report.Utils
{
    /// <summary>
    /// The report templates the host's template manager lists (BOM templates, local and from the
    /// vault), and the one an output configuration names.
    /// </summary>
    public static class TemplateList
    {
        public static IEnumerable<TemplateInfo> AllAvailable()
        {
            var manager = EDP.GlobalVars.WorkspaceHelper?.GetTemplateManager();
            var templates = manager?.GetTemplateList(TTemplateSource.tsAny, TTemplateKind.tkBOM, false);
            if (templates == null)
                return Enumerable.Empty<TemplateInfo>();
            return templates.GetEnumerable<ITemplateInfo>().Select(FromHost).ToList();
        }

        /// <summary>
        /// The listed template the configuration names (a vault one by its item and revision, else
        /// by file name). A vault template at another revision than the listed one is given at
        /// that revision; a file that no listed template has is a user's file; no name, no template.
        /// </summary>
        public static TemplateInfo GetSelectedTemplate(IGeneralConfiguration configuration, IEnumerable<TemplateInfo> available)
        {
            var list = available.ToList();
            if (!string.IsNullOrEmpty(configuration.TemplateVaultGuid))
            {
                var sameItem = list.Where(t => t.IsFromVault && string.Equals(t.ItemGuid, configuration.TemplateItemGuid, System.StringComparison.OrdinalIgnoreCase)).ToList();
                var sameRevision = sameItem.FirstOrDefault(t => string.Equals(t.RevisionGuid, configuration.TemplateRevisionGuid, System.StringComparison.OrdinalIgnoreCase));
                if (sameRevision != null)
                    return sameRevision;
                var item = sameItem.FirstOrDefault();
                return new TemplateInfo(TemplateLocation.VaultRevision, configuration.TemplateFilename, item?.DisplayName ?? System.IO.Path.GetFileName(configuration.TemplateFilename),
                    false, configuration.TemplateVaultGuid, configuration.TemplateItemGuid, configuration.TemplateRevisionGuid);
            }
            if (string.IsNullOrEmpty(configuration.TemplateFilename))
                return TemplateInfo.NoTemplate;
            return list.FirstOrDefault(t => !t.IsFromVault && string.Equals(t.FileName, configuration.TemplateFilename, System.StringComparison.OrdinalIgnoreCase))
                ?? TemplateInfo.LocalFile(configuration.TemplateFilename, TemplateInfo.IsPathRelative(configuration.TemplateFilename));
        }

        private static TemplateInfo FromHost(ITemplateInfo template)
        {
            return template.Source() == TTemplateSource.tsServer
                ? new TemplateInfo(TemplateLocation.VaultLatest, template.FullFileName(), template.DisplayName(), false, template.VaultGUID(), template.ItemGUID(), template.ItemRevisionGUID())
                : new TemplateInfo(TemplateLocation.Local, template.FullFileName(), template.DisplayName(), isSystem: true);
        }
    }
}
