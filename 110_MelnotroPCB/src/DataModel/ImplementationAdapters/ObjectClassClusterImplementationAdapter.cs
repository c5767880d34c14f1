/*
 * Exposes a managed object class cluster to native code, adding member-class lookup and name-based
 * member addition to what the object class base adapter provides.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Primitives;
using Datalib0_intf;
using RT_PCB;
using StringListContainer_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
	
	internal sealed class ObjectClassClusterImplementationAdapter : ObjectClassBaseImplementationAdapter, IObjectClassClusterImplementation
    {
        public ObjectClassClusterImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        {
	
        }

		protected override IntPtr CreateNativeWrapper()
        {
			return NativeWrapperFactory.Instance.CreateObjectClassClusterWrapper(this);
        }

        public IStringListContainerImplementation GetState_MemberClasses(TClassMemberKind aKind)
        {
            // When MemberClasses has nothing for aKind, the null-conditional returns null to the
            // native caller instead of throwing.
            return GetAdaptedObject<ObjectClassClusterImplementation>().MemberClasses[aKind]?.Implementation;
        }

        public void AddMemberByName_IObjectClassClusterImplementation(TClassMemberKind aKind, string aName)
        {
            GetAdaptedObject<ObjectClassClusterImplementation>().AddMemberByName(aKind, aName);
        }
    }
}
