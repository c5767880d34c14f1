using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    /// <summary>
    /// Container of map definers that keeps a case-insensitive lookup from designator interface to
    /// definer alongside the child list.
    /// </summary>
    public class SchDataImplementationMap : SchDataContainer, ISchDataImplementationMap
    {
        /// <summary>
        /// Created lazily on the first Add or Insert, so it stays null until then.
        /// </summary>
        private Dictionary<string, ISchDataMapDefiner> mapDefiners;

        public SchDataImplementationMap(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            SetIndexInSheetForSave(0);
        }

        /// <summary>
        /// A definer whose designator interface is already present is ignored, so the first definer
        /// for a key wins.
        /// </summary>
        public void AddMapDefiner(ISchDataMapDefiner mapDefiner)
        {
            // don't add the same designatorInterface over and over.
            if (mapDefiners != null && mapDefiners.ContainsKey(mapDefiner.GetDesignatorInterface()))
            {
                return;
            }

            AddEx(mapDefiner);
        }

        // need to add it to the mapDefiners list as well if it's a mapDefiner
        public override void Add(ISchDataObject child)
        {
            base.Add(child);

            if (mapDefiners == null)
            {
                // OrdinalIgnoreCase means "A1" and "a1" count as the same designator interface.
                mapDefiners = new Dictionary<string, ISchDataMapDefiner>(StringComparer.OrdinalIgnoreCase);
            }

            // A second definer with an existing key still becomes a child but is not indexed, so
            // lookups keep returning the first one.
            if (child is ISchDataMapDefiner mapDefiner && !mapDefiners.ContainsKey(mapDefiner.GetDesignatorInterface()))
            {
                mapDefiners.Add(mapDefiner.GetDesignatorInterface(), mapDefiner);
            }
        }

        // clear out the map definer cache as well
        public override void Clear()
        {
            // The cache is cleared before the children so no lookup can return a definer that is
            // no longer a child.
            mapDefiners?.Clear();

            base.Clear();
        }

        // need to add it to the mapDefiners list as well if it's a mapDefiner
        public override void Insert(ISchDataObject child, int index)
        {
            base.Insert(child, index);

            if (mapDefiners == null)
            {
                mapDefiners = new Dictionary<string, ISchDataMapDefiner>(StringComparer.OrdinalIgnoreCase);
            }

            if (child is ISchDataMapDefiner mapDefiner
                                    && !mapDefiners.ContainsKey(mapDefiner.GetDesignatorInterface()))
            {
                mapDefiners.Add(mapDefiner.GetDesignatorInterface(), mapDefiner);
            }
        }

        // need to remove it from the mapDefiners list as well if it's a mapDefiner
        public override void Remove(ISchDataObject child)
        {
            // Removes by key, so removing a duplicate-key child that was never indexed also drops
            // the indexed definer for that key.
            if (mapDefiners != null && child is ISchDataMapDefiner mapDefiner)
            {
                mapDefiners.Remove(mapDefiner.GetDesignatorInterface());
            }

            base.Remove(child);
        }

        public override void UpdateOwner(ISchDataObjectList list)
        {
            (GetOwnerFromList(list) as ISchDataImplementation)?.SetMap(this);
        }

        public ISchDataMapDefiner FindMapDefiner(string designatorInterface)
        {
            ISchDataMapDefiner mapDefiner = null;
            // TryGetValue leaves mapDefiner null on a miss, and a null cache also yields null.
            mapDefiners?.TryGetValue(designatorInterface, out mapDefiner);
            return mapDefiner;
        }

        /// <summary>
        /// Example: pins "1","2" with "1" mapped to "A" and "2" unmapped give "(1:A),(2:2)".
        /// </summary>
        public string MapAsString(IEnumerable<string> pins)
        {
            return string.Join(",",
                pins.Select(pin => $"({pin}:{GetImplementationDesignatorsAsString(pin)})"));
        }

        public string GetImplementationDesignatorsAsString(string designatorInterface)
        {
            var mapDefiner = FindMapDefiner(designatorInterface);

            // An unmapped pin maps to itself.
            if (mapDefiner == null) { return designatorInterface; }

            return mapDefiner.GetImplementationDesignatorList().ExportToString();
        }

        public override bool HandleNeeded()
        {
            return false;
        }
    }
}
