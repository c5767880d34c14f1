namespace Melnotro.Designer.SystemDesign.Interfaces.UI
{
    // The system designer's own control-point hit-test result, which no file of the tree held: written from its callers.
    public class ControlPointHitTestResult
    {
    }
}
