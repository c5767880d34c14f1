/*
 * Root wrapper of the layer hierarchy: it holds a native layer-object implementation and exposes
 * layer identity, naming, stack position and single-layer-mode flags, each forwarded to that
 * implementation. Subclasses chain to its protected constructor, create their own more specific
 * implementation and hide Implementation with a narrower cast of the same shared field, so the
 * members here keep working on them as long as that implementation also satisfies the layer-object
 * interface. Queries that take another layer pass its implementation, or null, to the native side.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::RT_PCB;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class LayerObject : PCBDataModelWrapper, LayerObject._DisplayName
    {
        public LayerObject() : base(false, false)
        {
            InvokeCreateImplementation();
            // Creation must precede InitAfterCreation, which runs on the implementation just set
            // up.
            Implementation.InitAfterCreation();
        }

        protected LayerObject(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance with no implementation created or initialized by this class.
        /// </summary>
        internal static LayerObject CreateDefault()
        {
            return new LayerObject(false, false);
        }
        
        private IPCBDM_LayerObject GetDMLayerObject()
        {
            return Implementation.GetDMLayerObject();
        }
        
        private TV7_LayerWrapper GetLayerID()
        {
            return Implementation.GetLayerID();
        }
        
        private bool GetIsDefault()
        {
            return Implementation.GetIsDefault();
        }
        
        private string GetLayerGUID()
        {
            return Implementation.GetLayerGUID();
        }
        
        private int GetThickness()
        {
            return Implementation.GetThickness();
        }
        
        private void SetLayerGUID(string aGUID)
        {
            Implementation.SetLayerGUID(aGUID);
        }
        
        /// <summary>
        /// The native owner stack is returned as a MasterLayerStack through GetManagedWrapper, with
        /// no null check here.
        /// </summary>
        private MasterLayerStack GetOwnerLayerStack()
        {
            return GetManagedWrapper<MasterLayerStack>(Implementation.GetOwnerLayerStack());
        }

        private bool GetUsedByPrims()
        {
            return Implementation.GetUsedByPrims();
        }

        private string GetName()
        {
            return Implementation.GetName();
        }
        
        private string GetOriginalName()
        {
            return Implementation.GetOriginalName();
        }
        
        private void SetIsDefault(bool aValue)
        {
            Implementation.SetIsDefault(aValue);
        }
        
        private void SetName(string aValue)
        {
            Implementation.SetName(aValue);
        }
        
        private void SetUsedByPrims(bool aValue)
        {
            Implementation.SetUsedByPrims(aValue);
        }
        
        private bool GetUseInSingleLayerMode()
        {
            return Implementation.GetUseInSingleLayerMode();
        }
        
        private void SetUseInSingleLayerMode(bool aValue)
        {
            Implementation.SetUseInSingleLayerMode(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateLayerObjectImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Delegates entirely to the implementation; which default it copies from is decided there.
        /// </summary>
        public void CopyFromDefault()
        {
            Implementation.CopyFromDefault();
        }

        /// <summary>
        /// A null argument is passed as null instead of throwing; the comparison itself happens
        /// natively.
        /// </summary>
        public bool SameAs(LayerObject aLayerObject)
        {
            return Implementation.SameAs(aLayerObject == null ? null : aLayerObject.Implementation);
        }

        /// <summary>
        /// Returns the layer identifier from the implementation, not a LayerObject wrapper, unlike
        /// OwnerLayerStack.
        /// </summary>
        public TV7_LayerWrapper PreviousLayer()
        {
            return Implementation.PreviousLayer();
        }

        public TV7_LayerWrapper NextLayer()
        {
            return Implementation.NextLayer();
        }

        /// <summary>
        /// IsAbove and IsBelow both pass null through for a null argument and leave the stack
        /// comparison to the implementation.
        /// </summary>
        public bool IsAbove(LayerObject aLayerObject)
        {
            return Implementation.IsAbove(aLayerObject == null ? null : aLayerObject.Implementation);
        }

        public bool IsBelow(LayerObject aLayerObject)
        {
            return Implementation.IsBelow(aLayerObject == null ? null : aLayerObject.Implementation);
        }

        /// <summary>
        /// These public methods back the VisibleInSingleLayerMode property further down.
        /// </summary>
        public bool GetVisibleInSingleLayerMode()
        {
            return Implementation.GetVisibleInSingleLayerMode();
        }

        public void SetVisibleInSingleLayerMode(bool aValue)
        {
            Implementation.SetVisibleInSingleLayerMode(aValue);
        }

        public IPCBDM_LayerObject DMLayerObject
        {
            get
            {
                return GetDMLayerObject();
            }
        }

        /// <summary>
        /// ID reads and writes the layer GUID string; the value is passed unchanged, with no format
        /// check in this wrapper.
        /// </summary>
        public string ID
        {
            get
            {
                return GetLayerGUID();
            }
            set
            {
                SetLayerGUID(value);
            }
        }

        public MasterLayerStack OwnerLayerStack
        {
            get
            {
                return GetOwnerLayerStack();
            }
        }

        /// <summary>
        /// Read-only layer identifier of type TV7_LayerWrapper; V6_LayerID below returns a
        /// TV6_Layer instead.
        /// </summary>
        public TV7_LayerWrapper LayerID
        {
            get
            {
                return GetLayerID();
            }
        }

        public string GetDisplayName(TLayerNameDisplayMode displayMode)
        {
            return Implementation.GetDisplayName(displayMode);
        }

        /// <summary>
        /// Name is writable while OriginalName is read-only; both come from the implementation on
        /// each read.
        /// </summary>
        public string Name
        {
            get
            {
                return GetName();
            }
            set
            {
                SetName(value);
            }
        }

        public string OriginalName
        { 
            get
            {
                return GetOriginalName();
            }
        }

        public bool UsedByPrims
        {
            get
            {
                return GetUsedByPrims();
            }
            set
            { 
                SetUsedByPrims(value);
            }
        }

        public bool IsDefault
        {
            get
            {
                return GetIsDefault();
            }
            set
            {
                SetIsDefault(value);
            }
        }

        /// <summary>
        /// A null layerStack is passed as null; otherwise its implementation goes to the native
        /// call together with the display mode.
        /// </summary>
        public string GetDisplayNameWithLayerStackPosition(TLayerNameDisplayMode displayMode, LayerStackBase layerStack)
        {
            return Implementation.GetDisplayNameWithLayerStackPosition(displayMode, layerStack == null ? null : layerStack.Implementation);
        }

        /// <summary>
        /// Returns this object typed as _DisplayName, so DisplayName[mode] calls the explicit
        /// indexer below, which calls GetDisplayName.
        /// </summary>
        public LayerObject._DisplayName DisplayName
        {
            get
            {
                return this;
            }
        }

        public TV6_Layer V6_LayerID()
        {
            return Implementation.V6_LayerID();
        }

        string Melnotro.Pcb.DataModel.Wrappers.LayerObject._DisplayName.this[TLayerNameDisplayMode displayMode]
        {
            get
            {
                return GetDisplayName(displayMode);
            }
        }

        /// <summary>
        /// Read-only thickness from the implementation; this class offers no way to set it.
        /// </summary>
        public int Thickness
        {
            get
            {
                return GetThickness();
            }
        }

        public bool VisibleInSingleLayerMode
        {
            get
            {
                return GetVisibleInSingleLayerMode();
            }
            set
            {
                SetVisibleInSingleLayerMode(value);
            }
        }

        /// <summary>
        /// UseInSingleLayerMode and VisibleInSingleLayerMode are separate flags with separate
        /// implementation calls.
        /// </summary>
        public bool UseInSingleLayerMode
        {
            get
            {
                return GetUseInSingleLayerMode();
            }
            set
            {
                SetUseInSingleLayerMode(value);
            }
        }

        public bool IsInLayerStack()
        {
            return Implementation.IsInLayerStack();
        }

        public interface _DisplayName
        {
            string this[TLayerNameDisplayMode displayMode] { get; }
        }

        internal LayerObj_intf.ILayerObjectImplementation Implementation
        {
            get
            {
                // Subclasses hide this with a narrower cast, but members declared here still use
                // this cast, so a subclass implementation must also be an
                // ILayerObjectImplementation or these members throw.
                return (LayerObj_intf.ILayerObjectImplementation)implementation;
            }
        }
    }
}
