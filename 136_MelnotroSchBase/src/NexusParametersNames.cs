/*
 * Nexus parameter keys, all starting with NEXUS_. Four of them (connector, device, index, order)
 * use NEXUS_JTAG_, while core, FPGA device and PC interface do not.
 */
namespace Melnotro.Sch.Base;

public static class NexusParametersNames
{
    public const string Connector = "NEXUS_JTAG_CONNECTOR";
    public const string Core = "NEXUS_CORE";
    public const string Device = "NEXUS_JTAG_DEVICE";
    public const string Fpga = "NEXUS_FPGA_DEVICE";
    public const string Index = "NEXUS_JTAG_INDEX";
    public const string Order = "NEXUS_JTAG_ORDER";
    public const string PcInterface = "NEXUS_PC_INTERFACE";
}
