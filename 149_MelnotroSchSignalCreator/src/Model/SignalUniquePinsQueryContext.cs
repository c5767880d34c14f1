/*
 * Provides reusable scratch state for one unique-pins query at a time. BeginQuery prepares a pin
 * buffer and a map from designator to first pin, both keyed case-insensitively. Callers then
 * record pins and per-designator component id lists, and EndQuery clears the maps. BeginQuery must
 * come first, because AddFirstOccurrence, AddPin and GetPins use fields that stay null until then.
 * Component id lists are pooled: EndQuery and BeginQuery clear them onto a free list, and later
 * lookups reuse them.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.SignalCreator.Model
{
    /// <remarks>
    /// We use dictionary “Designator” -> “Components Ids” to check if unique pin is unique.
    /// </remarks>
    public class SignalUniquePinsQueryContext
    {
        private ObjectInfoCollection<PinInfo> pinsBuffer;
        private Dictionary<string, PinInfo> pinsFirstOccurrences;
        private Dictionary<string, List<Layer3Id>> pinDesignatorToComponentsIds;
        private List<List<Layer3Id>> freeComponentsIdsLists;


        /// <summary>
        /// The buffer is created on the first call and cleared and grown on later calls. The
        /// first-occurrence map is only created or grown here; it is emptied by EndQuery.
        /// </summary>
        public void BeginQuery(int pinsBufferCapacity)
        {
            if (pinsBuffer is null)
            {
                pinsBuffer = new ObjectInfoCollection<PinInfo>(pinsBufferCapacity);
            }
            else
            {
                pinsBuffer.Clear();
                pinsBuffer.EnsureCapacity(pinsBufferCapacity);
            }

            if (pinsFirstOccurrences is null)
            {
                pinsFirstOccurrences = new Dictionary<string, PinInfo>(pinsBufferCapacity, StringComparer.OrdinalIgnoreCase);
            }
            else
            {
                pinsFirstOccurrences.EnsureCapacity(pinsBufferCapacity);
            }

            ClearPinDesignatorToComponentsIds();
        }

        /// <summary>
        /// If the designator is unseen, it stores the pin, sets the out value to null and returns
        /// true. Otherwise it returns false and the out value is the first pin stored. For example,
        /// "A1" and then "a1" gives false for the second, with the "A1" pin.
        /// </summary>
        public bool AddFirstOccurrence(PinInfo pin, string pinDesignator, out PinInfo pinFirstOccurrence)
        {
            if (!pinsFirstOccurrences.TryGetValue(pinDesignator, out pinFirstOccurrence))
            {
                pinsFirstOccurrences.Add(pinDesignator, pin);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The map is created lazily with capacity 17. Designators that differ only in case share
        /// one list, which callers fill directly. A new entry takes a pooled list.
        /// </summary>
        public List<Layer3Id> GetPinDesignatorToComponentsIdsList(string pinDesignator)
        {
            pinDesignatorToComponentsIds ??= new Dictionary<string, List<Layer3Id>>(capacity: 17, StringComparer.OrdinalIgnoreCase);

            if (!pinDesignatorToComponentsIds.TryGetValue(pinDesignator, out var componentsIds))
            {
                componentsIds = GetOrCreateComponentsIdsList();
                pinDesignatorToComponentsIds.Add(pinDesignator, componentsIds);
            }

            return componentsIds;
        }

        public void AddPin(PinInfo pin)
        {
            pinsBuffer.Add(pin);
        }

        /// <summary>
        /// Returns the live buffer, not a copy, and the next BeginQuery clears it.
        /// </summary>
        public ObjectInfoCollection<PinInfo> GetPins() => pinsBuffer;

        /// <summary>
        /// Leaves the pins buffer intact, so GetPins stays readable until the next BeginQuery.
        /// </summary>
        public void EndQuery()
        {
            pinsFirstOccurrences?.Clear();

            ClearPinDesignatorToComponentsIds();
        }

        /// <summary>
        /// Every list goes back to the pool before the map is cleared. Lists handed out earlier are
        /// therefore emptied and may be reused by the next query.
        /// </summary>
        private void ClearPinDesignatorToComponentsIds()
        {
            if (pinDesignatorToComponentsIds is not null)
            {
                foreach (var pair in pinDesignatorToComponentsIds)
                {
                    AddFreeComponentsIdsList(pair.Value);
                }
                pinDesignatorToComponentsIds.Clear();
            }
        }

        /// <summary>
        /// Takes the last pooled list, so RemoveAt shifts nothing. With an empty pool it allocates
        /// a new list with capacity 4.
        /// </summary>
        private List<Layer3Id> GetOrCreateComponentsIdsList()
        {
            if (freeComponentsIdsLists is not null && freeComponentsIdsLists.Count > 0)
            {
                int idx = freeComponentsIdsLists.Count - 1;
                var res = freeComponentsIdsLists[idx];
                freeComponentsIdsLists.RemoveAt(idx);

                return res;
            }

            return new List<Layer3Id>(capacity: 4);
        }

        private void AddFreeComponentsIdsList(List<Layer3Id> list)
        {
            freeComponentsIdsLists ??= new List<List<Layer3Id>>(capacity: 10);

            // Clearing before pooling means a reused list starts empty.
            list.Clear();
            freeComponentsIdsLists.Add(list);
        }
    }
}
