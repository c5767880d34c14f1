using System;
using Melnotro.Infrastructure.Components;

namespace Melnotro.ImpedanceCalculator.Components;

/// <summary>
/// Describes internal references to this component.
/// </summary>
public static class ComponentReferences
{
    /// <summary>
    /// Defines Id for Impedance Calculator.
    /// </summary>
    public const string ImpedanceCalculatorComponentId = "{5AB272FF-714D-40E5-AAC3-95FA0CC1FE43}";

    /// <summary>
    /// Defines Version for Impedance Calculator.
    /// </summary>
    public const string ImpedanceCalculatorComponentVersion = "1.0.0.0";

    /// <summary>
    /// Defines Name for Impedance Calculator.
    /// </summary>
    public const string ImpedanceCalculatorComponentName = "Impedance Calculator";

    /// <summary>
    /// Defines Description for Impedance Calculator.
    /// </summary>
    public const string ImpedanceCalculatorComponentDescription = "Impedance Calculator";

    /// <summary>
    /// Defines an instance referencing Impedance Calculator.
    /// </summary>
    public static readonly ComponentReference ImpedanceCalculatorComponent = new ComponentReference
        (new ComponentId
            (new Guid(ImpedanceCalculatorComponentId), new Version(ImpedanceCalculatorComponentVersion)),
            ImpedanceCalculatorComponentName,
            ImpedanceCalculatorComponentDescription
        );
}
