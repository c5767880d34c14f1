/*
 * Represents a violation known only by its error kind: it carries no objects, so Description
 * returns an empty string, DocumentPath returns null and AffectedObjects yields nothing, while
 * OrderByValue is left to the base class.
 */
using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    using Melnotro.Sch.Core.Design;
    using Melnotro.Sch.Interfaces.Design;
    using Melnotro.Sch.SignalCreator.Model;

    public class MissingPinInPortMap : SchViolation
    {
        public MissingPinInPortMap(TErrorKind errorKind) : base(
            errorKind,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport)
        {
        }

        public override string Description()
        {
            return "";
        }

        public override string? DocumentPath()
        {
            return null;
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield break; }
        }
    }
}
