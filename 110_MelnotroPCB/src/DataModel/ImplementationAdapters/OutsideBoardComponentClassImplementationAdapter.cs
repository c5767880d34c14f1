/*
 * Adapts an outside-board component class for native code, leaving data access to the component
 * subset base adapter.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Datalib0_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
	
	internal sealed class OutsideBoardComponentClassImplementationAdapter : ComponentSubSetClassImplementationAdapter, IOutsideBoardComponentClassImplementation
    {
        public OutsideBoardComponentClassImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        {
	
        }

		protected override IntPtr CreateNativeWrapper()
        {
			// Hands this adapter to the factory so the native wrapper can call back into the
			// managed data.
			return NativeWrapperFactory.Instance.CreateOutsideBoardComponentClassWrapper(this);
        }

    }
}
