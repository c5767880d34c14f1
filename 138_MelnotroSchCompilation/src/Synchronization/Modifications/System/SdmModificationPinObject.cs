/*
 * Wraps the target of a pin-function modification, describing a SystemPinAdapter as "Pin Function
 * " followed by its function and anything else by the long descriptor.
 */
using Melnotro.Sch.Compilation.Adapters.System;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmModificationPinObject : SdmModificationObject
    {
        public SdmModificationPinObject(IDMObject baseObject) : base(baseObject)
        {
        }

        public override string Descriptor
        {
            get
            {
                if (BaseObject is SystemPinAdapter pin)
                    return $"Pin Function {pin.Function}";
                return base.Descriptor;
            }
        }
    }
}
