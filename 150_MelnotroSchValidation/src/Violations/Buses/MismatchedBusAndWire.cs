/*
 * Reports a bus or a wire that is placed on the other kind of connection, with a single affected
 * object. The connectionType passed in picks the wording: eBus means a bus sits on a wire, and
 * eNet means a wire sits on a bus. Both messages give the object's descriptor and its location in
 * the schematic's display unit system. The document path comes from the same object.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Buses
{
    public class MismatchedBusAndWire<T> : SchViolation where T : CoreObject, IConnectionItem
    {
        private readonly T coreObject;
        private readonly ConnectionType connectionType;

        public MismatchedBusAndWire(TErrorKind errorKind, T coreObject, ConnectionType connectionType) : base(errorKind,
            RT_Workspace.TConnectionCode.CC_NoReport, RT_Workspace.TConnectionCode.CC_NoReport)
        {
            this.coreObject = coreObject;
            this.connectionType = connectionType;
        }

        public override string Description()
        {
            Rt_Schematic.TUnitSystem unit = this.coreObject.GetSchematicDisplaySystem();
            string location = GetLocationInCorrectForm(coreObject.Location, unit);
            switch (this.connectionType)
            {
                case (ConnectionType.eBus):
                    return $"Bus {ObjectsDescriptorsUtils.GetObjectDescriptor(this.coreObject, false)} at {location} placed on a wire.";
                case (ConnectionType.eNet):
                    return $"Wire {ObjectsDescriptorsUtils.GetObjectDescriptor(this.coreObject, false)} at {location} placed on a bus.";
                // Any other connection type yields an empty description instead of a message.
                default:
                    return string.Empty;
            }
        }

        public override string DocumentPath() => this.coreObject.GetSchematicFilePath();

        public override IEnumerable<ICoreObject> AffectedObjects 
        {
            get
            {
                // Lazily yields just the reported object.
                yield return this.coreObject;
            } 
        }
    }
}
