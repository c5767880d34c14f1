/*
 * Wraps a native registry of smart union objects for a board. Unions are registered and
 * deregistered by object or by ID, looked up by ID or by index, enumerated, copied to an array,
 * and notified when primitives are added or removed. Results come back as SmartUnionObject
 * wrappers, either through GetManagedWrapper or through the enumerator and dynamic-array adapters.
 */
using PCBDataModel.Interfaces.Primitive;
using AbstractContainer_intf;
using BaseImplementation_intf;
using Datalib0_intf;
using SmartUnionManager_intf;
using SmartUnionObject_intf;
using System.Collections.Generic;
using TypeWrapperInterfaces;
using Container_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class SmartUnionManager : BaseWrapper
    {
        public SmartUnionManager(Primitive board): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(board?.Implementation);
            return;
        }

        public SmartUnionManager(): base(false, false)
        {
            InvokeCreateImplementation();
            return;
        }
        /// <summary>
        /// A public GetEnumerator lets foreach run over the manager directly; the native enumerator
        /// is adapted so each item comes out as a SmartUnionObject.
        /// </summary>
        public IEnumerator<SmartUnionObject> GetEnumerator()
        {
            return SmartUnionObjectImplementationEnumerator.Create(Implementation.GetEnumerator());
        }

        protected SmartUnionManager(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal static SmartUnionManager CreateDefault()
        {
            return new SmartUnionManager(false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateSmartUnionManagerImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public void RegisterUnion(SmartUnionObject aUnion)
        {
            Implementation.RegisterUnion(aUnion?.Implementation);
        }

        /// <summary>
        /// There are two overloads: one unwraps the union object, and the other passes the integer
        /// ID as it is.
        /// </summary>
        public void DeRegisterUnion(SmartUnionObject aUnion)
        {
            Implementation.DeRegisterUnion(aUnion?.Implementation);
        }

        public void DeRegisterUnion(int aUnionID)
        {
            Implementation.DeRegisterUnion(aUnionID);
        }

        /// <summary>
        /// aSearchRigidRoot defaults to false and is forwarded unchanged to the native lookup.
        /// </summary>
        public SmartUnionObject GetSmartUnionByID(int aUnionID, bool aSearchRigidRoot = false)
        {
            return BaseWrapper.GetManagedWrapper<SmartUnionObject>(Implementation.GetSmartUnionByID(aUnionID, aSearchRigidRoot));
        }

        public SmartUnionObject GetSmartUnionByIndex(int aUnionID)
        {
            return BaseWrapper.GetManagedWrapper<SmartUnionObject>(Implementation.GetSmartUnionByIndex(aUnionID));
        }

        /// <summary>
        /// The container is unwrapped into a local, and the native call may replace that reference.
        /// The caller's variable is then overwritten with the wrapper for whatever came back, so it
        /// can end up holding a different Container than the one passed in.
        /// </summary>
        public void FilterHitCollection(ref Container hitCollection)
        {
            AbstractContainer_intf.IContainerImplementation intf_hitCollection = hitCollection?.Implementation;
            Implementation.FilterHitCollection(ref intf_hitCollection);
            hitCollection = BaseWrapper.GetManagedWrapper<Container>(intf_hitCollection);
        }

        public void NotifyPrimitiveRemoval(Primitive primitive)
        {
            Implementation.NotifyPrimitiveRemoval(primitive?.Implementation);
        }

        public void NotifyPrimitiveAdding(Primitive primitive)
        {
            Implementation.NotifyPrimitiveAdding(primitive?.Implementation);
        }

        /// <summary>
        /// The native array is wrapped in an adapter that presents its items as SmartUnionObject
        /// wrappers.
        /// </summary>
        public IDynamicArray<SmartUnionObject> ToArray()
        {
            return DynamicArrayWrapperIToW<ISmartUnionObjectImplementation, SmartUnionObject>.Create(Implementation.ToArray());
        }

        /// <summary>
        /// Items_Count together with GetItemsByIndex supports an index-based loop as an alternative
        /// to enumeration.
        /// </summary>
        public int Items_Count()
        {
            return Implementation.Items_Count();
        }

        public SmartUnionObject GetItemsByIndex(int aIndex)
        {
            return BaseWrapper.GetManagedWrapper<SmartUnionObject>(Implementation.GetItemsByIndex(aIndex));
        }

        internal ISmartUnionManagerImplementation Implementation
        {
            get { return (ISmartUnionManagerImplementation)implementation; }
        }
    }
}
