/*
 * Reports a component violation that can gather several parts under one message. The constructor
 * seeds the list with one part and AddAffectedObject appends more. Description and DocumentPath
 * both pick the part with the smallest Location, so the report anchors on the same part however
 * the list grew.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    public class DeletedComponent : SchViolation
    {
        private readonly List<Part> parts;
        private readonly string description;
        public DeletedComponent(
            TErrorKind errorKind, 
            Part part, 
            string description
            ) : base(
            errorKind,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport
            )
        {
            parts = new List<Part> { part };
            this.description = description;
        }

        public override string Description()
        {
            var part = parts.MinBy(p => p.Location);
            var partDescription = part.GetComponentDescriptor();
            var loc = GetLocationInCorrectForm(part.Location, part.GetSchematicDisplaySystem());
            return $"{partDescription} at {loc}: {description}";
        }

        public override string DocumentPath()
        {
            return parts.MinBy(p => p.Location).GetSchematicFilePath();
        }

        public void AddAffectedObject(Part part)
        {
            parts.Add(part);
        }

        public override IEnumerable<ICoreObject> AffectedObjects => parts;
        /// <summary>
        /// Designators are concatenated in insertion order with no separator, so the sort key
        /// depends on the order in which AddAffectedObject was called.
        /// </summary>
        protected override string OrderByValue => string.Join("", parts.Select(part => part.Designator));
    }
}
