/*
 * Wraps a native clipboard implementation as a Group, giving managed access to its reference
 * point, primitive count, master replica, net list and copy operations. Construction follows the
 * same pattern as the other wrappers: the factory creates an IClipBoardImplementation, it is
 * paired with this wrapper, then initialised empty or from an IPCBDM_Primitive. Every member
 * forwards to that implementation, unwrapping wrapper arguments with ?. and wrapping returned
 * Board, Group and ClipBoard objects through BaseWrapper.GetManagedWrapper.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System;
    using PCBDataModel.Interfaces.Primitive;
    using xPCBTypes;
    using ClipBoardObj_intf;
    using GraphicalInterface;
    using RT_ParameterList;

    public class ClipBoard : Group
    {
        /// <summary>
        /// InvokeCreateImplementation has to run before InitAfterCreation, since Implementation
        /// only casts the field CreateImplementation sets.
        /// </summary>
        public ClipBoard() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();        
        }

        public ClipBoard(IPCBDM_Primitive aDMPrimitive ) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);       
        }

        /// <summary>
        /// Creates no implementation; CreateDefault uses it.
        /// </summary>
        protected ClipBoard(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static ClipBoard CreateDefault()
        {
            return new ClipBoard(false, false);
        }

        private IntPtr GetProperty_Handle()
        {
            return Implementation.GetProperty_Handle();
        }
        /// <summary>
        /// Raw native handle, returned as is; this wrapper neither copies nor frees it.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return GetProperty_Handle();
            }
        }

        private IntPtr GetProperty_LayerKindMap()
        {
            return Implementation.GetProperty_LayerKindMap();
        }
        private void SetProperty_LayerKindMap(IntPtr aValue)
        {
            Implementation.SetProperty_LayerKindMap(aValue);
        }
        /// <summary>
        /// LayerKindMap is likewise an untyped IntPtr passed straight through in both directions,
        /// so the caller must supply a pointer the implementation understands.
        /// </summary>
        public IntPtr LayerKindMap
        {
            get
            {
                return GetProperty_LayerKindMap();
            }
            set
            {
                SetProperty_LayerKindMap(value);
            }
        }

        private int GetProperty_RefX()
        {
            return Implementation.GetProperty_RefX();
        }
        private void SetProperty_RefX(int aValue)
        {
            Implementation.SetProperty_RefX(aValue);
        }
        /// <summary>
        /// RefX and RefY are separate integer properties with no combined setter, so moving the
        /// reference point takes two calls.
        /// </summary>
        public int RefX
        {
            get
            {
                return GetProperty_RefX();
            }
            set
            {
                SetProperty_RefX(value);
            }
        }

        private int GetProperty_RefY()
        {
            return Implementation.GetProperty_RefY();
        }
        private void SetProperty_RefY(int aValue)
        {
            Implementation.SetProperty_RefY(aValue);
        }
        public int RefY
        {
            get
            {
                return GetProperty_RefY();
            }
            set
            {
                SetProperty_RefY(value);
            }
        }

        private int GetProperty_PrimitiveCount()
        {
            return Implementation.GetProperty_PrimitiveCount();
        }
        public int PrimitiveCount
        {
            get
            {
                return GetProperty_PrimitiveCount();
            }
        }

        private Board GetProperty_LastTargetBoard()
        {
            return BaseWrapper.GetManagedWrapper<Board>(Implementation.GetProperty_LastTargetBoard());
        }
        private void SetProperty_LastTargetBoard(Board aValue)
        {
            Implementation.SetProperty_LastTargetBoard(aValue?.Implementation);
        }
        /// <summary>
        /// A null Board goes through the setter as null because of ?.; the getter wraps whatever
        /// board the implementation returns.
        /// </summary>
        public Board LastTargetBoard
        {
            get
            {
                return GetProperty_LastTargetBoard();
            }
            set
            {
                SetProperty_LastTargetBoard(value);
            }
        }

        private Group GetProperty_MasterReplica()
        {
            return BaseWrapper.GetManagedWrapper<Group>(Implementation.GetProperty_MasterReplica());
        }
        public Group MasterReplica
        {
            get
            {
                return GetProperty_MasterReplica();
            }
        }

        public void FreeMasterReplicaPrimitives()
        {
            Implementation.FreeMasterReplicaPrimitives();
        }
        private object GetProperty_NetList()
        {
            return Implementation.GetProperty_NetList();
        }
        /// <summary>
        /// Typed as object, so callers must cast the result themselves; ClearNetList and
        /// ReAssignNets are the related calls.
        /// </summary>
        public object NetList
        {
            get
            {
                return GetProperty_NetList();
            }
        }

        public void AddPrimitiveReplicate(Primitive p)
        {
            Implementation.AddPrimitiveReplicate(p?.Implementation);
        }

        public bool ContainsComponent()
        {
            return Implementation.ContainsComponent();
        }

        /// <summary>
        /// Both dimension-reference conversions take the clipboard group as a parameter and forward
        /// its Implementation; this wrapper does not enforce the order in which they are called.
        /// </summary>
        public void DimensionReferences_BoardPrimitivesToIndices(Group aClipBoard)
        {
            Implementation.DimensionReferences_BoardPrimitivesToIndices(aClipBoard?.Implementation);
        }

        public void DimensionReferences_IndicesToClipBoardPrimitives(Group aClipBoard)
        {
            Implementation.DimensionReferences_IndicesToClipBoardPrimitives(aClipBoard?.Implementation);
        }

        public void EmptyContent()
        {
            Implementation.EmptyContent();
        }

        /// <summary>
        /// Wraps the returned clipboard image with GetManagedWrapper; a null aDestBoard is
        /// forwarded as null.
        /// </summary>
        public ClipBoard RegisterPadstacksAndGetClipBoardImage(Board aDestBoard)
        {
            return BaseWrapper.GetManagedWrapper<ClipBoard>(Implementation.RegisterPadstacksAndGetClipBoardImage(aDestBoard?.Implementation));
        }

        /// <summary>
        /// aBoard is typed as any Primitive, not Board; only its Implementation is passed along
        /// with the parameter list and view.
        /// </summary>
        public void CopyToWindowsClipboard(IParameterList aParameters, IPCBGraphicalViewInterface aPCBView_Graphical, Primitive aBoard)
        {
            Implementation.CopyToWindowsClipboard(aParameters, aPCBView_Graphical, aBoard?.Implementation);
        }

        public void ClearNetList()
        {
            Implementation.ClearNetList();
        }

        public void ReAssignNets()
        {
            Implementation.ReAssignNets();
        }

        /// <summary>
        /// Passes IntPtr.Zero to the factory, stores the result in the inherited field, pairs it
        /// with this wrapper and returns it.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateClipBoardImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// The cast throws InvalidCastException if the inherited field holds a non-clipboard
        /// implementation.
        /// </summary>
        internal IClipBoardImplementation Implementation
        {
            get
            {
                return (IClipBoardImplementation)implementation;
            }
        }

    }
}
