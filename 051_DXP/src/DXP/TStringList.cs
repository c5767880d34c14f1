/*
 * Keeps an array-backed list of string and object pairs with explicit capacity growth, an optional
 * sorted mode, a duplicates policy and a choice of case-sensitive or case-insensitive comparison.
 * Insertions go through AddObject or InsertObject into InsertItem, which grows the array and
 * shifts the tail. In sorted mode, AddObject uses the binary search in Find to choose the slot,
 * and inserting at a given index or overwriting a string is refused. Edits and sorting are wrapped
 * in Changing and Changed, which raise OnChanging and OnChange only while the inherited update
 * count is zero. With OwnsObjects set, Delete, Clear and Dispose dispose removed objects that
 * derive from Disposable.
 */
using Melnotro.Dxp.Classes;
using System;

namespace DXP
{
    public partial class TStringList : TStrings
    {
        /// <summary>
        /// Its length always equals fCapacity. Only the first fCount slots hold items.
        /// </summary>
        private TStringItem[] fList;
        private int fCount;
        private int fCapacity;
        private bool fSorted;
        private Types.TDuplicates fDuplicates;
        private bool fCaseSensitive;
        private Types.TNotifyEvent fOnChange;
        private Types.TNotifyEvent fOnChanging;
        private bool fOwnsObject;

        public TStringList() : this(false)
        {
        }

        public TStringList(bool ownsObjects)
        {
            fList = Array.Empty<TStringItem>();
            fOwnsObject = ownsObjects;
        }

        /// <summary>
        /// Event handlers are dropped first, so tearing down raises no notifications. Owned objects
        /// are collected before SetCapacity(0) discards the array, and they are disposed only after
        /// the list is empty.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            object[] tmpObjects = Array.Empty<object>();

            fOnChange = null;
            fOnChanging = null;

            if (OwnsObjects)
            {
                tmpObjects = new object[fCount];
                for (int i = 0; i < fCount; i++)
                {
                    tmpObjects[i] = fList[i].FObject;
                }
            }

            base.Dispose(disposing);
            fCount = 0;
            SetCapacity(0);
            int tmpCount = tmpObjects.Length;
            if (tmpCount > 0)
            {
                for (int i = 0; i < tmpCount; i++)
                {
                    if (tmpObjects[i] is Disposable tmpDisposable)
                        tmpDisposable.Dispose();
                }
            }
        }

        /// <summary>
        /// TStringItem is a struct, so refs into the array swap the fields in place. No bounds
        /// checks or notifications happen here; Exchange and QuickSort supply those.
        /// </summary>
        private void ExchangeItems(int index1, int index2)
        {

            ref TStringItem tmpItem1 = ref fList[index1];
            ref TStringItem tmpItem2 = ref fList[index2];
            RtUtils.Swap(ref tmpItem1.FString, ref tmpItem2.FString);
            RtUtils.Swap(ref tmpItem1.FObject, ref tmpItem2.FObject);
        }

        private void Grow()
        {
            int tmpDelta;

            // Grows by 4 up to capacity 8, by 16 up to 64, then by a quarter. From empty this
            // gives 4, 8, 12, 28, 44, 60, 76, 95.
            if (fCapacity > 64) tmpDelta = fCapacity / 4;
            else if (fCapacity > 8) tmpDelta = 16;
            else tmpDelta = 4;

            SetCapacity(fCapacity + tmpDelta);
        }

