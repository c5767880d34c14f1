/*
 * Reports a hidden net being added. The constructor copies the net's full name and keeps those of
 * its unique pins that are HiddenPin instances, and these pins become the affected objects. The
 * first kept pin gives the document path. The OrderByValue value is the net name followed by the
 * kept pins' names.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class AddingHiddenNet : SchViolation
    {
        private readonly string hiddenNetName;
        private readonly List<HiddenPin> hiddenPins = new List<HiddenPin>();

        public AddingHiddenNet(RT_Workspace.TErrorKind errorKind, SignalInfo hiddenNet, SignalUniquePinsQueryContext signalUniquePinsQueryContext)
            : base(errorKind)
        {
            hiddenNetName = hiddenNet.FullNameInfo.FullName;

            // Pins of other kinds are skipped, so hiddenPins holds only HiddenPin objects, in the
            // order GetUniquePins returns them.
            foreach (PinInfo pin in hiddenNet.GetUniquePins(signalUniquePinsQueryContext))
            {
                if (pin.Value is HiddenPin hiddenPin)
                {
                    hiddenPins.Add(hiddenPin);
                }
            }
        }

        public override string Description()
        {
            return "Adding hidden net " + hiddenNetName;
        }

        public override string DocumentPath()
        {
            return hiddenPins[0].GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                return hiddenPins;
            }
        }

        /// <summary>
        /// The pin names are joined without a separator: net "VCC" with pins "1" and "2" gives
        /// "VCC12".
        /// </summary>
        protected override string OrderByValue => hiddenNetName + string.Join(string.Empty, hiddenPins.Select(pin => pin.Name));
    }
}
