/*
 * The source a BOM is read from: the project and document it belongs to, their components and
 * variants, a supplier data provider and options. It also carries analytics, document revisions,
 * logging and cache clearing. Wire, covering and label lists come back as dictionaries keyed by
 * harness data parameters.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.HarnessInterfaces;

namespace Melnotro.BOM.Repository
{
    public interface IBomRepository
    {
        string ProjectUniqueId { get; }
        string ProjectFileName { get; }
        string ProjectFullPath { get; }
        string ProjectVaultGUID { get; }

        bool IsMultiboardProject { get; }
        bool IsHarnessProject { get; }

        string DocumentFileName { get; }

        string DocumentFullPath { get; }

        string DocumentKind { get; }
        string PcbDocumentFileName { get; }

        IEnumerable<IBomRepositoryComponent> Components { get; }
        IEnumerable<string> Variants { get; }

        string CurrentVariant { get; }

        IBomSupplierDataProvider SupplierDataProvider { get; }
        IBomRepositoryOptions Options { get; }

        void InvalidateCache();

        bool InCompilation { get; }

        IAnalyticsMonitor AnalyticsMonitor { get; }

        IVcsDocumentRevisions DocumentRevisions { get; }
        
        bool IsComponentsLifecycleAllowed { get; }
        
        ILogger Logger { get; }

        void ClearDbCache();
        /// <summary>
        /// GetWiringList also reports, through its out flag, whether there are multiple layouts.
        /// </summary>
        List<Dictionary<HarnessManufacturingDataWireParameters, string>> GetWiringList(out bool multipleLayouts);
        List<Dictionary<HarnessManufacturingDataCoveringParameters, string>> GetCoveringList();
        List<Dictionary<HarnessManufacturingDataLabelParameters, string>> GetLabelList();
    }
}
