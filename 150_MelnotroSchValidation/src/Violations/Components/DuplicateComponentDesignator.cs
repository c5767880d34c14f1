/*
 * Reports one designator shared by several parts. The message names only the designator. The
 * document path comes from the first part in the list. The affected objects are expanded through
 * GetSubParts of each listed part.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    public class DuplicateComponentDesignator : SchViolation
    {
        private readonly string designator;
        private readonly List<IPartInfo> parts;

        public DuplicateComponentDesignator(
            TErrorKind errorKind, 
            string designator, 
            List<IPartInfo> partsList) : base(
            errorKind,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport
            )
        {
            this.designator = designator;
            // The caller's list is kept by reference, not copied. DocumentPath reads parts[0], so
            // the list must not be empty.
            parts = partsList;
        }

        public override string Description()
        {
            return "Duplicate Component Designators " + designator;
        }

        public override string DocumentPath()
        {
            return parts[0].Part.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects => parts.SelectMany(part => part.GetSubParts()).Select(info => info.Part);
        protected override string OrderByValue => designator;
    }
}
