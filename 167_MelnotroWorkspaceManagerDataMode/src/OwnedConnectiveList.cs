/*
 * Keeps connectives in a lazily created AdvancedList, wrapping each one in a ListItem that records
 * its owning list and whether the subclass's IsOwned accepted it when it was added. Sorting goes
 * through the static CompareItemsByObjectKind, which unwraps both items and applies the compare
 * function given to the constructor. Remove sets matching slots to null instead of deleting them,
 * and ForEach skips such null slots.
 */
using Melnotro.Dxp.Classes;
using DXP;
using static DXP.Types;
using WS_DocumentWorkspace;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal abstract class OwnedConnectiveList : AbstractObject
    {
        protected abstract bool IsOwned(Connective connective);
        private class ListItem
        {
            public Connective Connective { get; set; }
            public OwnedConnectiveList Owner { get; set; }
            public bool Owned { get; set; }
        }

        private CompareFunction fCompareFunction { get; }
        private TDuplicates fDuplicates { get; }
        private AdvancedList fList { get; set; }

        protected OwnedConnectiveList(Connective aDocument, CompareFunction aCompareFunction, TDuplicates aDuplicates) : base(aDocument)
        {
            fCompareFunction = aCompareFunction;
            fDuplicates = aDuplicates;
        }


        public void FreeAll()
        {
            fList = null;
        }


        public void ForEach(System.Action<object> action)
        {
            fList?.ForEach(item => { if (item != null) action(((ListItem)item).Connective); });
        }

        public int Count => fList?.Count ?? 0;
        public Connective this[int index] => fList == null ? null : ((ListItem)fList[index]).Connective;

        public void Add(Connective connective)
        {
            // The first Add builds the list when none exists yet, or after FreeAll or DeleteAll
            // dropped it; until then Count is 0 and the indexer returns null.
            if (fList == null)
            {
                fList = CreateListInstance();
            }
            
            ListItem listItem = new ListItem();
            listItem.Connective = connective;
            listItem.Owner = this;
            listItem.Owned = IsOwned(connective);
            fList.Add(listItem);
        }

        protected virtual AdvancedList CreateListInstance()
        {
            return new AdvancedList(CompareItemsByObjectKind, fDuplicates, 0, 0);
        }

        private static int CompareItemsByObjectKind(object object1, object object2)
        {
            ListItem item1 = (ListItem)object1;
            ListItem item2 = (ListItem)object2;

            // The Owner stored on each item lets this static comparer reach the instance's compare
            // function; item1's owner supplies it for both sides.
            return item1.Owner.fCompareFunction(item1.Connective, item2.Connective);
        }

        /// <summary>
        /// Clears the specified connective from the list and returns its index.
        /// </summary>
        public int Remove(Connective aConnective)
        {
            int index = -1;

            if (fList == null || aConnective == null)
                return index;

            // The loop does not stop at the first match. Every slot holding aConnective is set to
            // null and the last such index is returned: with matches at 1 and 3, both are cleared
            // and 3 comes back. No match, a null argument or no list give -1.
            for (int i = 0, n = fList.Count; i < n; i++)
            {
                if (((ListItem) fList[i])?.Connective == aConnective)
                {
                    index = i;
                    fList[i] = null;
                }
            }

            return index;
        }

        public void Pack()
        {
            fList?.Pack();
        }

        public void DeleteAll()
        {
            fList = null;
        }
    }


}
