/*
 * Copies any placeable wiring diagram object by visitor dispatch. The caller passes the copier to
 * the object's Accept, the matching Visit builds a new instance through that type's copy
 * constructor, and the caller then reads ObjectCopy.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.DesignUtils
{
    public class HarnessWiringDiagramObjectsCopier : IHarnessWiringDiagramObjectsVisitor
    {
        /// <summary>
        /// Holds only the latest copy. Each Visit overwrites it, so read it after every Accept and
        /// before copying the next object.
        /// </summary>
        public PlaceableObject ObjectCopy { get; private set; }

        public void Visit(HarnessComponent harnessComponent)
        {
            ObjectCopy = new HarnessComponent(harnessComponent);
        }

        public void Visit(HarnessWire harnessWire)
        {
            ObjectCopy = new HarnessWire(harnessWire);
        }

        public void Visit(HarnessSplice harnessSplice)
        {
            ObjectCopy = new HarnessSplice(harnessSplice);
        }

        /// <summary>
        /// HarnessInlineSplice has its own overload, so the copy keeps that subtype instead of
        /// becoming a plain HarnessSplice.
        /// </summary>
        public void Visit(HarnessInlineSplice harnessInlineSplice)
        {
            ObjectCopy = new HarnessInlineSplice(harnessInlineSplice);
        }

        public void Visit(HarnessLogicalSignal harnessLogicalSignal)
        {
            ObjectCopy = new HarnessLogicalSignal(harnessLogicalSignal);
        }

        public void Visit(HarnessWireLabel harnessWireLabel)
        {
            ObjectCopy = new HarnessWireLabel(harnessWireLabel);
        }

        public void Visit(HarnessShield harnessShield)
        {
            ObjectCopy = new HarnessShield(harnessShield);
        }

        /// <summary>
        /// Likewise, the shield-with-connection copy stays that subtype rather than becoming a
        /// plain HarnessShield.
        /// </summary>
        public void Visit(HarnessShieldWithConnection harnessShieldWithConnection)
        {
            ObjectCopy = new HarnessShieldWithConnection(harnessShieldWithConnection);
        }

        public void Visit(HarnessTwist harnessTwist)
        {
            ObjectCopy = new HarnessTwist(harnessTwist);
        }

        public void Visit(HarnessNoConnect harnessNoConnect)
        {
            ObjectCopy = new HarnessNoConnect(harnessNoConnect);
        }

        public void Visit(HarnessCable harnessCable)
        {
            ObjectCopy = new HarnessCable(harnessCable);
        }

        public void Visit(HarnessWireBreak harnessWireBreak)
        {
            ObjectCopy = new HarnessWireBreak(harnessWireBreak);
        }

        /// <summary>
        /// Text frames and notes are copied as the concrete HarnessTextFrame and HarnessNote types.
        /// </summary>
        public void Visit(HarnessTextFrame harnessTextFrame)
        {
            ObjectCopy = new HarnessTextFrame(harnessTextFrame);
        }

        public void Visit(HarnessNote harnessNote)
        {
            ObjectCopy = new HarnessNote(harnessNote);
        }
    }
}
