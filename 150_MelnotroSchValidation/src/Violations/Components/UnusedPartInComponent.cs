/*
 * Reports a component that has unused sub-parts. It stores the sub-part infos and the missing
 * sub-part ids as passed in. The component descriptor and the document path come from the first
 * sub-part's Part, the affected objects are every sub-part's Part, and the sort key concatenates
 * their designators.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Compilation.AdaptersUtils;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    public class UnusedPartInComponent : SchViolation
    {
        private readonly IList<PartInfo> subParts;
        private readonly List<int> missingSubPartsIds;
        public UnusedPartInComponent(TErrorKind errorKind, IList<PartInfo> subParts, List<int> missingSubPartsIds) :
            base(errorKind, RT_Workspace.TConnectionCode.CC_NoReport, 
                RT_Workspace.TConnectionCode.CC_NoReport)
        {
            this.subParts = subParts;
            this.missingSubPartsIds = missingSubPartsIds;
        }
        
        public override string Description()
        {
            // subParts must hold at least one entry, because both this line and DocumentPath read
            // index zero.
            string objectDescriptor = ObjectsDescriptorsUtils.GetComponentDescriptor(subParts[0].Part);
            // Each missing id is wrapped in parentheses before joining, so ids 2 and 3 become
            // "(2)" and "(3)".
            string multipleMissingValuesString = GetMultipleValuesString(
                missingSubPartsIds.Select(missingSubPartId => $"({missingSubPartId})"));

            return $"{objectDescriptor} has unused sub-part(s) {multipleMissingValuesString}.";
        }

        public override string DocumentPath() => this.subParts[0].Part.GetSchematicFilePath();

        public override IEnumerable<Interfaces.Design.ICoreObject> AffectedObjects => this.subParts
            .Select(subPart => subPart.Part);

        protected override string OrderByValue
        {
            get
            {
                return string.Join(string.Empty, this.subParts
                    .Select(subPart => subPart.Part.Designator));
            }
        }
    }
}
