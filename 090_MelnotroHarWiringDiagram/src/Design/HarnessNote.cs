/*
 * Wraps a schematic note as a wiring-diagram object; all note behaviour comes from the base, and
 * this class adds only debugger text and visitor dispatch.
 */
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.WiringDiagram.Design
{
    public class HarnessNote : HarnessNoteBase
    {
        public HarnessNote(Layer2Id id, ISchDataNote dataObject) : base(id, dataObject)
        {
        }

        public HarnessNote(HarnessNote harnessNote) : base(harnessNote)
        {
        }

        protected override string DebuggerDisplay => $"HarnessNote {Id}";

        public override void Accept(IObjectVisitor visitor)
        {
            // Visitors that are not wiring-diagram visitors are ignored.
            if (visitor is IHarnessWiringDiagramObjectsVisitor v)
            {
                v.Visit(this);
            }
        }
    }
}
