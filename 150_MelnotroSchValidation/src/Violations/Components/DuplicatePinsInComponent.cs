/*
 * Reports a set of pins that duplicate each other within one component. The description and
 * document path both come from the first pin. The affected objects are the pin values in list
 * order. The sort key joins the designators of the parts that own each pin.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    public class DuplicatePinsInComponent : SchViolation
    {
        private readonly List<PinInfo> pins;

        public DuplicatePinsInComponent(IReadOnlyList<PinInfo> pins) : base(
            TErrorKind.eErrorKind_DuplicatePinsInComponent,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport)
        {
            // ToList takes a snapshot, so later changes to the caller's read-only list do not
            // reach this report.
            this.pins = pins.ToList();
        }

        public override string Description()
        {
            var pinPinsDesignators = pins[0].GetDesignator();
            return "Duplicate pins in component Pin " + pinPinsDesignators;
        }

        public override string DocumentPath()
        {
            return pins[0].Value.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                foreach (var pin in pins)
                {
                    yield return pin.Value;
                }
            }
        }

        protected override string OrderByValue => string.Join(string.Empty, pins.Select(pin => pin.Part.Part.Designator));
    }
}