        /// <summary>
        /// Sorts by index through sCompare, so the pivot is tracked as an index p. When a swap
        /// moves the pivot item, p follows it to its new slot. The smaller side is sorted by
        /// recursion and the larger one by the outer loop, which keeps recursion depth low.
        /// </summary>
        private void QuickSort(int l, int r, TStringListSortCompare sCompare)
        {
            if (l >= r) return;
            do
            {
                // 2 elements only
                if (r - l == 1)
                {
                    if (sCompare(this, l, r) > 0)
                    {
                        ExchangeItems(l, r);
                    }
                    break;
                }

                // n elements
                int i = l;
                int j = r;
                int p = (l + r) >> 1;
                do
                {
                    while (sCompare(this, i, p) < 0) i++;
                    while (sCompare(this, j, p) > 0) j--;
                    if (i <= j)
                    {
                        if (i != j) ExchangeItems(i, j);
                        if (p == i)
                            p = j;
                        else if (p == j)
                            p = i;
                        i++;
                        j--;
                    }
                } while (i <= j);

                if (j - l < r - i)
                {
                    if (i < r) QuickSort(i, r, sCompare);
                    r = j;
                }
                else
                {
                    if (l < j) QuickSort(l, j, sCompare);
                    l = i;
                }
            } while (l < r);
        }

        private void SetSorted(bool value)
        {
            if (fSorted != value)
            {
                // Sort runs before fSorted is set, because CustomSort does nothing while the list
                // is already marked sorted.
                if (value) Sort();
                fSorted = value;
            }
        }

        private void SetCaseSensitive(bool value)
        {
            if (value != fCaseSensitive)
            {
                fCaseSensitive = value;
                if (Sorted)
                {
                    // Switching Sorted off and on forces a full re-sort with the new comparison.
                    // An unsorted list is left in its current order.
                    Sorted = false;
                    Sorted = true;
                }
            }
        }

        protected virtual void Changed()
        {
            // Inside a BeginUpdate/EndUpdate-style block the update count is nonzero, so per-edit
            // notifications are held back.
            if (fUpdateCount == 0)
                fOnChange?.Invoke(this);
        }

        protected virtual void Changing()
        {
            if (fUpdateCount == 0)
                fOnChanging?.Invoke(this);
        }

        protected override string Get(int index)
        {
            // Only the upper bound is checked here; a negative index reaches the array indexer.
            if (index >= fCount)
                Error("List index out of bounds ({0})", index);
            return fList[index].FString;
        }

        protected override int GetCapacity()
        {
            return fCapacity;
        }

        protected override int GetCount()
        {
            return fCount;
        }

        protected override object GetObject(int index)
        {
            if (index >= fCount)
                Error("List index out of bounds ({0})", index);
            return fList[index].FObject;
        }

        protected override void Put(int index, string s)
        {
            // Writing a string into a sorted list could break its order, so it is reported as not
            // allowed.
            if (Sorted)
                Error("Operation not allowed on sorted list", 0);
            if (index >= fCount)
                Error("List index out of bounds ({0})", index);
            Changing();
            fList[index].FString = s;
            Changed();
        }

        protected override void PutObject(int index, object aObject)
        {
            if (index >= fCount)
                Error("List index out of bounds ({0})", index);
            Changing();
            fList[index].FObject = aObject;
            Changed();
        }

        protected override void SetCapacity(int newCapacity)
        {
            // Capacity may not drop below the item count. When it grows, only the existing slots
            // are copied into the new array.
            if (newCapacity < fCount)
                Error("List capacity out of bounds ({0})", newCapacity);

            if (newCapacity != fCapacity)
            {
                TStringItem[] tmpList = new TStringItem[newCapacity];
                int tmpCount = Math.Min(fList.Length, newCapacity);
                for (int i = 0; i < tmpCount; i++)
                {
                    tmpList[i] = fList[i];
                }

                fList = tmpList;
                fCapacity = newCapacity;
            }
        }

        protected override void SetUpdateState(bool updating)
        {
            // Fires Changing when an update begins and Changed when it ends, matching the per-edit
            // events that were held back.
            if (updating)
                Changing();
            else
                Changed();
        }

        public override int CompareStrings(string s1, string s2)
        {
            // The case-sensitive path uses String.Compare, which is culture-sensitive. The other
            // path goes through StringUtils.CompareText.
            if (CaseSensitive)
                return String.Compare(s1, s2);

            return StringUtils.CompareText(s1, s2);
        }

