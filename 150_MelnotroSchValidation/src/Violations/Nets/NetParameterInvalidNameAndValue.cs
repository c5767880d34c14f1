using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class NetParameterInvalidNameAndValue : SchViolation
    {
        private readonly ParameterSetBase parameterSetBase;

        public NetParameterInvalidNameAndValue(TErrorKind errorKind, ParameterSetBase parameterSetBase) :
                base(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            this.parameterSetBase = parameterSetBase;
        }
        public override string Description()
        {
            string violationTypeString = GetViolationTypeString();

            var system = parameterSetBase.GetSchematicDisplaySystem();
            string locationString = GetLocationInCorrectForm(parameterSetBase.Location, system);

            return "Invalid net-parameter " + violationTypeString + " at " + locationString;
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath()
        {
            return parameterSetBase.GetSchematicFilePath();
        }

        #region Private Methods
        /// <summary>
        /// Only the name and value error kinds have a wording. Any other kind still produces a
        /// message, with a placeholder.
        /// </summary>
        private string GetViolationTypeString()
        {
            switch (ErrorKind)
            {
                case TErrorKind.eCParInvalidName:
                    return "name";

                case TErrorKind.eCParInvalidValue:
                    return "value";

                default:
                    {
                        return "<error type>";
                    }
            }
        }

        #endregion
        /// <summary>
        /// Returns all the objects that are affected by this violation, in the order by which they
        /// appear in the constructor.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects => new[]{parameterSetBase};

        /// <summary>
        /// Serves to store the violations sorted already by the atributes defined
        /// </summary>
        protected override string OrderByValue => parameterSetBase.Location.ToString();
    }
}
