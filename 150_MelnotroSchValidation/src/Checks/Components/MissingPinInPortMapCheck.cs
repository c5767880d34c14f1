using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.CheckEngine;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
    /// <summary>
    /// Represents a "Missing Pin In Port Map" check.
    /// </summary>
    public class MissingPinInPortMapCheck : ProjectViolationCheck
    {
        /// <summary>
        /// Adds no visit logic of its own; it only registers the error kind with the base check.
        /// </summary>
        public MissingPinInPortMapCheck() : base(TErrorKind.eMissingPinInPortMap)
        {
        }
    }
}
