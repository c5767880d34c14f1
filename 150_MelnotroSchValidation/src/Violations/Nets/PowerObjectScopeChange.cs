using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Services;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    /// <summary>
    /// Reports a global power object made local by a port on the same connection.
    /// </summary>
    public class PowerObjectScopeChange : SchViolation
    {
        private readonly ConnectionLink connection;
        private readonly Port port;
        private readonly PowerObject powerObject;

        public PowerObjectScopeChange(
            ConnectionLink connection,
            Port port,
            PowerObject powerObject) : base(TErrorKind.eCPwrObjectScopeChange, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            this.connection = connection;
            this.port = port;
            this.powerObject = powerObject;
        }

        public override string Description()
        {
            var powerObjectName = powerObject.GetName();
            // Both locations are formatted in the port's sheet display system, and DocumentPath
            // also uses the port's sheet.
            var system = port.GetSchematicDisplaySystem();
            var locationOfPowerObjectString = GetLocationInCorrectForm(powerObject.Location, system);
            var locationOfPortString = GetLocationInCorrectForm(port.Location, system);

            return $"Global Power-Object {powerObjectName} at {locationOfPowerObjectString} has been reduced to local level by presence of port at {locationOfPortString}";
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
        public override IEnumerable<ICoreObject> AffectedObjects => [connection, port, powerObject];

        /// <summary>
        /// Serves to store the violations sorted already by the atributes defined
        /// </summary>
        protected override string OrderByValue => port.GetName() + powerObject.GetName();
    }
}
