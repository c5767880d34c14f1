/*
 * Adapts a plain managed object class for native code; it adds no members, and CreateNativeWrapper
 * just picks the object class wrapper from the shared factory.
 */
using System;
using Melnotro.Pcb.DataModel.Primitives;
using Datalib0_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
	internal class ObjectClassImplementationAdapter : ObjectClassBaseImplementationAdapter, IObjectClassImplementation
    {
        public ObjectClassImplementationAdapter(Common.BaseImplementation adaptedObject) : base(adaptedObject)
        {
        }

        protected override IntPtr CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateObjectClassWrapper(this);
        }
    }
}
