/*
 * Enumerates the kinds of circuit devices. Each member has a Description attribute that gives a
 * readable label, such as "VRM (SMPS Sense)".
 */
using System.ComponentModel;

namespace PDNA.DataModel;

public enum DeviceType
{
    [Description("Voltage Source")]
    VoltageSource,
    [Description("VRM (Linear)")]
    LinearVRM,
    [Description("VRM (SMPS)")]
    SMPSVRM,
    [Description("VRM (SMPS Sense)")]
    SMPSVRMSense,
    [Description("IC (Current)")]
    ICCurrent,
    [Description("Resistor")]
    Resistor,
    [Description("Series Element")]
    SeriesElement,
    [Description("Passive")]
    Passive,
}
