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
}
