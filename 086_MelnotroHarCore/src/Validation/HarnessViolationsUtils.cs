using System.Collections.Generic;

namespace Melnotro.Har.Core.Validation;

/// <summary>
/// The checks a harness project's validation runs by default: its wiring diagrams' and its layout
/// drawings' (as the schematic project validator's default check set).
/// </summary>
public static class HarnessViolationsUtils
{
    public static IReadOnlyList<HarnessViolationCheckType> DefaultChecksTypes { get; } =
        new List<HarnessViolationCheckType>
        {
            HarnessViolationCheckType.eWiringDiagram,
            HarnessViolationCheckType.eLayoutDrawing,
        };
}
