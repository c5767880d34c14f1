/*
 * Keeps an ordered collection of workspace objects on top of a DXP.AdvancedList that is created
 * only when an item is first added, through Add or the copying constructor. Until then every read
 * gives an empty-list answer (Count 0, IndexOf -1, FirstThat null, Find false, indexer null), and
 * every in-place write such as Insert, Delete or the indexer setter does nothing. Copying between
 * lists comes in two forms: ImportContentsFromAnotherList and the copy constructor add the
 * source's item objects directly, while CopyContentsFromAnotherList clones each Connective for
 * this list's owner document. ConnectiveSharedData, defined alongside, carries entity references,
 * a location and several flags, and copies them all from another instance in AssignFrom.
 */
using System;
using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using RT_PCB;
using WS_Interfaces;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E7F8C6A6-E8FC-4D92-83CB-F812E71FAF4C")]
    [ComVisible(true)]
    internal partial class ConnectiveList : AbstractObjects
    {
        /// <summary>
        /// Stays null until CreateList runs; every member that dereferences it, other than Add and
        /// the copy constructor, checks for null first.
        /// </summary>
        protected DXP.AdvancedList list;                // init'ed on demand.

        /// <summary>
        /// Handed to the AdvancedList when it is created; a non-null value is what makes Sorted
        /// return true.
        /// </summary>
        protected DXP.Types.CompareFunction fCompareFunction;
        protected DXP.Types.TDuplicates fDuplicates;

        #region Constructor

        public ConnectiveList()
            : this(null, null, DXP.Types.TDuplicates.dupAccept, 16, 16)
        {
        }

        public ConnectiveList(Connective aDocument)
            : this(aDocument, null, DXP.Types.TDuplicates.dupAccept, 16, 16)
        {
        }

        public ConnectiveList(Connective aDocument, int aCapacity, int aDelta)
            : this(aDocument, null, DXP.Types.TDuplicates.dupAccept, aCapacity, aDelta)
        {
        }

        /// <summary>
        /// Only stores the comparison and duplicate settings and allocates no list, so a freshly
        /// built instance reports Count 0.
        /// </summary>
        public ConnectiveList(Connective aDocument, DXP.Types.CompareFunction aCompareFunction,
            DXP.Types.TDuplicates aDuplicates, int aCapacity = 0, int aDelta = 0)
            : base(aDocument)
        {
            // The list is allocated on demand.
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdConnective;
            this.fCompareFunction = aCompareFunction;
            this.fDuplicates = aDuplicates;
        }

        /// <summary>
        /// Takes the source's settings, creates the list at once even when the source is empty,
        /// then adds the source's items without cloning them. The source must not be null, since
        /// its OwnerDocument is read in the chained call.
        /// </summary>
        public ConnectiveList(ConnectiveList aFromList)
            : this(aFromList.OwnerDocument, aFromList.fCompareFunction, aFromList.fDuplicates, 16, 16)
        {
            this.CreateList();
            if (aFromList.list != null)
            {
                this.list.AddRange(aFromList.list);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Same effect as DeleteAll: the items are removed but the list object is kept.
        /// </summary>
        public void FreeAll()
        {
            DeleteAll();
        }

        public void DeleteAll()
        {
            if (list != null)
            {
                list.Clear();
            }
        }

        public void ForEach(Action<object> action)
        {
            if (list != null)
            {
                list.ForEach(action);
            }
        }

        public object FirstThat(Predicate<object> match)
        {
            if (list != null)
            {
                return list.FirstThat(match);
            }

            return null;
        }

        public bool Find(object testObject, ref int index)
        {
            if (list != null)
            {
                return list.Find(testObject, ref index);
            }

            return false;
        }

        public void Clear()
        {
            if (list != null)
            {
                list.Clear();
            }
        }

        public void Delete(int index)
        {
            if (list != null)
            {
                list.RemoveAt(index);
            }
        }

        public void Insert(int index, object item)
        {
            if (list != null)
            {
                list.Insert(index, item);
            }
        }

        /// <summary>
        /// Leaves a null in the slot rather than removing it; ReSort and both content-copy methods
        /// skip such null slots.
        /// </summary>
        public void SetItemToNil(int index)
        {
            if (list != null)
            {
                list[index] = null;
            }
        }

        /// <summary>
        /// Apart from the copy constructor, the only member that allocates the list, so items must
        /// enter through Add before Insert or the indexer setter have any effect; returns the index
        /// the AdvancedList reports.
        /// </summary>
        public int Add(object item)
        {
            CreateList();
            return list.Add(item);
        }

        public int IndexOf(object item)
        {
            if (list != null)
            {
                return list.IndexOf(item);
            }

            return -1;
        }

        /// <summary>
        /// Finds the item with IndexOf and removes that slot, returning the removed position, or -1
        /// when the item is absent or the list was never created. For example, removing the third
        /// item returns 2.
        /// </summary>
        public int Remove(object item)
        {
            int index = IndexOf(item);
            if (index >= 0)
            {
                if (list != null)
                {
                    list.RemoveAt(index);
                }

                return index;
            }

            return -1;
        }

        public void Pack()
        {
            if (list == null)
            {
                return;
            }

            list.Pack();
        }

        /// <summary>
        /// True whenever a compare function was supplied at construction, whether or not Sort or
        /// ReSort has run.
        /// </summary>
        public bool Sorted => this.fCompareFunction != null;

        public void Sort(Comparison<object> compare)
        {
            if (list != null)
            {
                list.Sort(compare);
            }
        }

        /// <summary>
        /// Copies the non-null items into a temporary list, clears this one and adds them back one
        /// by one through Add, so each item goes back into the same AdvancedList built with this
        /// list's compare function and duplicate setting. Null slots are dropped: a list holding a,
        /// null, b comes back with two items.
        /// </summary>
        public void ReSort()
        {
            var tempList = new ConnectiveList(null, this.Count, 10);
            tempList.ImportContentsFromAnotherList(this);
            this.DeleteAll();
            this.ImportContentsFromAnotherList(tempList);
            tempList.DeleteAll();
            tempList = null;
        }

        /// <summary>
        /// Appends the other list's items as they are, skipping nulls; items already here are kept.
        /// </summary>
        public void ImportContentsFromAnotherList(ConnectiveList anotherList)
        {
            anotherList.ForEach(p =>
            {
                if (p != null)
                {
                    this.Add(p);
                }
            });
        }

        /// <summary>
        /// Appends a clone of each Connective item, made for this list's OwnerDocument; nulls and
        /// non-Connective items are skipped.
        /// </summary>
        public void CopyContentsFromAnotherList(ConnectiveList anotherList)
        {
            anotherList.ForEach(p =>
            {
                if (p is Connective c)
                {
                    this.Add(c.Clone(this.OwnerDocument));
                }
            });
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the underlying AdvancedList, or null while nothing has been added, so callers
        /// must check for null.
        /// </summary>
        public DXP.AdvancedList InternalList => this.list;

        public int Count => this.list?.Count ?? 0;

        public object this[int index]
        {
            get => list?[index];
            set
            {
                if (list != null)
                {
                    list[index] = value;
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Allocates at most once; later calls keep the existing list and its contents.
        /// </summary>
        private void CreateList()
        {
            if (list == null)
            {
                list = CreateListInstance();
            }
        }

        /// <summary>
        /// Virtual so a subclass can supply its own list; the base version uses the stored compare
        /// function and duplicate mode.
        /// </summary>
        protected virtual DXP.AdvancedList CreateListInstance()
        {
            return new DXP.AdvancedList(fCompareFunction, fDuplicates, 0, 0);
        }

        #endregion

        #region Internal methods

        public void SuspendSorting()
        {
        }

        public void ResumeSorting()
        {
        }

        /// <summary>
        /// Forwards the state change to each Connective item and ignores other items; on an
        /// uncreated list nothing happens.
        /// </summary>
        public virtual void SetState_NotUsed()
        {
            void ProcessConnective(object item)
            {
                if (item is Connective connective)
                {
                    connective.SetState_NotUsed();
                }
            }

            ForEach((Action<object>)ProcessConnective);
        }

        public virtual void SetState_Used()
        {
            void ProcessConnective(object item)
            {
                if (item is Connective connective)
                {
                    connective.SetState_Used();
                }
            }

            ForEach((Action<object>)ProcessConnective);
        }

        /// <summary>
        /// Adds a titled node only when Count is above zero, then lets each Connective add its own
        /// entries under that node. Returns the new node, or null when the list is empty, so
        /// callers can tell that nothing was added.
        /// </summary>
        public Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView,
            Rt_TreeListAdapter.ITreeNode treeNode, int anImageIndex, string nodeTitle)
        {
            Rt_TreeListAdapter.ITreeNode result = null;

            if (Count > 0)
            {
                var aNode = BasicUtils.AddTreeNode(treeView, treeNode, nodeTitle, anImageIndex, this);
                result = aNode;
                void ProcessConnective(object item)
                {
                    if (item is Connective connective)
                    {
                        connective.Export_ToTreeView(treeView, aNode);
                    }
                }
                
                ForEach(ProcessConnective);
            }

            return result;
        }

        /// <summary>
        /// Reports only the item count, as one "Object Count" row.
        /// </summary>
        public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
        {
            BasicUtils.AddListViewParameter(listView, "Object Count", Count.ToString());
        }
        #endregion
    }

    /// <summary>
    /// Holds the schematic, PCB and VHDL entity references, a location and display flags, all of
    /// which AssignFrom copies together.
    /// </summary>
    internal class ConnectiveSharedData : SharedData
    {
        public WS_Interfaces.IWSM_PcbEntity PCBEntity;
        public SCHEntity SCHEntity;
        public VHDLEntity VHDLEntity;
        public rt_basic.TLocation Location;
        public bool WasSelected;
        public bool Highlighted;
        public bool IsInferredObject;
        public bool ValidForNavigation;
        public bool IsPartOfReuseBlock;

        /// <summary>
        /// Casts source, so any other SharedData type throws InvalidCastException. The incoming
        /// SCHEntity is AddRef'd before the held one is Released, so when both are the same object
        /// its count never drops in between; the PCB and VHDL entities are copied as plain
        /// references.
        /// </summary>
        public override void AssignFrom(SharedData source)
        {
            var c = (ConnectiveSharedData)source;
            base.AssignFrom(source);
            c.SCHEntity?.AddRef();
            this.SCHEntity?.Release();
            this.SCHEntity = c.SCHEntity;
            PCBEntity = c.PCBEntity;
            VHDLEntity = c.VHDLEntity;
            Location = c.Location;
            WasSelected = c.WasSelected;
            Highlighted = c.Highlighted;
            IsInferredObject = c.IsInferredObject;
            ValidForNavigation = c.ValidForNavigation;
            IsPartOfReuseBlock = c.IsPartOfReuseBlock;
        }
    }
}
