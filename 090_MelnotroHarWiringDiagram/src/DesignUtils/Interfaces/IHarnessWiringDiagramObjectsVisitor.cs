using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;

/// <summary>
///   Describes the visitor for the objects like <see cref="HarnessComponent"/>.
/// </summary>
/// <remarks>
///   This interface is used in the <see cref="IObjectVisitor"/> implementation to allow dispatching the typed <see
///   cref="HarnessWiringDiagram"/>-related objects.
/// </remarks>
public interface IHarnessWiringDiagramObjectsVisitor : IHarnessDocumentObjectsVisitor, IObjectVisitor
{
    /// <summary>
    ///   Visits the specified harness component.
    /// </summary>
    /// <param name="harnessComponent">
    ///   A harness component to visit.
    /// </param>
    void Visit(HarnessComponent harnessComponent);

    /// <summary>
    ///   Visits the specified harness wire.
    /// </summary>
    /// <param name="harnessWire">
    ///   A harness wire to visit.
    /// </param>
    void Visit(HarnessWire harnessWire);

    /// <summary>
    ///   Visits the specified harness splice.
    /// </summary>
    /// <param name="harnessSplice">
    ///   A harness splice to visit.
    /// </param>
    void Visit(HarnessSplice harnessSplice);

    /// <summary>
    ///   Visits the specified harness inline splice.
    /// </summary>
    /// <param name="harnessInlineSplice">
    ///   A harness inline splice to visit.
    /// </param>
    void Visit(HarnessInlineSplice harnessInlineSplice);

    /// <summary>
    ///   Visits the specified harness logical signal.
    /// </summary>
    /// <param name="harnessLogicalSignal">
    ///   A harness logical signal to visit.
    /// </param>
    void Visit(HarnessLogicalSignal harnessLogicalSignal);

    /// <summary>
    ///   Visits the specified harness wire label.
    /// </summary>
    /// <param name="harnessWireLabel">
    ///   A harness wire label to visit.
    /// </param>
    void Visit(HarnessWireLabel harnessWireLabel);

    /// <summary>
    ///   Visits the specified harness shield.
    /// </summary>
    /// <param name="harnessShield">
    ///   A harness shield to visit.
    /// </param>
    void Visit(HarnessShield harnessShield);

    /// <summary>
    ///   Visits the specified harness shield with connection.
    /// </summary>
    /// <param name="harnessShieldWithConnection">
    ///   A harness shield with connection to visit.
    /// </param>
    void Visit(HarnessShieldWithConnection harnessShieldWithConnection);

    /// <summary>
    ///   Visits the specified harness twist.
    /// </summary>
    /// <param name="harnessTwist">
    ///   A harness twist to visit.
    /// </param>
    void Visit(HarnessTwist harnessTwist);

    /// <summary>
    ///   Visits the specified harness no-connect.
    /// </summary>
    /// <param name="harnessNoConnect">
    ///   A harness no-connect to visit.
    /// </param>
    void Visit(HarnessNoConnect harnessNoConnect);

    /// <summary>
    ///   Visits the specified harness cable.
    /// </summary>
    /// <param name="harnessCable">
    ///   A harness cable to visit.
    /// </param>
    void Visit(HarnessCable harnessCable);

    /// <summary>
    ///   Visits the specified harness wire break.
    /// </summary>
    /// <param name="harnessWireBreak">
    ///   A harness wire break to visit.
    /// </param>
    void Visit(HarnessWireBreak harnessWireBreak);

    /// <summary>
    ///   Visits the specified harness text frame.
    /// </summary>
    /// <param name="harnessTextFrame">
    ///   A harness text frame to visit.
    /// </param>
    void Visit(HarnessTextFrame harnessTextFrame);

    /// <summary>
    ///   Visits the specified harness note.
    /// </summary>
    /// <param name="harnessNote">
    ///   A harness note to visit.
    /// </param>
    void Visit(HarnessNote harnessNote);
}
