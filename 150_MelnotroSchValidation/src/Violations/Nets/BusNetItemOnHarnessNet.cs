/*
 * Reports a bus object placed on a harness. One CoreObject serves as both the document source and
 * the single affected object, and this class does not override OrderByValue.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Validation;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class BusNetItemOnHarnessNet : SchViolation
    {
        private readonly CoreObject obj;

        public BusNetItemOnHarnessNet(RT_Workspace.TErrorKind errorKind, CoreObject obj)
            : base(errorKind)
        {
            this.obj = obj;
        }

        public override string Description()
        {
            Rt_Schematic.TUnitSystem unit = obj.GetSchematicDisplaySystem();
            // Only connection items supply a location. For other objects the location part is
            // empty, giving text such as "Bus <descriptor> at  placed on a harness."
            string location = obj is IConnectionItem connectionItem
                ? GetLocationInCorrectForm(connectionItem.Location, unit)
                : string.Empty;
            return $"Bus {ObjectsDescriptorsUtils.GetObjectDescriptor(obj)} at {location} placed on a harness.";
        }

        public override string DocumentPath()
        {
            return obj.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return obj;
            }
        }
    }
}
