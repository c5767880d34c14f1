using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessWireBreak object (implemented by Melnotro.Sch.DataModel's SchDataHarnessWireBreak).
    /// </summary>
    public interface ISchDataHarnessWireBreak : ISchDataCrossSheetConnector
    {
        string ConnectedWireUniqueId { get; }
        string PrimaryColorName { get; }
        string SecondaryColorName { get; }
        string TertiaryColorName { get; }
        string BorderColorName { get; }
        uint SecondaryColor { get; }
        uint TertiaryColor { get; }
        uint BorderColor { get; }
        string VaultGUID { get; }
        string ItemGUID { get; }
        string RevisionGUID { get; }
        string DesignItemId { get; }
        string SourceLibraryName { get; }
        bool IsConnectedToAnyWire();
    }
}
