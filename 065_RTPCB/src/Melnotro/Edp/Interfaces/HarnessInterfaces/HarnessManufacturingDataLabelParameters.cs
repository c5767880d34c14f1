namespace Melnotro.Edp.Interfaces.HarnessInterfaces
{
    /// <summary>
    /// Column keys for a label row in harness manufacturing data.
    /// </summary>
    public enum HarnessManufacturingDataLabelParameters
    {
        Designator,
        Name,
        Description,
        Text,
        Layout_Document,
        // The column the BOM's manufacturing export leaves out when the wires come with their
        // components.
        WireComponent
    }
}