        /// <summary>
        /// Shifts the tail right by one before writing; for example, with 3 items, inserting at 1
        /// moves items 1..2 to 2..3. Grow runs first so the slot after the last item exists.
        /// </summary>
        protected virtual void InsertItem(int index, string s, object aObject)
        {
            Changing();
            if (fCount == fCapacity) Grow();
            if (index < fCount)
            {
                MoveArray(index, index + 1, fCount - index);
            }
            fList[index].FObject = aObject;
            fList[index].FString = s;
            fCount++;
            Changed();
        }

        public override int Add(string s)
        {
            return AddObject(s, null);
        }

        public override int AddObject(string s, object aObject)
        {
            int tmpIndex = 0;
            // An unsorted list always appends. A sorted list inserts at the position Find returns.
            if (!Sorted)
            {
                tmpIndex = fCount;
            }
            else
            {
                if (Find(s, ref tmpIndex))
                {
                    // With dupIgnore, the index of the existing string is returned and nothing is
                    // inserted. With dupAccept, the new string goes in front of its equal run.
                    if (Duplicates == Types.TDuplicates.dupIgnore)
                        return tmpIndex;
                    else if (Duplicates == Types.TDuplicates.dupError)
                        Error("String list does not allow duplicates", 0);
                }
            }
            InsertItem(tmpIndex, s, aObject);
            return tmpIndex;
        }

        public override void Clear()
        {
            object[] tmpObjects = Array.Empty< object>();

            // An empty list is left alone and raises no notifications.
            if (fCount != 0)
            {
                Changing();
                if (OwnsObjects)
                {
                    tmpObjects = new object[fCount];
                    for (int i = 0; i < fCount; i++)
                    {
                        tmpObjects[i] = fList[i].FObject;
                    }
                }
                // The count is reset before the array is dropped. Owned objects are disposed only
                // after the list is empty.
                fCount = 0;
                SetCapacity(0);
                int tmpCount = tmpObjects.Length;
                if (tmpCount > 0)
                {
                    for (int i = 0; i < tmpCount; i++)
                    {
                        if (tmpObjects[i] is Disposable tmpDisposable)
                            tmpDisposable.Dispose();
                    }
                }
                Changed();
            }
        }

        public override void Delete(int index)
        {
            if (index < 0 || index >= fCount)
                Error("List index out of bounds ({0})", index);

            Changing();

            object tmpObject;
            // The owned object is captured before MoveArray overwrites the slot.
            if (OwnsObjects)
                tmpObject = fList[index].FObject;
            else
                tmpObject = null;

            fCount--;
            if (index < fCount)
            {
                MoveArray(index + 1, index, fCount - index);

                // allow garbage collector to have data refered by the last item only if its array slot has been shifted over by the earlier call MoveArray
                fList[fCount].FString = string.Empty;
                fList[fCount].FObject = null;
            }

            // Disposal happens after the item is already out of the list, and before Changed
            // fires.
            if (tmpObject is Disposable tmpDisposable)
                tmpDisposable.Dispose();

            Changed();
        }

        public override void Exchange(int index1, int index2)
        {
            if (index1 < 0 || index1 >= fCount)
                Error("List index out of bounds ({0})", index1);
            if (index2 < 0 || index2 >= fCount)
                Error("List index out of bounds ({0})", index2);

            Changing();
            ExchangeItems(index1, index2);
            Changed();
        }

        /// <summary>
        /// Binary search over the list's current order, so it is meaningful only for a sorted list.
        /// It returns whether s is present, and sets index to the match or to the insertion point.
        /// Example: in ["a","c","e"], looking for "d" probes "c", then "e", and ends with index 2
        /// and false.
        /// </summary>
        public virtual bool Find(string s, ref int index)
        {
            bool result = false;
            int l = 0;
            int r = fCount - 1;
            while (l <= r)
            {
                int i = (l + r) >> 1;
                int C = CompareStrings(fList[i].FString, s);
                if (C < 0)
                    l = i + 1;
                else
                {
                    r = i - 1;
                    if (C == 0)
                    {
                        result = true;
                        // Without dupAccept the search stops at the first match it probes. With
                        // dupAccept it keeps narrowing left, so index ends at the first item of
                        // the equal run.
                        if (fDuplicates != Types.TDuplicates.dupAccept)
                            l = i;
                    }
                }
            }
            index = l;
            return result;
        }

