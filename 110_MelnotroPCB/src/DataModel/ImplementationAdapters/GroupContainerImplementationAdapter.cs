/*
 * Adapts a group container for native code; it inherits every group accessor unchanged and
 * overrides just which native wrapper the shared factory builds for it.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Datalib0_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
	
	internal sealed class GroupContainerImplementationAdapter : GroupImplementationAdapter, IGroupContainerImplementation
    {
        public GroupContainerImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        {
	
        }

		protected override IntPtr CreateNativeWrapper()
        {
			return NativeWrapperFactory.Instance.CreateGroupContainerWrapper(this);
        }

    }
}
