/*
 * Builds the PCB comparison services handed to callers, and implements two of them here: grouping
 * of change lists by layer or by net, and lookup of board primitives by handle or GUID. The
 * grouper first flattens the input collection so that each top-level difference is followed by its
 * expanded sub-differences. It then buckets that flat list into new collection differences ordered
 * by key. The object finder fills two dictionaries from a single board scan, on first lookup when
 * they are empty or whenever Update is called. Nothing else refreshes them after the board
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using TeldeZa.Pcb.Comparison;
using TeldeZa.Helpers;

using RT_Comparison.Interfaces;

using RT_PCB;

using TterObjId = RT_PCB.TViewableObjectID;


namespace TeldeZa.Pcb
{
    // ==================================================================================================================
    // The library entry point
    // ==================================================================================================================
    /// <summary>
    /// The library entry point which provides factory members.
    /// </summary>
    public static class Factory
    {
        /// <summary>
        /// This method provides a new PCB document comparer instance.
        /// </summary>
        /// <param name="environment">Comparison environment.</param>
        /// <param name="parameters">Parameters of comparison.</param>
        public static ICMP_DocumentComparer CreateComparer(
            Contracts.Environment environment,
            Contracts.IComparisonParameters parameters
        )
        {
            // The length unit is fixed to SameAsComparedObject here, so callers of this factory
            // cannot request another unit.
            return new Pcb.Comparison.PcbComparer(environment, parameters, Contracts.LengthUnit.SameAsComparedObject);
        }

        /// <summary>
        /// This method provides a new PCB changes grouper instance.
        /// </summary>
        public static ICMP_PCBChangesGrouper CreateChangesGrouper()
        {
            // Each call returns a new grouper, and the grouper keeps no state between grouping
            // calls.
            return new PcbChangesGrouper();
        }

        //----------------------------------------------------------------------------------------------
        /// <summary>
        /// This method provides new PCB Object Finder instance.
        /// </summary>
        /// <param name="pcbBoard">
        /// PCB Board object.
        /// </param>
        public static ICMP_PCBObjectFinder CreateObjectFinder(IPCB_Board pcbBoard)
        {
            // The new finder starts with empty caches, so its first FindPCBObject call scans the
            // board.
            return new PcbObjectFinder(pcbBoard);
        }

        /// <summary>
        /// This method provides a new PCB three way comparer instance.
        /// </summary>
        /// <param name="environment">Comparison environment.</param>
        /// <param name="pcbBaseBoard">PCB Base Board object.</param>
        /// <param name="pcbMineBoard">PCB Mine Board object.</param>
        /// <param name="pcbTheirsBoard">PCB Theirs Board object.</param>
        public static ICMP_PCBThreeWayComparer CreateThreeWayComparer(
            Contracts.Environment environment,
            IPCB_Board pcbBaseBoard,
            IPCB_Board pcbMineBoard,
            IPCB_Board pcbTheirsBoard
        )
        {
            // Each call builds a new three-way comparer over the three boards passed in, with no
            // caching in the factory.
            return new PcbThreeWayComparer(environment, pcbBaseBoard, pcbMineBoard, pcbTheirsBoard);
        }
    }

    // ==================================================================================================================
    // Implements the ICMP_PCBChangesGrouper interface.
    // ==================================================================================================================
    internal class PcbChangesGrouper : ICMP_PCBChangesGrouper
    {
        /// <summary>
        /// Lazily yields a flat sequence in which each top-level difference is followed directly by
        /// the items of its expanded list. For example, a collection holding A (expanding to A1,
        /// A2) and B (expanding to nothing) yields A, A1, A2, B.
        /// </summary>
        private IEnumerable<ICMP_ObjectDifference> ExpandObjectDiffCollection(ICMP_CollectionPropertyDifference collection)
        {
            int itemCount = collection.GetObjectDifferenceCount();

            for (int i = 0; i < itemCount; ++i)
            {
                ICMP_ObjectDifference objDiff = collection.GetObjectDifference(i);
                yield return objDiff;

                // This method does not call ExpandObjectDifferences on the expanded items
                // themselves, so whatever depth the returned list has is the depth that gets
                // grouped.
                ICMP_ObjectDifferenceList expandedList = objDiff.ExpandObjectDifferences(true);
                int expandedItemCount = expandedList.GetCount();
                for (int j = 0; j < expandedItemCount; ++j)
                {
                    yield return expandedList.Get(j);
                }
            }
        }

        /// <summary>
        /// Collects the differences that share one V7 layer ID, keeping the order in which they
        /// were met.
        /// </summary>
        private class LayerGroup
        {
            public uint LayerId { get; set; }
            public string LayerName { get; set; }
            public List<ICMP_ObjectDifference> ObjDiffList { get; } = [];
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_CollectionPropertyDifferenceList GroupByLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_CollectionPropertyDifference argInputChanges)
        {
            Dictionary<uint, LayerGroup> groupByLayer = [];

            // Materializes the flattened sequence so the COM collection is walked only once before
            // grouping.
            var diffs = ExpandObjectDiffCollection(argInputChanges).ToList();
            foreach (ICMP_ObjectDifference diff in diffs)
            {
                // The new-side layer ID is narrowed to a byte, read as a V6 layer and converted to
                // a V7 layer whose ID is the group key. Parents and sub-differences are keyed by
                // their own layers, so a parent and its children can end up in different groups.
                var layer = new PCB.V7_Layer((TV6_Layer)(byte)diff.GetNewLayerId());
                uint layerId = layer.ID;
                // The first difference seen on a layer creates its group and fixes the group's
                // display name from that layer.
                if (!groupByLayer.TryGetValue(layerId, out LayerGroup layerGroup))
                {
                    layerGroup = new LayerGroup
                    {
                        LayerId = layerId,
                        LayerName = layer.Data.ToStringShort(),
                    };

                    groupByLayer[layerId] = layerGroup;
                }

                layerGroup.ObjDiffList.Add(diff);
            }

            var result = new TeldeZa.Contracts.CollectionPropertyDifferenceList();
            // Groups are emitted in ascending V7 layer ID, not in the order the layers first
            // appeared.
            foreach (LayerGroup layerGroup in groupByLayer.Values.OrderBy(i => i.LayerId))
            {
                // The key embeds the numeric ID, so a group whose layer ID is 5 gets the key
                // "LayerId 5" and the layer's short name as its display text.
                var collPropDiff = new Contracts.Differences.CollectionPropertyDifference(
                    $"LayerId {layerGroup.LayerId}",
                    layerGroup.LayerName
                );
                foreach (var diff in layerGroup.ObjDiffList)
                {
                    collPropDiff.AddObjectDifference(diff);
                }

                result.Add(collPropDiff);
            }

            return result;
        }

        private class NetGroup
        {
            public string NetName { get; set; }
            public List<ICMP_ObjectDifference> ObjDiffList { get; } = [];
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_CollectionPropertyDifferenceList GroupByNet([In, MarshalAs(UnmanagedType.Interface)] ICMP_CollectionPropertyDifference argInputChanges)
        {
            Dictionary<string, NetGroup> groupByNet = [];

            var diffs = ExpandObjectDiffCollection(argInputChanges).ToList();
            foreach (ICMP_ObjectDifference diff in diffs)
            {
                // A null net name is mapped to the empty string, so every object without a net
                // lands in one shared group.
                string netName = diff.GetNewNetName() ?? string.Empty;
                if (!groupByNet.TryGetValue(netName, out NetGroup netGroup))
                {
                    netGroup = new NetGroup
                    {
                        NetName = netName,
                    };

                    groupByNet[netName] = netGroup;
                }

                netGroup.ObjDiffList.Add(diff);
            }

            var result = new TeldeZa.Contracts.CollectionPropertyDifferenceList();
            // Groups are sorted with the default string comparer, where the empty string sorts
            // first. Nets "VCC", none and "GND" therefore come out as the empty-name group, then
            // "GND", then "VCC".
            foreach (NetGroup netGroup in groupByNet.Values.OrderBy(i => i.NetName))
            {
                // The no-net group keeps the empty string as its key and gets "No Net" only as
                // display text.
                string displayName = string.IsNullOrEmpty(netGroup.NetName) ? "No Net" : netGroup.NetName;
                var collPropDiff = new Contracts.Differences.CollectionPropertyDifference(netGroup.NetName, displayName);
                foreach (var diff in netGroup.ObjDiffList)
                {
                    collPropDiff.AddObjectDifference(diff);
                }

                result.Add(collPropDiff);
            }

            return result;
        }
    }
}

namespace TeldeZa.Pcb
{
    // ==================================================================================================================
    // This class is used by Comparator to search PCB Objects
    // ==================================================================================================================
    /// <summary>
    /// Provides functionality to searche PCB Objects.
    /// </summary>
    public class PcbObjectFinder : ICMP_PCBObjectFinder
    {
        private IPCB_Board pcbBoard;

        /// <summary>
        /// Maps the handle string from PcbHandles.GetHandle to each indexed primitive, and is
        /// filled together with primsByGuid in Update.
        /// </summary>
        private Dictionary<string, IPCB_Primitive> primsByIdent = [];
        /// <summary>
        /// Maps each indexed primitive's GUID to the primitive, for handles that parse as a GUID.
        /// </summary>
        private Dictionary<System.Guid, IPCB_Primitive> primsByGuid = [];

        /// <summary>
        /// Initializes a new instance of the <see cref="PcbObjectFinder"/> class.
        /// </summary>
        /// <param name="pcbBoard">
        /// PCB Board object.
        /// </param>
        public PcbObjectFinder(IPCB_Board pcbBoard)
        {
            this.pcbBoard = pcbBoard;
        }

        /// <summary>
        /// This method provides currently assigned PCB Board.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public object GetPCBBoard()
        {
            return pcbBoard;
        }

        /// <summary>
        /// This method updates internal cache.
        /// </summary>
        public void Update()
        {
            // Both caches are cleared before the board check, so an Update that throws leaves them
            // empty.
            primsByIdent.Clear();
            primsByGuid.Clear();

            if (pcbBoard is null)
            {
                throw new System.ArgumentNullException("PCB board not assigned");
            }

            var allObjects = pcbBoard.GetBoardObjects2(null, null);

            foreach (var prim in allObjects)
            {
                // Only primitives whose viewable object ID gives a non-empty kind name from
                // DiffHelper are indexed; any other object cannot be found by either lookup.
                if (!string.IsNullOrEmpty(DiffHelper.ToObjectKindName(prim.GetState_ViewableObjectID())))
                {
                    // Indexer assignment is used instead of Add, so a repeated handle or GUID
                    // replaces the earlier entry rather than throwing.
                    primsByIdent[PcbHandles.GetHandle(prim, true)] = prim;
                    primsByGuid[(prim as IPCB_Primitive2).GetGUID()] = prim;
                }
            }
        }

        /// <summary>
        /// This method provides PCB object by identificator which is assigned by method
        /// IPCB_Object.GetHandle().
        /// </summary>
        /// <param name="argObjectHandle">
        /// Identificator which is assigned by method IPCB_Object.GetHandle().
        /// </param>
        /// <returns>
        /// PCB object or NULL if object not found.
        /// </returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        public object FindPCBObject([In, MarshalAs(UnmanagedType.BStr)] string argObjectHandle)
        {
            // The cache is filled lazily. If the board has no indexable objects, it stays empty
            // and every call scans the board again.
            if (primsByIdent.Count == 0)
            {
                // Update if cache is empty.
                Update();
            }

            // The null check comes after the lazy fill, so even a null handle can trigger a board
            // scan.
            if (argObjectHandle is null)
            {
                return null;
            }

            // A string that parses as a GUID is looked up only in the GUID map and is never tried
            // as a plain handle.
            if (System.Guid.TryParse(argObjectHandle, out System.Guid guid))
            {
                return primsByGuid.TryGetValue(guid, out IPCB_Primitive prim2) ? prim2 : null;
            }

            return primsByIdent.TryGetValue(argObjectHandle, out IPCB_Primitive prim1) ? prim1 : null;
        }
    }
}
