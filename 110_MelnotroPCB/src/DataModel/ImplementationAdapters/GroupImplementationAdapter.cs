/*
 * Exposes a managed group primitive to native callers: each member fetches the adapted
 * GroupImplementation and forwards the call, converting values between implementation interfaces
 * and managed objects on the way. Primitive arguments become managed Primitive wrappers through
 * GetManagedWrapper, and callbacks become managed ones through GetManagedCallback. Returned
 * managed objects are mapped back to implementation interfaces through their Implementation
 * property, and null passes through. The adapter declares no fields of its own, so reads and
 * writes go straight to the adapted object.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Primitives;
using Melnotro.Pcb.DataModel.Wrappers;
using AbstractContainer_intf;
using AbstractContainerDefs;
using AdditionalPrimitive3DInformation_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Datalib0_intf;
using PCBDataModel.Interfaces.SafeStringList;
using RT_ParameterList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    internal class GroupImplementationAdapter : PrimitiveImplementationAdapter, IGroupImplementation
    {
        public GroupImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        {
        }

        protected override IntPtr CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateGroupWrapper(this);
        }

        /// <summary>
        /// Every accessor below fetches the adapted group on each call and reads or writes its
        /// member directly, so no value is cached in the adapter and a setter takes effect at once.
        /// </summary>
        public int GetProperty_x()
        {
            return GetAdaptedObject<GroupImplementation>().x;
        }

        public void SetProperty_x(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().x = aValue;
        }

        public int GetProperty_y()
        {
            return GetAdaptedObject<GroupImplementation>().y;
        }

        public void SetProperty_y(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().y = aValue;
        }

        /// <summary>
        /// The lx, ly, hx and hy values are forwarded as given; this adapter does not check them
        /// against each other or against x and y.
        /// </summary>
        public int GetProperty_lx()
        {
            return GetAdaptedObject<GroupImplementation>().lx;
        }

        public void SetProperty_lx(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().lx = aValue;
        }

        public int GetProperty_ly()
        {
            return GetAdaptedObject<GroupImplementation>().ly;
        }

        public void SetProperty_ly(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().ly = aValue;
        }

        public int GetProperty_hx()
        {
            return GetAdaptedObject<GroupImplementation>().hx;
        }

        public void SetProperty_hx(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().hx = aValue;
        }

        public int GetProperty_hy()
        {
            return GetAdaptedObject<GroupImplementation>().hy;
        }

        public void SetProperty_hy(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().hy = aValue;
        }

        /// <summary>
        /// The selection coordinates follow the same pattern, with no validation before the write.
        /// </summary>
        public int GetProperty_SelLowX()
        {
            return GetAdaptedObject<GroupImplementation>().SelLowX;
        }

        public void SetProperty_SelLowX(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().SelLowX = aValue;
        }

        public int GetProperty_SelLowY()
        {
            return GetAdaptedObject<GroupImplementation>().SelLowY;
        }

        public void SetProperty_SelLowY(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().SelLowY = aValue;
        }

        public int GetProperty_SelHighX()
        {
            return GetAdaptedObject<GroupImplementation>().SelHighX;
        }

        public void SetProperty_SelHighX(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().SelHighX = aValue;
        }

        public int GetProperty_SelHighY()
        {
            return GetAdaptedObject<GroupImplementation>().SelHighY;
        }

        public void SetProperty_SelHighY(int aValue)
        {
            GetAdaptedObject<GroupImplementation>().SelHighY = aValue;
        }

        public bool GetProperty_PrimitiveLock()
        {
            return GetAdaptedObject<GroupImplementation>().PrimitiveLock;
        }

        public void SetProperty_PrimitiveLock(bool aValue)
        {
            GetAdaptedObject<GroupImplementation>().PrimitiveLock = aValue;
        }

        /// <summary>
        /// The null-conditional yields null when the group has no 3D data, instead of throwing, so
        /// native callers must handle a null interface.
        /// </summary>
        public I3DGroupDataImplementation GetProperty_GroupData3D()
        {
            return GetAdaptedObject<GroupImplementation>().GroupData3D?.Implementation;
        }

        /// <summary>
        /// Likewise null when the group has no container.
        /// </summary>
        public IContainerImplementation GetProperty_Container()
        {
            return GetAdaptedObject<GroupImplementation>().Container?.Implementation;
        }

        /// <summary>
        /// The managed group works with Primitive objects, so the incoming implementation interface
        /// is mapped back to its managed wrapper before registering.
        /// </summary>
        public void RegisterWithGroupWarehouse(IPrimitiveImplementation p)
        {
            GetAdaptedObject<GroupImplementation>().RegisterWithGroupWarehouse(p.GetManagedWrapper<Primitive>());
        }

        /// <summary>
        /// Uses the same conversion as registration, so the group identifies a primitive by its
        /// managed wrapper in both directions.
        /// </summary>
        public void CancelGroupWarehouseRegistration(IPrimitiveImplementation p)
        {
            GetAdaptedObject<GroupImplementation>().CancelGroupWarehouseRegistration(p.GetManagedWrapper<Primitive>());
        }

        public void CancelPrimitivePrimaryWarehouseRegistrations(IPrimitiveImplementation aPrimitive)
        {
            GetAdaptedObject<GroupImplementation>().CancelPrimitivePrimaryWarehouseRegistrations(aPrimitive.GetManagedWrapper<Primitive>());
        }

        /// <summary>
        /// Unlike the per-primitive overload above, this call and the next two take no primitive
        /// argument, so the group decides which of its primitives they affect.
        /// </summary>
        public void CancelAllPrimitivePrimaryWarehouseRegistrations()
        {
            GetAdaptedObject<GroupImplementation>().CancelAllPrimitivePrimaryWarehouseRegistrations();
        }

        public void CancelAllPrimitiveRegistrations()
        {
            GetAdaptedObject<GroupImplementation>().CancelAllPrimitiveRegistrations();
        }

        public void FreePrimitives()
        {
            GetAdaptedObject<GroupImplementation>().FreePrimitives();
        }

        /// <summary>
        /// When the group finds no primitive for index i and aObjectId, the null-conditional
        /// returns null rather than throwing.
        /// </summary>
        public IPrimitiveImplementation GetPrimitiveAt(int i, TObjectId aObjectId)
        {
            return GetAdaptedObject<GroupImplementation>().GetPrimitiveAt(i, aObjectId)?.Implementation;
        }

        public int GetPrimitiveCount(TObjectSet aObjSet)
        {
            return GetAdaptedObject<GroupImplementation>().GetPrimitiveCount(aObjSet);
        }

        /// <summary>
        /// Both ProcessItems overloads turn the native callback into a managed one before the group
        /// walks the items chosen by aObjSet.
        /// </summary>
        public void ProcessItems(IItemMethod aProc, TObjectSet aObjSet)
        {
            GetAdaptedObject<GroupImplementation>().ProcessItems(aProc.GetManagedCallback(), aObjSet);
        }

        public void ProcessItems(IProcPrimitive aProc, TObjectSet aObjSet)
        {
            GetAdaptedObject<GroupImplementation>().ProcessItems(aProc.GetManagedCallback(), aObjSet);
        }

        /// <summary>
        /// Membership is tested on the managed wrapper, matching how primitives are registered
        /// above.
        /// </summary>
        public bool Contains(IPrimitiveImplementation aPrimitive)
        {
            return GetAdaptedObject<GroupImplementation>().Contains(aPrimitive.GetManagedWrapper<Primitive>());
        }

        public bool FastSetState_XSizeYSize()
        {
            return GetAdaptedObject<GroupImplementation>().FastSetState_XSizeYSize();
        }

        /// <summary>
        /// The layer wrapper needs no conversion and goes to the group unchanged.
        /// </summary>
        public void SetState_Layer(TV7_LayerWrapper aLayer)
        {
            GetAdaptedObject<GroupImplementation>().SetState_Layer(aLayer);
        }

        public void SetState_LayersUsedArray()
        {
            GetAdaptedObject<GroupImplementation>().SetState_LayersUsedArray();
        }

        public void RemoveAutoInsertedConnectionsFromGroup(bool aHiddenOnly)
        {
            GetAdaptedObject<GroupImplementation>().RemoveAutoInsertedConnectionsFromGroup(aHiddenOnly);
        }

        public void SetUnionIndexForAll()
        {
            GetAdaptedObject<GroupImplementation>().SetUnionIndexForAll();
        }

        /// <summary>
        /// Layer usage is read, set and cleared through the group; this adapter keeps no copy of
        /// the used-layer state.
        /// </summary>
        public bool GetLayerUsed(TV7_LayerWrapper l)
        {
            return GetAdaptedObject<GroupImplementation>().GetLayerUsed(l);
        }

        public void SetLayerUsed(TV7_LayerWrapper l, bool value)
        {
            GetAdaptedObject<GroupImplementation>().SetLayerUsed(l, value);
        }

        /// <summary>
        /// Returns whatever kind the group reports after the change, unaltered.
        /// </summary>
        public ContainerKind ChangeContainerKind(ContainerKind aNewStructure)
        {
            return GetAdaptedObject<GroupImplementation>().ChangeContainerKind(aNewStructure);
        }

        public void ClearLayerUsed()
        {
            GetAdaptedObject<GroupImplementation>().ClearLayerUsed();
        }
    }
}
