/*
 * Base for harness items that run along bundles. It stores length settings, library item
 * identifiers and an ordered list of the unique ids of bundles the item passes through. The id
 * list is private and changes only through the Add, Remove and Clear methods, and the add methods
 * keep it free of null, empty and duplicate ids. CopyFieldsTo replaces the target's list with this
 * one's, and SetDefault empties it while resetting every other stored value.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Base;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public abstract class SchDataHarnessBundleSubLineData : SchDataConnectivityStorage, ISchDataHarnessBundleSubLineData, IParameterizedLengthItem
    {
        /// <summary>
        /// Insertion order is kept, so BundleToGoThroughAssignment(i) returns the i-th id that was
        /// added and is still present.
        /// </summary>
        private readonly List<string> bundlesToGoThroughUniqueIds = new List<string>();

        public long Length { get; set; }
        public THarnessWireLengthType LengthType { get; set; }
        public long UserLength { get; set; }
        public long LengthOffset { get; set; }
        public string VaultGUID { get; set; }
        public string ItemGUID { get; set; }
        public string RevisionGUID { get; set; }
        public string DesignItemId { get; set; }
        public string SourceLibraryName { get; set; }

        public IReadOnlyList<string> BundlesToGoThroughUniqueIds => bundlesToGoThroughUniqueIds;
        
        protected SchDataHarnessBundleSubLineData(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        public void AddBundleToGoThroughUniqueId(string bundleUniqueId)
        {
            // Adding "B1", "", "B2" and "B1" in turn leaves ["B1", "B2"].
            if (!string.IsNullOrEmpty(bundleUniqueId) && !bundlesToGoThroughUniqueIds.Contains(bundleUniqueId))
                bundlesToGoThroughUniqueIds.Add(bundleUniqueId);
        }

        public void AddBundlesToGoThroughUniqueIds(IEnumerable<string> bundlesUniqueIds)
        {
            // Each id goes through AddBundleToGoThroughUniqueId, so bulk adds get the same
            // filtering of empty and repeated ids.
            bundlesUniqueIds.ForEach(AddBundleToGoThroughUniqueId);
        }

        public void RemoveBundleToGoThroughUniqueId(string bundleUniqueId)
        {
            // List.Remove ignores an id that is not in the list.
            bundlesToGoThroughUniqueIds.Remove(bundleUniqueId);
        }

        public void ClearBundlesToGoThroughUniqueIds()
        {
            bundlesToGoThroughUniqueIds.Clear();
        }

        public bool ContainsBundleToGoThroughUniqueId(string bundleUniqueId)
        {
            return bundlesToGoThroughUniqueIds.Contains(bundleUniqueId);
        }
        
        public int BundleToGoThroughAssignmentsCount()
        {
            return bundlesToGoThroughUniqueIds.Count;
        }

        public string BundleToGoThroughAssignment(int index)
        {
            // An index outside 0..count-1 throws ArgumentOutOfRangeException from the list
            // indexer.
            return bundlesToGoThroughUniqueIds[index];
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            var dataHarnessWire = dataObject as ISchDataHarnessBundleSubLineData;
            if (dataHarnessWire != null)
            {
                dataHarnessWire.Length = Length;
                dataHarnessWire.LengthType = LengthType;
                dataHarnessWire.LengthOffset = LengthOffset;
                dataHarnessWire.UserLength = UserLength;
                dataHarnessWire.VaultGUID = VaultGUID;
                dataHarnessWire.ItemGUID = ItemGUID;
                dataHarnessWire.RevisionGUID = RevisionGUID;
                dataHarnessWire.DesignItemId = DesignItemId;
                dataHarnessWire.SourceLibraryName = SourceLibraryName;
                // Clearing first makes the target end with exactly this item's ids, in the same
                // order, instead of merging them with ids it already had.
                dataHarnessWire.ClearBundlesToGoThroughUniqueIds();
                dataHarnessWire.AddBundlesToGoThroughUniqueIds(BundlesToGoThroughUniqueIds);
            }
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            Length = 0;
            LengthType = THarnessWireLengthType.eHarnessWireLengthType_ConnectSchEFD;
            LengthOffset = 0;
            UserLength = 0;
            VaultGUID = String.Empty;
            ItemGUID = String.Empty;
            RevisionGUID = String.Empty;
            DesignItemId = String.Empty;
            SourceLibraryName = String.Empty;
            ClearBundlesToGoThroughUniqueIds();
        }
    }
}
