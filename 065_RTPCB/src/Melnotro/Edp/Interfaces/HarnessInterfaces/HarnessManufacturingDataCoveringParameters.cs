namespace Melnotro.Edp.Interfaces.HarnessInterfaces
{
    /// <summary>
    /// Column keys for a covering row in harness manufacturing data.
    /// </summary>
    public enum HarnessManufacturingDataCoveringParameters
    {
        Designator,
        Name,
        Description,
        Length,
        Layout_Document,
        // The column the BOM's manufacturing export leaves out when the wires come with their
        // components.
        WireComponent
    }
}
