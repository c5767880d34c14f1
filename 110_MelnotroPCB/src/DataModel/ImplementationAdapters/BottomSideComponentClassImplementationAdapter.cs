/*
 * Bridges a bottom-side component class object to native code; all data access comes from the
 * component subset base adapter.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Datalib0_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
	
	internal sealed class BottomSideComponentClassImplementationAdapter : ComponentSubSetClassImplementationAdapter, IBottomSideComponentClassImplementation
    {
        public BottomSideComponentClassImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        {
	
        }

		protected override IntPtr CreateNativeWrapper()
        {
			// Passes this adapter so the native wrapper can reach the managed data through it.
			return NativeWrapperFactory.Instance.CreateBottomSideComponentClassWrapper(this);
        }

    }
}
