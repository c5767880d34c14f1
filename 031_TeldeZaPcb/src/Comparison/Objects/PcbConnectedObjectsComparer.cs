/*
 * Compares two connections through the primitives they contain. Each side's primitives are first
 * filtered, leaving out route objects, primitives with no comparer or match method, and repeats of
 * a first match key. The rest are paired within groups of the same viewable object ID, and each
 * pair is compared by the primitive's own comparer with "UnionIndex" treated as ignored. Removed
 * and added entries that turn out equal are merged into one unchanged entry. If any change
 * remains, every entry, sorted by handle, becomes part of the "Items" collection difference, and
 * the result also carries the base and target net names and handles.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Connections;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using Basic;
using RT_Comparison.Interfaces;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbConnectedObjectsComparer<TObj> : PcbObjectComparer<TObj> where TObj : WideConnection
    {
        /// <summary>
        /// Property names that CompareItems hides from the per-primitive comparers while they
        /// compare contained primitives, through the callback IsPropertyIgnoredForConnectedObjects.
        /// </summary>
        private HashSet<string> IgnoredProperties = new HashSet<string> { "UnionIndex" };

        public PcbConnectedObjectsComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }
        protected override string GetKind(TObj obj) => "ConnectedObjects";
        protected override string GetDisplayKind(TObj obj) => "Connection";
        protected override string GetDisplayNet(TObj obj) => obj.NetName;
        protected override string GetDisplayLayers(TObj obj)
        {
            // The board is taken from the first non-route primitive, even a top overlay one. If
            // every primitive is a route object, the board stays null, no layers are collected,
            // and the result is an empty string.
            IPCB_Board ownerBoard = null;
            HashSet<TV7_Layer> layers = new HashSet<TV7_Layer>();
            foreach (IPCB_Primitive prim in obj.Primitives)
            {
                if (prim.GetState_ObjectID() == TObjectId.eRouteObject)
                    continue;

                // Top overlay primitives are left out of the layer list. The HashSet keeps each V7
                // layer once, so two tracks on the same layer produce one name.
                if (prim.GetState_Layer() != TV6_Layer.eV6_TopOverlay)
                    layers.Add(prim.GetState_V7Layer());

                if (ownerBoard == null)
                    ownerBoard = prim.GetState_Board();
            }

            var layerNames = layers.Select(l => EdpHelper.GetLayerName(ownerBoard, l));
            return string.Join(", ", layerNames);
        }
        protected override string GetName(TObj obj) => obj.Name;
        protected override string GetHandle(TObj obj) => obj.Handle;
        protected override bool DoAddPropertiesForRemoved() => true;
        private void RemoveDuplicatedChanges(List<ObjectDifference> diffList)
        {
            // for attached objects, there could be a situation when a moved object is replaced with equal, 
            // but not moved object instead of trying to move it to the new position.
            // In this situation here will be two objects: one removed another added, e.g. matched by the 
            // handle. Here we eleminate such pairs:
            for (int j = diffList.Count - 1; j >= 0; j--)
            {
                if (diffList[j].ChangesKind == TCMP_ChangesKind.Removed)
                {
                    // The inner scan walks all entries from the end. Once a matching added entry
                    // has been handled, the break leaves this removed entry. Removing index j only
                    // shifts entries above j, and the outer loop moves on below j, so no unvisited
                    // entry is skipped.
                    for (int k = diffList.Count - 1; k >= 0; k--)
                    {
                        if (j != k &&
                            diffList[j].ObjectKind == diffList[k].ObjectKind &&
                            diffList[k].ChangesKind == TCMP_ChangesKind.Added &&
                            diffList[j].DisplayText == diffList[k].DisplayText)
                        {
                            // The comparer is chosen from the removed entry's base object. If
                            // there is none, or the two objects still differ, both entries stay as
                            // they are.
                            var comparer = Parent.GetObjectComparer(diffList[j].BaseObject as IPCB_Primitive);
                            if (comparer != null)
                            {
                                ObjectDifference diff = comparer.Compare(
                                    diffList[j].BaseObject, diffList[k].TargetObject);
                                if (diff is null)
                                {
                                    // For example, given [Removed A, Added A'] with the same kind
                                    // and display text where comparing A against A' finds nothing,
                                    // the list becomes [A' NotChanged].
                                    diffList[k].SetChangesKind(TCMP_ChangesKind.NotChanged);
                                    diffList.RemoveAt(j);
                                    break;
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// The primitives are yielded lazily, so the filtering runs when ToList enumerates them. A
        /// null connection yields nothing. Only the first primitive for each key is kept: if two
        /// pads both produce key "K", only the first one reaches matching.
        /// </summary>
        protected IEnumerable<IPCB_Primitive> GetContainedObjectsSkipDuplicates(TObj obj)
        {
            if (obj == null)
                yield break;

            HashSet<string> usedKeys = new HashSet<string>();
            foreach (IPCB_Primitive prim in obj.Primitives)
            {
                if (prim.GetState_ObjectID() == TObjectId.eRouteObject)
                    continue;

                var comparer = Parent.GetObjectComparer(prim);
                // Only the first matching method of the primitive's comparer provides the key used
                // to detect duplicates. A primitive whose comparer or provider is missing is
                // silently dropped.
                GetMatchKeyDelegate key = comparer?.MatchingMethodsProvider?.Methods.FirstOrDefault();
                if (key != null)
                {
                    string keyStr = key(prim);
                    if (!usedKeys.Contains(keyStr))
                    {
                        usedKeys.Add(keyStr);
                        yield return prim;
                    }
                }
            }
        }

        private bool IsPropertyIgnoredForConnectedObjects(string propName) 
        { 
            return IgnoredProperties.Contains(propName); 
        }

        protected override CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
        {
            // Grouping by viewable object ID means only primitives of the same kind are matched
            // against each other, and each group uses the matching methods of its own comparer.
            TViewableObjectID getGroupKey(IPCB_Primitive item)
            {
                return item.GetState_ViewableObjectID();
            }

            CollectionPropertyDifference diff = null;
            List<IPCB_Primitive> list1 = GetContainedObjectsSkipDuplicates(obj1).ToList();
            List<IPCB_Primitive> list2 = GetContainedObjectsSkipDuplicates(obj2).ToList();
            IEnumerable<ObjectPair<IPCB_Primitive>> matches = new ObjectGroupsMatcher<IPCB_Primitive, TViewableObjectID>(
                getGroupKey, (TViewableObjectID groupKey) => Parent.GetObjectComparer(groupKey)?.MatchingMethodsProvider).Match(list1, list2);
            List<ObjectDifference> diffList = new List<ObjectDifference>();
            foreach (ObjectPair<IPCB_Primitive> pair in matches)
            {
                // In an unmatched pair one side is null, so the comparer is picked from whichever
                // object exists.
                IObjectComparer comparer = Parent.GetObjectComparer(pair.Obj1 ?? pair.Obj2);
                // The comparer's current ignore callback is saved, swapped for the
                // connected-objects filter during Compare, and restored in finally. This keeps the
                // shared comparer's previous behaviour even if Compare throws.
                IsPropertyIgnoredFunc callback = comparer.GetIsPropertyIgnoredCallback();
                try
                {
                    comparer.SetIsPropertyIgnoredCallback(IsPropertyIgnoredForConnectedObjects);
                    ObjectDifference cmpDiff = comparer.Compare(pair.Obj1, pair.Obj2);
                    // A null result means no difference. An explicit NotChanged entry is built
                    // from Obj1 so that, when the collection difference is produced, unchanged
                    // items are listed alongside the changed ones.
                    if (cmpDiff is null)
                        cmpDiff = new ObjectDifference(
                            comparer.GetName(pair.Obj1),
                            comparer.GetDisplayText(pair.Obj1),
                            comparer.GetHandle(pair.Obj1),
                            comparer.GetGroup(pair.Obj1),
                            comparer.GetKind(pair.Obj1),
                            TCMP_ChangesKind.NotChanged);
                    diffList.Add(cmpDiff);
                }
                finally
                {
                    comparer.SetIsPropertyIgnoredCallback(callback);
                }

            }

            RemoveDuplicatedChanges(diffList);

            // If every entry is NotChanged, diff stays null and the two connections count as
            // having equal items.
            if (diffList.Any(c => c.ChangesKind != TCMP_ChangesKind.NotChanged))
            {
                // Sorting by handle makes the order of items independent of the order in which the
                // matcher returned the pairs.
                diffList.Sort((ObjectDifference d1, ObjectDifference d2) => d1.Handle.CompareTo(d2.Handle));

                foreach (var c in diffList)
                    AddCollectionPropertyDifference(ref diff, c, "Items");
            }
            return diff;
        }
        protected override ObjectDifference Compare(TObj obj1, TObj obj2)
        {
            // Net names and handles are added only when the base comparison reports a difference.
            // For an added or removed connection, the missing side stays null.
            ObjectDifference diff = base.Compare(obj1, obj2);
            if (diff is not null)
            {
                diff.NetName_Base = obj1?.NetName; ;
                diff.NetName_Target = obj2?.NetName;
                diff.NetHandle_Base = obj1?.NetHandle;
                diff.NetHandle_Target = obj2?.NetHandle;
            }
            return diff;
        }
        public override void RegisterProperties()
        {
            base.RegisterProperties();
        }
    }
}
