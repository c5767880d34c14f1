using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessBundleSubLineData object (implemented by Melnotro.Sch.DataModel's SchDataHarnessBundleSubLineData).
    /// </summary>
    public interface ISchDataHarnessBundleSubLineData : ISchDataConnectivityStorage
    {
        long Length { get; }
        THarnessWireLengthType LengthType { get; }
        long UserLength { get; }
        long LengthOffset { get; }
        string VaultGUID { get; }
        string ItemGUID { get; }
        string RevisionGUID { get; }
        string DesignItemId { get; }
        string SourceLibraryName { get; }
        IReadOnlyList<string> BundlesToGoThroughUniqueIds { get; }
        void AddBundleToGoThroughUniqueId(string bundleUniqueId);
        void AddBundlesToGoThroughUniqueIds(IEnumerable<string> bundlesUniqueIds);
        void RemoveBundleToGoThroughUniqueId(string bundleUniqueId);
        void ClearBundlesToGoThroughUniqueIds();
        bool ContainsBundleToGoThroughUniqueId(string bundleUniqueId);
        int BundleToGoThroughAssignmentsCount();
        string BundleToGoThroughAssignment(int index);
    }
}
