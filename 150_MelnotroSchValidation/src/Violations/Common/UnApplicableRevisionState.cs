/*
 * Reports a revision state that cannot be applied to one or more designated parts, with a
 * caller-supplied description. It keeps a part list the same way the out-of-date variant does:
 * AddAffectedObject grows it, the message and the document path use the part with the smallest
 * Location, and the sort key joins the designators.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Common
{
    public class UnApplicableRevisionState<T> : SchViolation where T : CoreCanvasObject, IHasDesignator
    {
        private readonly List<T> parts;
        private readonly string description;

        public UnApplicableRevisionState(TErrorKind errorKind, T part, string description) : base(
            errorKind, RT_Workspace.TConnectionCode.CC_NoReport, 
            RT_Workspace.TConnectionCode.CC_NoReport)
        {
            this.parts = new List<T> { part };
            this.description = description;
        }

        public override string Description()
        {
            // Unlike the out-of-date message, this one carries only the descriptor and the
            // description, with no location.
            return ObjectsDescriptorsUtils.GetObjectDescriptor(this.parts.MinBy(p => p.Location)) + ": " + 
                   this.description;
        }

        public override string DocumentPath() => this.parts.MinBy(p => p.Location).GetSchematicFilePath();

        public void AddAffectedObject(T part)
        {
            this.parts.Add(part);
        }

        public override IEnumerable<ICoreObject> AffectedObjects => this.parts;

        protected override string OrderByValue
        {
            get
            {
                return string.Join(string.Empty, this.parts
                    .Select(part => part.Designator));
            }
        }

    }
}
