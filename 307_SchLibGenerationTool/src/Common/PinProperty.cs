namespace SchLibGenerationTool.Common;

/// <summary>
/// Pin columns used for sorting and grouping pins.
/// </summary>
public enum PinProperty
{
    Position,
    GroupName,
    DisplayName,
    Designator,
    ElectricalType,
    Description,
    Side,
    // No property: a column the import reads as nothing (the import wizard leaves it out of its choices).
    Undefined,
}
