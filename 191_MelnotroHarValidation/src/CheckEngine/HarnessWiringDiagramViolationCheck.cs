using System;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.Validation.CheckEngine
{
    /// <summary>
    /// Perform violation checks on Harness Wiring Diagram.
    /// </summary>
    public abstract class HarnessWiringDiagramViolationCheck : HarnessViolationCheck,
        IHarnessWiringDiagramObjectsVisitor
    {
        /// <summary>
        /// The wiring diagram document reference.
        /// </summary>
        protected HarnessWiringDiagram WiringDiagram { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HarnessWiringDiagramViolationCheck"/> class.
        /// </summary>
        /// <param name="errorKinds">The error kinds.</param>
        /// <exception cref="System.ArgumentNullException">errorKinds</exception>
        protected HarnessWiringDiagramViolationCheck(params RT_Workspace.TErrorKind[] errorKinds)
            : base(errorKinds)
        {
        }

        /// <summary>
        /// Visits the specified wiring diagram.
        /// </summary>
        /// <param name="wiringDiagram">The wiring diagram.</param>
        public virtual void Visit(HarnessWiringDiagram wiringDiagram)
        {
            // Keeps the diagram passed to the visit so later visits of that diagram's objects can
            // read it through WiringDiagram. An override must call this base method or
            // WiringDiagram stays unset, and a later call replaces the reference, so one instance
            // holds only the most recent diagram. The value is taken as given, with no null check,
            // so a null argument leaves WiringDiagram null for every later visit step.
            WiringDiagram = wiringDiagram;
        }

        /// <summary>
        /// Visits the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        public virtual void Visit(HarnessComponent component)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified wire.
        /// </summary>
        /// <param name="wire">The wire.</param>
        public virtual void Visit(HarnessWire wire)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified splice.
        /// </summary>
        /// <param name="splice">The splice.</param>
        public virtual void Visit(HarnessSplice splice)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified inline splice.
        /// </summary>
        /// <param name="inlineSplice">The inline splice.</param>
        public virtual void Visit(HarnessInlineSplice inlineSplice)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified logical signal.
        /// </summary>
        /// <param name="logicalSignal">The logical signal.</param>
        public virtual void Visit(HarnessLogicalSignal logicalSignal)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified wire label.
        /// </summary>
        /// <param name="wireLabel">The wire label.</param>
        public virtual void Visit(HarnessWireLabel wireLabel)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified shield.
        /// </summary>
        /// <param name="shield">The shield.</param>
        public virtual void Visit(HarnessShield shield)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified shield with connection.
        /// </summary>
        /// <param name="shieldWithConnection">The shield with connection.</param>
        public virtual void Visit(HarnessShieldWithConnection shieldWithConnection)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified twist.
        /// </summary>
        /// <param name="twist">The twist.</param>
        public virtual void Visit(HarnessTwist twist)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified no connect.
        /// </summary>
        /// <param name="noConnect">The no connect.</param>
        public virtual void Visit(HarnessNoConnect noConnect)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified cable.
        /// </summary>
        /// <param name="cable">The cable.</param>
        public virtual void Visit(HarnessCable cable)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified wire break.
        /// </summary>
        /// <param name="wireBreak">The wire break.</param>
        public virtual void Visit(HarnessWireBreak wireBreak)
        {
            // Nothing by default.
        }

        #region IHarnessWiringDiagramNonCanvasObjectsVisitor members

        /// <summary>
        /// Visits the specified harness text frame.
        /// </summary>
        /// <param name="harnessTextFrame">The harness text frame.</param>
        public void Visit(HarnessTextFrame harnessTextFrame)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified harness note.
        /// </summary>
        /// <param name="harnessNote">The harness note.</param>
        public void Visit(HarnessNote harnessNote)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified multipart component.
        /// </summary>
        /// <param name="multipartComponent">The multipart component.</param>
        public virtual void Visit(HarnessMultipartComponent multipartComponent)
        {
            // Nothing by default.
        }

        /// <summary>
        /// Visits the specified compound wire.
        /// </summary>
        /// <param name="compoundWire">The compound wire.</param>
        public virtual void Visit(HarnessCompoundWire compoundWire)
        {
            // Nothing by default.
        }

        #endregion IHarnessWiringDiagramNonCanvasObjectsVisitor members
    }
}
