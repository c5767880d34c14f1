using Melnotro.Sch.Core.Design;
using RT_Workspace;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    /// <summary>
    /// Reports a port that has no matching port.
    /// </summary>
    public class SinglePort : SchViolation
    {
        private readonly Port port;

        public SinglePort(Port port) : base(TErrorKind.eCSinglePort, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            this.port = port;
        }

        public override string Description()
        {
            string portName = port.GetName();
            string locationInCorrectForm = GetLocationInCorrectForm(port.Location, port.GetSchematicDisplaySystem());
            return $"Port {portName} with no matching ports detected at {locationInCorrectForm}.";
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath()
        {
            return port.GetSchematicFilePath();
        }

        /// <summary>
        /// Returns all the objects that are affected by this violation, in the order by which they
        /// appear in the constructor.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return port;
            }
        }

        /// <summary>
        /// Serves to store the violations sorted already by the atributes defined
        /// </summary>
        protected override string OrderByValue => port.GetName();
    }
}
