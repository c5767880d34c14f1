/*
 * Reports a pin whose ExternalNetName parameter does not match the full name of the schematic net
 * it belongs to. The message shows both names and the pin designator. The pin alone is the
 * affected object, and the sort key joins the dotted designator with the net name.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class UnsynchronizedSchAndExternalNetNames : SchViolation
    {
        private readonly PinInfo pin;
        private readonly SignalInfo signal;

        public UnsynchronizedSchAndExternalNetNames(
            TErrorKind errorKind,
            PinInfo pin,
            SignalInfo signal) : base(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            this.pin = pin;
            this.signal = signal;
        }

        public override string Description()
        {
            // If the pin has no parameter with that name, the null-conditional yields null and the
            // message shows empty parentheses.
            string? externalNetNameParameter = pin.Value.SchData.GetParameterByName("ExternalNetName")?.GetText();
            // The designator is joined with "-" here but with "." in the sort key.
            return $"External ({externalNetNameParameter}) and Schematic ({signal.FullNameInfo.FullName}) Net Names are Unsynchronized for \"Pin {pin.GetDesignator("-")}\"";
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath()
        {
            return pin.Value.GetSchematicFilePath();
        }

        /// <summary>
        /// Only the pin is returned; the signal serves just for its name.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects => new[]{pin.Value};

        /// <summary>
        /// Serves to store the violations sorted already by the atributes defined
        /// </summary>
        protected override string OrderByValue => pin.GetDesignator(".") + signal.FullNameInfo.FullName;
    }
}
