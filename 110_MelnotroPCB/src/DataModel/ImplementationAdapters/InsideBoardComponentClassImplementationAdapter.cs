/*
 * Adapts an inside-board component class for native code, reusing the component subset base
 * adapter for data access.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Datalib0_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
	
	internal sealed class InsideBoardComponentClassImplementationAdapter : ComponentSubSetClassImplementationAdapter, IInsideBoardComponentClassImplementation
    {
        public InsideBoardComponentClassImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        {
	
        }

		protected override IntPtr CreateNativeWrapper()
        {
			// The factory receives this adapter so the returned native wrapper can reach the
			// managed data.
			return NativeWrapperFactory.Instance.CreateInsideBoardComponentClassWrapper(this);
        }

    }
}
