/*
 * Groups net items by the blankets that cover them on their schematic, keyed by blanket id plus
 * the net item's hierarchy path. Derived collectors call CheckIfIsPartOfBlankets for each net item
 * they build, and the finished map is read through GetBlanketHIdToNetItems. The blanket ids found
 * for an object id are cached on the first call. Later calls for the same object id, for example
 * the same object under another hierarchy path, reuse those ids without testing geometry again.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.Collectors
{
    public abstract class BaseAdaptersCollector
    {
        protected readonly IProjectAdapter ProjectAdapter;
        protected readonly NetItemsIdsProvider NetItemsIdsProvider;

        /// <summary>
        /// Each list grows in the order CheckIfIsPartOfBlankets is called. One net item can appear
        /// under several blanket keys when blankets overlap.
        /// </summary>
        private readonly Dictionary<HierarchyObjId, List<NetItemAdapter>> blanketHIdToNetItems = new();
        /// <summary>
        /// Cache keyed by object id alone, without hierarchy path. Only the locations passed on the
        /// first call for an id decide its blankets.
        /// </summary>
        private readonly Dictionary<Layer2Id, List<Layer2Id>> objectIdToBlanketsIds = new();


        protected BaseAdaptersCollector(
            IProjectAdapter projectAdapter,
            CompiledData compiledData)
        {
            ProjectAdapter = projectAdapter;
            NetItemsIdsProvider = new NetItemsIdsProvider(compiledData.Project, compiledData.Hierarchies, compiledData.ProjectOptions, compiledData.DifferentialPairNameResolver, compiledData.HierarchyMode);
        }


        /// <summary>
        /// Returns the live field rather than a copy, so later CheckIfIsPartOfBlankets calls change
        /// what callers already hold.
        /// </summary>
        public IReadOnlyDictionary<HierarchyObjId, List<NetItemAdapter>> GetBlanketHIdToNetItems()
        {
            return blanketHIdToNetItems;
        }


        /// <summary>
        /// location2 lets an item with two points, such as one with two ends, match a blanket that
        /// covers either point.
        /// </summary>
        protected void CheckIfIsPartOfBlankets(NetItemAdapter netItem, Point location1, Point? location2 = default)
        {
            void AssignNetItemToBlanket(Layer2Id blanketId)
            {
                var blanketHId = new HierarchyObjId(blanketId, netItem.HierarchyPath);
                if (!blanketHIdToNetItems.TryGetValue(blanketHId, out var blanketNetItems))
                {
                    blanketHIdToNetItems.Add(blanketHId, blanketNetItems = []);
                }
                blanketNetItems.Add(netItem);
            }

            // Info.Value assumes Info has a value; the same id also selects the schematic searched
            // below.
            var objectId = netItem.Info.Value.Id;
            if (objectIdToBlanketsIds.TryGetValue(objectId, out var blanketsIds))
            {
                foreach (var blanketId in blanketsIds)
                {
                    AssignNetItemToBlanket(blanketId);
                }
            }
            else
            {
                // The empty list is stored before the scan so that an object covered by no blanket
                // is cached too. Its later calls take the first branch and loop zero times.
                objectIdToBlanketsIds.Add(objectId, blanketsIds = []);

                var schematic = ProjectAdapter.Schematics.Get(netItem.Info.Value.GetSchematicId());
                foreach (var blanket in schematic.GetBlankets())
                {
                    if (blanket.IsPointPartOfBlanket(location1) || (location2.HasValue && blanket.IsPointPartOfBlanket(location2.Value)))
                    {
                        var blanketId = blanket.Id;
                        blanketsIds.Add(blanketId);
                        AssignNetItemToBlanket(blanketId);
                    }
                }
            }
        }
    }
}
