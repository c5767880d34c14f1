/*
 * Keeps harness definitions in a TStringList keyed by harness ID, sorted and by default ignoring
 * duplicate names, with each definition stored as its entry's object. Lookups go through the
 * list's Find, and index-based access returns null outside 0..Count-1.
 */
using DXP;

using Melnotro.WorkspaceManager.Core;
using TDuplicates = DXP.Types.TDuplicates;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class HarnessDefinitions_List : AbstractObject
    {
        protected TStringList fHarnessDefinitions;

        public HarnessDefinitions_List()
            : base(null)
        {
          fHarnessDefinitions = new TStringList();
          fHarnessDefinitions.Duplicates = TDuplicates.dupIgnore;
          fHarnessDefinitions.Sorted = true;
        }

    public int Count
        {
            get { return fHarnessDefinitions.Count; }
        }

        /// <summary>
        /// Changing this after entries exist changes how later adds treat repeated names;
        /// HarnessDefinitions_Abstract sets it to accept them for its duplicate list.
        /// </summary>
        public TDuplicates Duplicates
        {
            get { return fHarnessDefinitions.Duplicates; }
            set { fHarnessDefinitions.Duplicates = value; }
        }

        public void FreeAndClearOwnHarnessDefinitions()
        {
            // Removes all entries; the ?. skips a null list.
            fHarnessDefinitions?.Clear();
        }

        public HarnessDefinition? HarnessDefinition_ByType(string aType)
        {
            int index = 0;
            if (Find(aType, ref index))
                return HarnessDefinition_ByIndex(index);

            return null;
        }

        protected bool Find(string aValue, ref int aIndex)
        {
            return fHarnessDefinitions.Find(aValue, ref aIndex);
        }

        /// <summary>
        /// Returns null for out-of-range indexes, including -1.
        /// </summary>
        public HarnessDefinition? HarnessDefinition_ByIndex(int aIndex)
        {
            if (aIndex >= 0 && aIndex < Count)
                return (HarnessDefinition)fHarnessDefinitions.Objects[aIndex];

            return null;
        }

        public int AddObject(string s, HarnessDefinition aObject)
        {
            return fHarnessDefinitions.AddObject(s, aObject);
        }

        /// <summary>
        /// Walks from the end so that deleting index i does not shift the indexes still to be
        /// checked; owners are compared with ==.
        /// </summary>
        public virtual void FreeAndClearHarnessDefinitionsByTheirOwner(Connective aOwnerDocument)
        {
            for (int i = fHarnessDefinitions.Count - 1; i >= 0; i--)
                if (((HarnessDefinition)fHarnessDefinitions.Objects[i]!).OwnerDocument == aOwnerDocument)
                    fHarnessDefinitions.Delete(i);
        }
    }
}
