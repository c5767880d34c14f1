/*
 * Reports a pin count difference for one design item in an alternate display mode. The caller
 * supplies the count, the item id, the mode index and the parts that are occurrences of the item.
 * The first occurrence provides both the schematic data used to name the mode and the document
 * path, so the list must not be empty.
 */
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    using System.Collections.Generic;
    using System.Linq;
    using Melnotro.Sch.Core.Design;
    using Melnotro.Sch.Core.Utils;
    using Melnotro.Sch.Interfaces.Design;

    public class PinsInconsistencyInDisplayMode : SchViolation
    {
        private readonly int pinsCountDifference;
        private readonly string designItemId;
        private readonly byte alternateModeIndex;
        private readonly IReadOnlyList<Part> occurrences;

        public PinsInconsistencyInDisplayMode(
            TErrorKind errorKind, 
            int pinsCountDifference,
            string designItemId, 
            byte alternateModeIndex, 
            IReadOnlyList<Part> occurrences) : base(
                errorKind,
                TConnectionCode.CC_NoReport,
                TConnectionCode.CC_NoReport)
        {
            this.pinsCountDifference = pinsCountDifference;
            this.designItemId = designItemId;
            this.alternateModeIndex = alternateModeIndex;
            this.occurrences = occurrences;
        }

        public override string Description()
        {
            // Only eErrorKind_ExtraPinsInDisplayMode reads as "extra"; any other error kind is
            // worded as "missing". Example: a difference of 2 with the extra kind gives "2 extra
            // pins in <mode name> of design item <id>."
            var pinDifferenceType = ErrorKind == TErrorKind.eErrorKind_ExtraPinsInDisplayMode ? "extra" : "missing";
            var alternateModeName = PartUtils.GetAlternateName(alternateModeIndex, occurrences.First().SchData);
            return $"{pinsCountDifference} {pinDifferenceType} pins in {alternateModeName} of design item {designItemId}.";
        }

        public override string? DocumentPath()
        {
            return occurrences.First().GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects => occurrences;
        protected override string OrderByValue => designItemId;
    }
}
