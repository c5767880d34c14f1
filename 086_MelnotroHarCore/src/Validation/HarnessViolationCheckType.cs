/*
 * Kinds of harness violation checks: wiring diagram, layout drawing or unknown.
 */
namespace Melnotro.Har.Core.Validation;

public enum HarnessViolationCheckType
{
    eUnknown,
    eWiringDiagram,
    eLayoutDrawing
}
