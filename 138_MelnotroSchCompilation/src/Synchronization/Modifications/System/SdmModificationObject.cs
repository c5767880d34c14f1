/*
 * Wraps a data-model object for display, passing its image index and its long and short descriptor
 * strings straight through; Descriptor is virtual so pin wrappers can replace it.
 */
using Melnotro.Edp.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmModificationObject : Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModificationObject
    {
        public SdmModificationObject(IDMObject baseObject) => BaseObject = baseObject;

        public IDMObject BaseObject { get; }

        public int ImageIndex => BaseObject.DM_ImageIndex();

        public virtual string Descriptor => BaseObject.DM_LongDescriptorString();

        public string Name => BaseObject.DM_ShortDescriptorString();

        public string Comment
        {
            get
            {
                // A component is tested first and reports its part type, a system hardware
                // component reports its manufacturer part number, and any other object gives an
                // empty string.
                switch (BaseObject)
                {
                    case IComponent component:
                        return component.DM_PartType();
                    case ISystemHardwareComponent systemHardwareComponent:
                        return systemHardwareComponent.DM_ManufacturerPartNumber();
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
