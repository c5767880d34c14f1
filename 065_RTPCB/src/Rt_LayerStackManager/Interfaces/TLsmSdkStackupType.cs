namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Names are LsmStackup_ plus the stackup type name; the module converts by name, not by number.
    /// </summary>
    public enum TLsmSdkStackupType
    {
        LsmStackup_Standard,
        LsmStackup_Printed,
    }
}
