using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Compilation.AdaptersUtils;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    /// <summary>
    /// Reports a net with only one pin. The connection link is optional and, when present, is
    /// yielded before the pin.
    /// </summary>
    public class SinglePinNet : SchViolation
    {
        private readonly string signalName;
        private readonly PinInfo pinInfo;
        private readonly ConnectionLink connectionLink;

        public SinglePinNet(TErrorKind errorKind, string signalName, PinInfo pinInfo, ConnectionLink connectionLink) :
                base(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            this.signalName = signalName;
            this.pinInfo = pinInfo;
            this.connectionLink = connectionLink;
        }

        public override string Description()
        {
            // The descriptor accounts for whether the pin comes from an alternate part.
            string pinDescriptor = ObjectsDescriptorsUtils.GetPinDescriptor(pinInfo.Value, pinInfo.DoesItComeFromAlternatePart());
            return $"Net {signalName} has only one pin ({pinDescriptor})";
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath()
        {
            return pinInfo.Value.GetSchematicFilePath();
        }

        /// <summary>
        /// Returns all the objects that are affected by this violation.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                if (connectionLink != null)
                {
                    yield return connectionLink;
                }
                yield return pinInfo.Value;
            }
        }

        /// <summary>
        /// Serves to store the violations sorted already by the atributes defined
        /// </summary>
        protected override string OrderByValue => signalName + pinInfo.GetDesignator(".");
    }
}
