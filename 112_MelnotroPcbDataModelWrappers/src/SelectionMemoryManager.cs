/*
 * Wraps a native manager of numbered selection memories for a board. Each memory operation takes a
 * memoryIndex and imports the current selection into that memory, exports it back, highlights,
 * clears, counts or describes it. The per-memory lock flag is exposed as an indexer through the
 * nested _Locked interface, which the class implements explicitly and returns as itself from
 * Locked, so callers write manager.Locked[i] = true.
 */
using PCBDataModel.Interfaces.Primitive;
using BaseImplementation_intf;
using SelectionMemory_intf;
using RT_Workspace;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class SelectionMemoryManager : BaseWrapper, SelectionMemoryManager._Locked
    {
        public SelectionMemoryManager(Primitive aOwnerBoard): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aOwnerBoard?.Implementation);
            return;
        }

        public SelectionMemoryManager(): base(false, false)
        {
            InvokeCreateImplementation();
            return;
        }

        protected SelectionMemoryManager(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal static SelectionMemoryManager CreateDefault()
        {
            return new SelectionMemoryManager(false, false);
        }

        /// <summary>
        /// These private lock accessors back the explicit indexer; outside code can reach them only
        /// through Locked.
        /// </summary>
        private bool GetLocked(int memoryIndex)
        {
            return Implementation.GetLocked(memoryIndex);
        }

        private void SetLocked(int memoryIndex, bool value)
        {
            Implementation.SetLocked(memoryIndex, value);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSelectionMemoryManagerImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// memoryIndex is forwarded without any range check here, and clearExisting and the
        /// highlight method set are likewise passed through unchanged.
        /// </summary>
        public void DoHighlight(int memoryIndex, THighlightMethodSet highlightMethods, bool clearExisting)
        {
            Implementation.DoHighlight(memoryIndex, highlightMethods, clearExisting);
        }

        /// <summary>
        /// Import and Export each have a plain and a Plus form, and each forwards to its own native
        /// method; this wrapper adds no logic to tell them apart.
        /// </summary>
        public void Import_FromSelection(int memoryIndex)
        {
            Implementation.Import_FromSelection(memoryIndex);
        }

        public void Import_FromSelectionPlus(int memoryIndex)
        {
            Implementation.Import_FromSelectionPlus(memoryIndex);
        }

        public void Export_ToSelection(int memoryIndex)
        {
            Implementation.Export_ToSelection(memoryIndex);
        }

        public void Export_ToSelectionPlus(int memoryIndex)
        {
            Implementation.Export_ToSelectionPlus(memoryIndex);
        }

        public void ClearMemory(int memoryIndex)
        {
            Implementation.ClearMemory(memoryIndex);
        }

        /// <summary>
        /// Returns the native status text as it is.
        /// </summary>
        public string MemoryStatusString(int memoryIndex)
        {
            return Implementation.MemoryStatusString(memoryIndex);
        }

        public int ObjectCount(int memoryIndex)
        {
            return Implementation.ObjectCount(memoryIndex);
        }

        public void ResetMemoryCache(int memoryIndex)
        {
            Implementation.ResetMemoryCache(memoryIndex);
        }

        /// <summary>
        /// Returns this object typed as _Locked, because the indexer is an explicit interface
        /// member and cannot be reached on the class itself.
        /// </summary>
        public SelectionMemoryManager._Locked Locked
        {
            get { return this; }
        }

        bool SelectionMemoryManager._Locked.this[int memoryIndex]
        {
            get { return GetLocked(memoryIndex); }
            set { SetLocked(memoryIndex, value); }
        }

        internal ISelectionMemoryManagerImplementation Implementation
        {
            get { return (ISelectionMemoryManagerImplementation)implementation; }
        }

        public interface _Locked
        {
             bool this[int memoryIndex]
             {
                get;
                set;
            }

        }
    }
}
