/*
 * Presents a native pin pair implementation as a managed Primitive and forwards each member to it.
 * Each public constructor creates the native object through the factory and links this wrapper to
 * it. It then picks one initialization overload: empty, with an owner, with an owner plus pin and
 * ID string lists, with an owner plus a container of pins, or from a data-model primitive.
 * Lengths, delays, names, colors and pin data are fetched from the native side on every read.
 * Wrapper arguments are unwrapped with null-conditional access, and returned implementations are
 * mapped back to wrappers through GetManagedWrapper or BaseImplementationEnumerable.
 */
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.Group;
using PCBDataModel.Interfaces.Primitive;
using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System;
    using RT_PCB;

    public class PinPair : Primitive
    {
        public PinPair() : base(false, false)
        {
            // As in every public constructor here, InvokeCreateImplementation runs first because
            // Implementation only casts the field that CreateImplementation assigns.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IPinPairImplementation();
        }

        public PinPair(BaseWrapper aOwner) : base(false, false)
        {
            InvokeCreateImplementation();
            // A null owner is not rejected; it reaches the native side as null.
            Implementation.InitAfterCreation_IPinPairImplementation(aOwner?.Implementation);
        }
        public PinPair(BaseWrapper aOwner, StringListContainer aPins, StringListContainer aIDs, bool pinsIsUniqueIDs) : base(false, false)
        {
            InvokeCreateImplementation();
            // The owner and both string lists may each be null and are forwarded as null;
            // pinsIsUniqueIDs is passed unchanged.
            Implementation.InitAfterCreation_IPinPairImplementation(aOwner?.Implementation, aPins?.Implementation, aIDs?.Implementation, pinsIsUniqueIDs);
        }
        public PinPair(BaseWrapper aOwner, Container aPins) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IPinPairImplementation(aOwner?.Implementation, aPins?.Implementation);
        }

        public PinPair(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            // Unlike the other constructors, this one calls the generic InitAfterCreation with a
            // data-model primitive rather than InitAfterCreation_IPinPairImplementation.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Ignores both flags and creates no implementation; CreateDefault returns instances built
        /// this way.
        /// </summary>
        protected PinPair(bool dummy1, bool dummy2) : base(false, false) { }

        internal static PinPair CreateDefault()
        {
            return new PinPair(false, false);
        }

        override protected BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Creates the native pin pair via the factory with IntPtr.Zero, stores it in the
            // implementation field, and registers this wrapper on it before returning it.
            implementation = NativeImplementationFactory.Instance.CreatePinPairImplementation(IntPtr.Zero);
            ((BaseImplementation_intf.IBaseImplementation)implementation).SetManagedWrapper(this);
            return (BaseImplementation_intf.IBaseImplementation)this.implementation;
        }

        private bool GetState_IsObsolete() { return Implementation.GetState_IsObsolete(); }
        private bool GetState_IsBroken() { return Implementation.GetState_IsBroken(); }
        /// <summary>
        /// The owner comes back as an implementation and is turned into a BaseWrapper by
        /// GetManagedWrapper.
        /// </summary>
        private BaseWrapper GetState_Owner() { return GetManagedWrapper<BaseWrapper>(Implementation.GetState_Owner()); }
        private SafeListWrappers_intf.ISafeListWrapperPairedPinData GetState_Pins() { return Implementation.GetState_Pins(); }
        private DynChainLinkArray_intf.IDynChainLinkArray GetState_Path() { return Implementation.GetState_Path(); }
        /// <summary>
        /// BaseImplementationEnumerable.Create is called on each call, so every read of Dependency
        /// builds a new enumerable over a fresh native result.
        /// </summary>
        private IEnumerable<BaseWrapper> GetState_Dependency() { return BaseImplementationEnumerable.Create(Implementation.GetState_Dependency()); }
        private double GetState_Delay() { return Implementation.GetState_Delay(); }
        /// <summary>
        /// The result is cast to IBaseImplementation so GetManagedWrapper can return it as a
        /// Container wrapper.
        /// </summary>
        private Container GetState_Primitives() { return GetManagedWrapper<Container>((BaseImplementation_intf.IBaseImplementation)Implementation.GetState_Primitives()); }

        private void SetState_Owner(BaseWrapper aOwner) { Implementation.SetState_Owner(aOwner?.Implementation); }
        private void SetState_Length(long aValue) { Implementation.SetState_Length(aValue); }
        private void SetState_UnroutedLength(long aValue) { Implementation.SetState_UnroutedLength(aValue); }
        private void SetState_Delay(double aValue) { Implementation.SetState_Delay(aValue); }
        private void SetState_UnroutedDelay(double aValue) { Implementation.SetState_UnroutedDelay(aValue); }
        private void SetState_PinPackageLength(long aValue) { Implementation.SetState_PinPackageLength(aValue); }
        private void SetState_IsObsolete(bool aValue) { Implementation.SetState_IsObsolete(aValue); }

        public void OnGraphChange(ConnectivityGraphDefs.TEvent @event, ContainedObject edge, ConnectivityGraphDefs.TNode node)
        { Implementation.OnGraphChange(@event, (BaseImplementation_intf.IBaseImplementation)edge?.Implementation, node); }
        public bool SwapPins(PinPairsDefs.TPairedPinData pinA, PinPairsDefs.TPairedPinData pinB)
        { return Implementation.SwapPins(pinA, pinB); }
        public void Disable() { Implementation.Disable(); }
        public void Rebuild() { Implementation.Rebuild(); }
        public void RebuildIfNeed() { Implementation.RebuildIfNeed(); }
        public void MakeObsolete() { Implementation.MakeObsolete(); }
        public void Clear() { Implementation.Clear(); }
        public bool RemovePin(PinPairsDefs.TPairedPinData pinData)
        { return Implementation.RemovePin(pinData); }
        /// <summary>
        /// These parameterless length getters are public and also back the Length, RoutedLength,
        /// UnroutedLength and PinPackageLength properties; the overloads taking a net forward that
        /// net's implementation, or null, instead.
        /// </summary>
        public long GetState_Length() { return Implementation.GetState_Length(); }
        public long GetState_RoutedLength() { return Implementation.GetState_RoutedLength(); }
        public long GetState_UnroutedLength() { return Implementation.GetState_UnroutedLength(); }
        public long GetState_PinPackageLength() { return Implementation.GetState_PinPackageLength(); }
        public long GetState_Length(Primitive net) { return Implementation.GetState_Length(net?.Implementation); }
        public long GetState_RoutedLength(Primitive net) { return Implementation.GetState_RoutedLength(net?.Implementation); }
        public long GetState_UnroutedLength(Primitive net) { return Implementation.GetState_UnroutedLength(net?.Implementation); }
        public long GetState_PinPackageLength(Primitive net) { return Implementation.GetState_PinPackageLength(net?.Implementation); }
        public void SetState_Name(string newName) { Implementation.SetState_Name(newName); }
        public string GetState_Name() { return Implementation.GetState_Name(); }
        public int GetState_PrimitivesCount() { return Implementation.GetState_PrimitivesCount(); }
        /// <summary>
        /// No range check happens in the wrapper; GetState_PrimitivesCount gives the count to
        /// iterate against.
        /// </summary>
        public IPCB_Primitive GetPrimitives(int index) { return Implementation.GetPrimitives(index); }
        public int GetState_NodeCount() { return Implementation.GetState_NodeCount(); }
        public string GetPinPairItemDisplayName(IPCB_Primitive aPrim) { return Implementation.GetPinPairItemDisplayName(aPrim); }
        /// <summary>
        /// The first and last primitives are mapped back to Primitive wrappers through
        /// GetManagedWrapper.
        /// </summary>
        public Primitive GetFirstPrimitive() { return GetManagedWrapper<Primitive>((BaseImplementation_intf.IBaseImplementation)Implementation.GetFirstPrimitive()); }
        public Primitive GetLastPrimitive() { return GetManagedWrapper<Primitive>((BaseImplementation_intf.IBaseImplementation)Implementation.GetLastPrimitive()); }
        public void Add(ContainedObject aEdge) { Implementation.Add(aEdge?.Implementation); }
        public void Remove(ContainedObject aEdge) { Implementation.Remove(aEdge?.Implementation); }
        public bool Contains(Primitive aPrim) { return Implementation.Contains(aPrim?.Implementation); }
        public bool ContainsNet(Group aNet) { return Implementation.ContainsNet(aNet?.Implementation); }
        public void SetState_Color(uint value) { Implementation.SetState_Color(value); }
        public uint GetState_Color() { return Implementation.GetState_Color(); }
        public bool GetState_OverrideColorForDraw() { return Implementation.GetState_OverrideColorForDraw(); }
        public void SetState_OverrideColorForDraw(bool value) { Implementation.SetState_OverrideColorForDraw(value); }
        
        /// <summary>
        /// DelayTotal is only readable, while Delay and UnroutedDelay can also be written through
        /// the private SetState forwards.
        /// </summary>
        public double GetState_DelayTotal() { return Implementation.GetState_DelayTotal(); }
        public double GetState_RoutedDelay() { return Implementation.GetState_RoutedDelay(); }
        public double GetState_UnroutedDelay() { return Implementation.GetState_UnroutedDelay(); }
        public double GetState_DelayTotal(Primitive net) { return Implementation.GetState_DelayTotal(net?.Implementation); }
        public string PinsToString(bool useUniqueIDinsteadOfDescriptor)
        { return Implementation.PinsToString(useUniqueIDinsteadOfDescriptor); }
        public void PlaceInSelection(Group selectionGroup)
        { Implementation.PlaceInSelection(selectionGroup?.Implementation); }
        /// <summary>
        /// Calling this without a group forwards null to the native call.
        /// </summary>
        public void RemoveFromSelection(Group selectionGroup = null)
        { Implementation.RemoveFromSelection(selectionGroup?.Implementation); }
        public bool UpdatePinDataPointers(int i) { return Implementation.UpdatePinDataPointers(i); }
        public void UpdatePinDataDescriptorAndUniqueIDs(int i) { Implementation.UpdatePinDataDescriptorAndUniqueIDs(i); }
        public void UpdatePinPairsDescriptorAndUniqueIDs() { Implementation.UpdatePinPairsDescriptorAndUniqueIDs(); }
        public void ClearUniqueIDAndPointers() { Implementation.ClearUniqueIDAndPointers();  }
        public void ClearUniqueIDForMissingPrimitives() { Implementation.ClearUniqueIDForMissingPrimitives(); }
        public bool UniqueIDsExist() { return Implementation.UniqueIDsExist(); }
        public void RemoveInvalidPins() { Implementation.RemoveInvalidPins();  }
        public string GetState_PinDescriptorString(int index) { return Implementation.GetState_PinDescriptorString(index); }
        public string GetState_PinUniqueId(int index) { return Implementation.GetState_PinUniqueId(index); }

        /// <summary>
        /// IsObsolete reads and writes through GetState_IsObsolete and SetState_IsObsolete, which
        /// are separate calls from MakeObsolete.
        /// </summary>
        public bool IsObsolete { get => GetState_IsObsolete(); set => SetState_IsObsolete(value); }
        public bool IsBroken { get => GetState_IsBroken(); }
        public BaseWrapper Owner { get => GetState_Owner(); set => SetState_Owner(value); }
        /// <summary>
        /// Length reads the public GetState_Length but writes through the private SetState_Length,
        /// so assigning the property is the only managed way to set it.
        /// </summary>
        public long Length { get => GetState_Length(); set => SetState_Length(value); }
        /// <summary>
        /// RoutedLength has no setter; among the lengths, only the total, unrouted and pin-package
        /// values are writable.
        /// </summary>
        public long RoutedLength { get => GetState_RoutedLength(); }
        public long UnroutedLength { get => GetState_UnroutedLength(); set => SetState_UnroutedLength(value); }

        public long PinPackageLength { get => GetState_PinPackageLength(); set => SetState_PinPackageLength(value); }

        public double Delay { get => GetState_Delay(); set => SetState_Delay(value); }
        public double UnroutedDelay { get => GetState_UnroutedDelay(); set => SetState_UnroutedDelay(value); }
        public double DelayTotal { get => GetState_DelayTotal(); }

        /// <summary>
        /// Pins and Path hand back the native list interfaces as returned, not managed wrappers.
        /// </summary>
        public SafeListWrappers_intf.ISafeListWrapperPairedPinData Pins { get => GetState_Pins(); }
        public string Name { get => GetState_Name(); set => SetState_Name(value); }
        public DynChainLinkArray_intf.IDynChainLinkArray Path { get => GetState_Path(); }
        public uint Color { get => GetState_Color(); set => SetState_Color(value); }
        public IEnumerable<BaseWrapper> Dependency { get => GetState_Dependency(); }
        public Container Primitives { get => GetState_Primitives(); }

        public bool OverrideColorForDraw { get => GetState_OverrideColorForDraw(); set => SetState_OverrideColorForDraw(value); }

        /// <summary>
        /// Casts the shared implementation field on every access; a wrong type throws
        /// InvalidCastException, and a null field makes the forwarded call throw
        /// NullReferenceException.
        /// </summary>
        internal PinPairs_intf.IPinPairImplementation Implementation => (PinPairs_intf.IPinPairImplementation)implementation;
    }
}
