/*
 * Describes the stored data for one line running inside a harness bundle: its length settings,
 * library identity strings and an ordered list of unique ids of the bundles it passes through. The
 * list is exposed read-only, so callers change it only through the add, remove and clear methods.
 */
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
        long Length { get; set; }
        THarnessWireLengthType LengthType { get; set; }
        long UserLength { get; set; }
        long LengthOffset { get; set; }
        string VaultGUID { get; set; }
        string ItemGUID { get; set; }
        string RevisionGUID { get; set; }
        string DesignItemId { get; set; }
        string SourceLibraryName { get; set; }
        /// <summary>
        /// The same list can also be read by index: loop from zero to
        /// BundleToGoThroughAssignmentsCount() minus one and call BundleToGoThroughAssignment for
        /// each entry.
        /// </summary>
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
