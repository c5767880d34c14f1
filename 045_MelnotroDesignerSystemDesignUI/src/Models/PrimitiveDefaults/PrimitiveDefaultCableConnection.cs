namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// Defaults of a cable connection: its designator, its line and the line presets offered.
    /// </summary>
    public class PrimitiveDefaultCableConnection : PrimitiveDefaultConnection
    {
    }
}
