/*
 * Reports an out-of-date revision for one or more designated parts that share a caller-supplied
 * description. The violation starts with one part, and AddAffectedObject appends more. The message
 * and the document path both come from the part with the smallest Location, while the sort key
 * joins every part's designator.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Common
{
    public class OutOfDateRevision<T> : SchViolation where T : CoreCanvasObject, IHasDesignator
    {
        private readonly List<T> parts;
        private readonly string description;

        public OutOfDateRevision(TErrorKind errorKind, T part, string description) : base(
            errorKind, RT_Workspace.TConnectionCode.CC_NoReport, 
            RT_Workspace.TConnectionCode.CC_NoReport)
        {
            this.parts = new List<T> { part };
            this.description = description;
        }

        public override string Description()
        {
            // Picking the minimum location means the reported part does not depend on the order in
            // which parts were added.
            T minimumLocationPart = this.parts.MinBy(p => p.Location);
            string partDescription = ObjectsDescriptorsUtils.GetObjectDescriptor(minimumLocationPart);
            string partLocation = GetLocationInCorrectForm(minimumLocationPart.Location, minimumLocationPart.GetSchematicDisplaySystem());

            return $"{partDescription} at {partLocation}: {this.description}";
        }

        public override string DocumentPath() => this.parts.MinBy(p => p.Location).GetSchematicFilePath();

        public void AddAffectedObject(T part)
        {
            this.parts.Add(part);
        }

        /// <summary>
        /// Returns the list itself, so parts added later also show up through this property.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects => this.parts;

        protected override string OrderByValue
        {
            get
            {
                // Joins the designators with no separator, in insertion order, so adding R2 then
                // R1 gives "R2R1".
                return string.Join(string.Empty, this.parts
                    .Select(part => part.Designator));
            }
        }
    }
}
