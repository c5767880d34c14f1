/*
 * Declares a wire break, a cross-sheet connector tied to one wire by unique id, carrying colour
 * names and colour values, library identity strings and an IsConnectedToAnyWire check.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessWireBreak object (implemented by Melnotro.Sch.DataModel's SchDataHarnessWireBreak).
    /// </summary>
    public interface ISchDataHarnessWireBreak : ISchDataCrossSheetConnector
    {
        string ConnectedWireUniqueId { get; set; }
        /// <summary>
        /// Colour names are strings kept next to the uint colour values for the secondary, tertiary
        /// and border colours.
        /// </summary>
        string PrimaryColorName { get; set; }
        string SecondaryColorName { get; set; }
        string TertiaryColorName { get; set; }
        string BorderColorName { get; set; }
        uint SecondaryColor { get; set; }
        uint TertiaryColor { get; set; }
        uint BorderColor { get; set; }
        string VaultGUID { get; set; }
        string ItemGUID { get; set; }
        string RevisionGUID { get; set; }
        string DesignItemId { get; set; }
        string SourceLibraryName { get; set; }
        bool IsConnectedToAnyWire();
    }
}
