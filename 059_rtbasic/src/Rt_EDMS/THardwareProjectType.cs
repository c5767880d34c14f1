namespace Rt_EDMS
{
    /// <summary>
    /// The kind of a solution's hardware project: a PCB, a harness or a system-on-design project.
    /// </summary>
    public enum THardwareProjectType
    {
        hwPCB,
        hwHarness,
        hwSoD
    }
}