        public override int IndexOf(string s)
        {
            int tmpIndex = 0;
            if (!Sorted)
            {
                tmpIndex = base.IndexOf(s);
            }
            else if (!Find(s, ref tmpIndex))
            {
                tmpIndex = -1;
            }
            return tmpIndex;
        }

        public override void Insert(int index, string s)
        {
            InsertObject(index, s, null);
        }

        public override void InsertObject(int index, string s, object aObject)
        {
            if (Sorted)
                Error("Operation not allowed on sorted list", 0);

            // index may equal fCount, which appends.
            if (index < 0 || index > fCount)
                Error("List index out of bounds ({0})", index);

            InsertItem(index, s, aObject);
        }

        /// <summary>
        /// Compares the strings at two positions with the list's own CompareStrings, so the sort
        /// follows CaseSensitive.
        /// </summary>
        private static int StringListCompareStrings(TStringList list, int index1, int index2)
        {
            return list.CompareStrings(list.List[index1].FString, list.List[index2].FString);
        }

        public virtual void Sort()
        {
            CustomSort(StringListCompareStrings);
        }

        public virtual void CustomSort(TStringListSortCompare compare)
        {
            // Does nothing for a list already marked sorted or with fewer than two items;
            // SetSorted depends on this order of checks.
            if (!Sorted && (fCount > 1))
            {
                Changing();
                QuickSort(0, fCount - 1, compare);
                Changed();
            }
        }

        public Types.TDuplicates Duplicates
        {
            get { return fDuplicates; }
            set { fDuplicates = value; }
        }

        public bool Sorted
        {
            get { return fSorted; }
            set { SetSorted(value); }
        }

        public bool CaseSensitive
        {
            get { return fCaseSensitive; }
            set { SetCaseSensitive(value); }
        }

        public Types.TNotifyEvent OnChange
        {
            get { return fOnChange; }
            set { fOnChange = value; }
        }

        public Types.TNotifyEvent OnChanging
        {
            get { return fOnChanging; }
            set { fOnChanging = value; }
        }

        public bool OwnsObjects
        {
            get { return fOwnsObject; }
            set { fOwnsObject = value; }
        }

        /// <summary>
        /// Exposes the backing array itself. Its length is the capacity, and slots from Count
        /// onward are not items.
        /// </summary>
        public TStringItem[] List
        {
            get { return fList; }
        }
        private void MoveArray(int sourceIndex, int destinationIndex, int count)
        {
            // Array.Copy handles overlapping ranges in the same array, so shifting left or right
            // does not corrupt items.
            Array.Copy(fList, sourceIndex, fList, destinationIndex, count);
        }

        public override void Assign(TStrings aSource)
        {
            if (aSource is TStringList tmpSource)
            {
                // The flags are copied into the fields directly, so the property setters do not
                // re-sort before base.Assign copies the contents.
                fCaseSensitive = tmpSource.fCaseSensitive;
                fDuplicates = tmpSource.fDuplicates;
                fSorted = tmpSource.fSorted;
            }
            base.Assign(aSource);
        }

        #region Support Classes
        /// <summary>
        /// A struct, so item fields are updated in place through fList[index].
        /// </summary>
        public struct TStringItem
        {
            public string FString;
            public object FObject;
        }

        /// <summary>
        /// Compares the items at two indexes and returns a negative, zero or positive value, as
        /// QuickSort expects.
        /// </summary>
        public delegate int TStringListSortCompare(TStringList list, int index1, int index2);
        #endregion
    }
}
