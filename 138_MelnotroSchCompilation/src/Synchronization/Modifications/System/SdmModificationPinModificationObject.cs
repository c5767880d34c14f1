/*
 * Wraps the associated object of a pin-function modification, describing a SystemPinAdapter by
 * designator and owner, as "Pin A3 of Hardware Component U1", and anything else by the long
 * descriptor.
 */
using Melnotro.Sch.Compilation.Adapters.System;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmModificationPinModificationObject : SdmModificationObject
    {
        public SdmModificationPinModificationObject(IDMObject baseObject) : base(baseObject)
        {
        }

        public override string Descriptor
        {
            get
            {
                if (BaseObject is SystemPinAdapter pin)
                    return $"Pin {pin.Designator} of Hardware Component {pin.OwnerName}";
                return base.Descriptor;
            }
        }
    }
}
