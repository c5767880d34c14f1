/*
 * Adapts a top-side component class for native code, with data access inherited from the component
 * subset base adapter.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Datalib0_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
	
	internal sealed class TopSideComponentClassImplementationAdapter : ComponentSubSetClassImplementationAdapter, ITopSideComponentClassImplementation
    {
        public TopSideComponentClassImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        {
	
        }

		protected override IntPtr CreateNativeWrapper()
        {
			// This adapter is passed in so the returned native wrapper can reach the managed data.
			return NativeWrapperFactory.Instance.CreateTopSideComponentClassWrapper(this);
        }

    }
}
