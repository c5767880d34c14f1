/*
 * Presents a connection definition between two harness entries as ISdConnectionDefinition. It
 * exposes the ids and names of both entries, the harness names of the owning harness definition,
 * and an indexed view over the entry-name pairs in Connections. Callers read GetConnectionCount
 * first and then fetch each pair by index through GetConnection, which fills two ref strings
 * instead of returning a tuple.
 */
using System;
using System.Linq;

using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class ConnectionEntriesConnectionDefinitionAdapter : BaseAdapter<ConnectionEntriesConnectionDefinition>,
                                                                  ISdConnectionDefinition
    {
        internal ConnectionEntriesConnectionDefinitionAdapter(ConnectionEntriesConnectionDefinition adaptedObject)
            : base(adaptedObject)
        {
        }

        public int GetSdId()
        {
            return AdaptedObject.Id;
        }

        public string GetHarnessNames()
        {
            return HarnessDefinitionHelper.GetHarnessDesignators((HarnessDefinition)AdaptedObject.Owner);
        }

        public int GetEntry1()
        {
            return AdaptedObject.Entry1;
        }

        public string GetEntry1Name()
        {
            return AdaptedObject.Entry1Name;
        }

        public int GetEntry2()
        {
            return AdaptedObject.Entry2;
        }

        public string GetEntry2Name()
        {
            return AdaptedObject.Entry2Name;
        }

        public int GetConnectionCount()
        {
            return AdaptedObject.Connections.Count;
        }

        /// <summary>
        /// For an index outside 0..Count-1 (e.g. -1, or Count itself) this returns false and leaves
        /// both ref arguments as the caller passed them. Otherwise it copies the two names of the
        /// pair at that position, found with ElementAt, and returns true.
        /// </summary>
        public bool GetConnection(int argIndex,
                                  ref string argEntry1,
                                  ref string argEntry2)
        {
            if (argIndex < 0 || argIndex >= AdaptedObject.Connections.Count)
            {
                return false;
            }

            (string entryOne, string entryTwo) = AdaptedObject.Connections.ElementAt(argIndex);
            argEntry1 = entryOne;
            argEntry2 = entryTwo;
            return true;
        }
    }
}
