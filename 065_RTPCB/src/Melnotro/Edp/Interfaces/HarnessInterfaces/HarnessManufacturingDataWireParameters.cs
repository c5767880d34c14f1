namespace Melnotro.Edp.Interfaces.HarnessInterfaces
{
    /// <summary>
    /// Column keys for a wire row; From_ and To_ keys describe the two wire ends separately, with
    /// matching sets of fields.
    /// </summary>
    public enum HarnessManufacturingDataWireParameters
    {
        Designator,
        From_Component,
        From_Cavity,
        To_Component,
        To_Cavity,
        Color_Name,
        Name,
        Gauge,
        Thickness,
        Length,
        Twist,
        Cable,
        From_Crimp,
        From_Strip_Length,
        From_Pull_Length,
        From_Seal,
        From_Plug,
        From_Other,
        To_Crimp,
        To_Strip_Length,
        To_Pull_Length,
        To_Seal,
        To_Plug,
        To_Other,
        Layout_Document,
        // The column the BOM's manufacturing export leaves out when the wires come with their
        // components.
        Component
    }
}
