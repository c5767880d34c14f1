/*
 * Wraps a native impedance-profile implementation tied to a MasterLayerStack. It exposes an ID, a
 * name, a display name, impedance and tolerance values, differential-pair and coplanar flags, and
 * a set of TraceImpedance entries. Every member forwards to the IImpedanceProfileImplementation in
 * the implementation field, and constructors must call InvokeCreateImplementation before any
 * InitAfterCreation call. Trace impedances are reached by position through the TraceImpedances
 * view, which is this object seen through its nested _TraceImpedances interface. They are also
 * reached by substack and layer through GetTraceImpedance, and added or removed with
 * CreateTraceImpedance and RemoveTraceImpedance. Results that are implementation objects are
 * mapped back to managed wrappers with BaseWrapper.GetManagedWrapper.
 */
using System;
using RT_PCB;
using LayerObj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ImpedanceProfile : PCBDataModelWrapper, ImpedanceProfile._TraceImpedances
    {
        /// <summary>Create wrapper class instance with parameters</summary>
        public ImpedanceProfile(MasterLayerStack aMasterLayerStack)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // A null stack is forwarded as null rather than throwing here.
            Implementation.InitAfterCreation_IImpedanceProfileImplementation(aMasterLayerStack?.Implementation);
        }

        /// <summary>Default constructor for ImpedanceProfile</summary>
        public ImpedanceProfile()
            : base(false, false)
        {
            InvokeCreateImplementation();
            // Without a stack argument, the plain InitAfterCreation is used.
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Builds the wrapper without creating or initializing an implementation, and both flags
        /// are ignored; CreateDefault is its user here.
        /// </summary>
        protected ImpedanceProfile(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static ImpedanceProfile CreateDefault()
        {
            return new ImpedanceProfile(false, false);
        }

        /// <summary>Getter for ImpedanceProfile.DMImpedanceProfile property</summary>
        private PCBDataModel.Interfaces.LayerObj.IPCBDM_ImpedanceProfile GetDMImpedanceProfile()
        {
            return Implementation.GetDMImpedanceProfile();
        }

        /// <summary>Getter for ImpedanceProfile.MasterLayerStack property</summary>
        private MasterLayerStack GetMasterLayerStack()
        {
            // The stack comes back as an implementation object and is mapped to its managed
            // MasterLayerStack wrapper.
            return BaseWrapper.GetManagedWrapper<MasterLayerStack>(Implementation.GetMasterLayerStack());
        }

        /// <summary>Getter for ImpedanceProfile.ID property</summary>
        private string GetID()
        {
            // ID has no setter. AssignID is the only member of this class that sends an ID to the
            // implementation.
            return Implementation.GetID();
        }

        /// <summary>Getter for ImpedanceProfile.Name property</summary>
        private string GetName()
        {
            return Implementation.GetName();
        }

        /// <summary>Setter for ImpedanceProfile.Name property</summary>
        private void SetName(string aValue)
        {
            Implementation.SetName(aValue);
        }

        /// <summary>Getter for ImpedanceProfile.DisplayName property</summary>
        private string GetDisplayName()
        {
            return Implementation.GetDisplayName();
        }

        /// <summary>Setter for ImpedanceProfile.DisplayName property</summary>
        private void SetDisplayName(string aValue)
        {
            Implementation.SetDisplayName(aValue);
        }

        /// <summary>Getter for ImpedanceProfile.Impedance property</summary>
        private double GetImpedance()
        {
            return Implementation.GetImpedance();
        }

        /// <summary>Setter for ImpedanceProfile.Impedance property</summary>
        private void SetImpedance(double aValue)
        {
            // Impedance and ImpedanceTolerance reach the implementation with no range or sign
            // check in this wrapper.
            Implementation.SetImpedance(aValue);
        }

        /// <summary>Getter for ImpedanceProfile.ImpedanceTolerance property</summary>
        private double GetImpedanceTolerance()
        {
            return Implementation.GetImpedanceTolerance();
        }

        /// <summary>Setter for ImpedanceProfile.ImpedanceTolerance property</summary>
        private void SetImpedanceTolerance(double aValue)
        {
            Implementation.SetImpedanceTolerance(aValue);
        }

        /// <summary>Getter for ImpedanceProfile.IsDiffPair property</summary>
        private bool GetIsDiffPair()
        {
            return Implementation.GetIsDiffPair();
        }

        /// <summary>Setter for ImpedanceProfile.IsDiffPair property</summary>
        private void SetIsDiffPair(bool aValue)
        {
            // IsDiffPair and IsCoplanar are independent flags here; setting one does not touch the
            // other in this wrapper.
            Implementation.SetIsDiffPair(aValue);
        }

        /// <summary>Getter for ImpedanceProfile.IsCoplanar property</summary>
        private bool GetIsCoplanar()
        {
            return Implementation.GetIsCoplanar();
        }

        /// <summary>Setter for ImpedanceProfile.IsCoplanar property</summary>
        private void SetIsCoplanar(bool aValue)
        {
            Implementation.SetIsCoplanar(aValue);
        }

        /// <summary>Getter for ImpedanceProfile.DMImpedanceProfile property</summary>
        public PCBDataModel.Interfaces.LayerObj.IPCBDM_ImpedanceProfile DMImpedanceProfile
        {
            get { return GetDMImpedanceProfile(); }
        }

        /// <summary>Getter for ImpedanceProfile.MasterLayerStack property</summary>
        public MasterLayerStack MasterLayerStack
        {
            get { return GetMasterLayerStack(); }
        }

        /// <summary>Getter for ImpedanceProfile.ID property</summary>
        public string ID
        {
            get { return GetID(); }
        }

        /// <summary>Getter and Setter for ImpedanceProfile.Name property</summary>
        public string Name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        /// <summary>Getter and Setter for ImpedanceProfile.DisplayName property</summary>
        public string DisplayName
        {
            get { return GetDisplayName(); }
            set { SetDisplayName(value); }
        }

        /// <summary>Getter and Setter for ImpedanceProfile.Impedance property</summary>
        public double Impedance
        {
            get { return GetImpedance(); }
            set { SetImpedance(value); }
        }

        /// <summary>Getter and Setter for ImpedanceProfile.ImpedanceTolerance property</summary>
        public double ImpedanceTolerance
        {
            get { return GetImpedanceTolerance(); }
            set { SetImpedanceTolerance(value); }
        }

        /// <summary>Getter and Setter for ImpedanceProfile.IsDiffPair property</summary>
        public bool IsDiffPair
        {
            get { return GetIsDiffPair(); }
            set { SetIsDiffPair(value); }
        }

        /// <summary>Getter and Setter for ImpedanceProfile.IsCoplanar property</summary>
        public bool IsCoplanar
        {
            get { return GetIsCoplanar(); }
            set { SetIsCoplanar(value); }
        }

        /// <summary>Getter for ImpedanceProfile.TraceImpedances property</summary>
        public _TraceImpedances TraceImpedances
        {
            // Returns this object rather than a separate collection. TraceImpedances[i] therefore
            // allocates nothing and lands in the explicit indexer below, which calls
            // GetTraceImpedance(i).
            get { return this; }
        }

        /// <summary>
        /// A C# property cannot take an index, so this nested interface gives TraceImpedances
        /// indexer syntax. It is read-only, so entries cannot be replaced by position.
        /// </summary>
        public interface _TraceImpedances
        {
            TraceImpedance this[int index] { get; }
        }

        /// <summary>
        /// Because the implementation is explicit, this indexer is reachable only through the
        /// _TraceImpedances type, for example via TraceImpedances, and not directly on an
        /// ImpedanceProfile.
        /// </summary>
        TraceImpedance _TraceImpedances.this[int index]
        {
            get { return GetTraceImpedance(index); }
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateImpedanceProfileImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        internal IImpedanceProfileImplementation Implementation
        {
            get { return (IImpedanceProfileImplementation)implementation; }
        }

        /// <summary>Method for ImpedanceProfile.GetTraceImpedanceCount</summary>
        public int GetTraceImpedanceCount()
        {
            // Gives the number of entries for position-based access through GetTraceImpedance(int)
            // and TraceImpedances.
            return Implementation.GetTraceImpedanceCount();
        }

        /// <summary>Method for ImpedanceProfile.GetTraceImpedance</summary>
        public TraceImpedance GetTraceImpedance(int index)
        {
            return BaseWrapper.GetManagedWrapper<TraceImpedance>(Implementation.GetTraceImpedance(index));
        }

        /// <summary>Method for ImpedanceProfile.GetTraceImpedance_BySubStack_Layer</summary>
        public TraceImpedance GetTraceImpedance(LayerStack subStack, TV7_LayerWrapper layer)
        {
            // Looks up by substack and layer instead of by position. subStack is unwrapped with
            // ?., so a null substack is forwarded as null.
            return BaseWrapper.GetManagedWrapper<TraceImpedance>(Implementation.GetTraceImpedance(subStack?.Implementation, layer));
        }

        /// <summary>Method for ImpedanceProfile.CreateTraceImpedance_BySubStack_Layer</summary>
        public TraceImpedance CreateTraceImpedance(LayerStack subStack, TV7_LayerWrapper layer)
        {
            // Takes the same substack and layer pair as the lookup above. The new entry comes back
            // already mapped to its managed TraceImpedance wrapper.
            return BaseWrapper.GetManagedWrapper<TraceImpedance>(Implementation.CreateTraceImpedance(subStack?.Implementation, layer));
        }

        /// <summary>Method for ImpedanceProfile.RemoveTraceImpedance_InSubStack_Layer</summary>
        public bool RemoveTraceImpedance(TraceImpedance traceImpedance)
        {
            // Takes the entry's wrapper, not its position. A null wrapper is forwarded as null,
            // and the bool comes straight from the implementation.
            return Implementation.RemoveTraceImpedance(traceImpedance?.Implementation);
        }

        /// <summary>Method for ImpedanceProfile.AssignID</summary>
        public void AssignID(string iD)
        {
            // This is the write path for the read-only ID property.
            Implementation.AssignID(iD);
        }
    }
}
