/*
 * Declares a functional block as a rectangle of the schematic model with a name drawn using a font
 * id, a text colour and horizontal and vertical alignment, plus a schematic file name.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign
{
    /// <summary>
    /// The schematic data model's FunctionalBlock object (implemented by Melnotro.Sch.DataModel's SchDataFunctionalBlock).
    /// </summary>
    public interface ISchDataFunctionalBlock : ISchDataRectangle
    {
        int FontId { get; set; }
        uint TextColor { get; set; }
        string Name { get; set; }
        string SchematicFileName { get; set; }
        THorizontalAlign NameHorizontalAlignment { get; set; }
        TVerticalAlign NameVerticalAlignment { get; set; }
    }
}
