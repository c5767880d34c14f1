using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ObjectDefinition object (implemented by Melnotro.Sch.DataModel's SchDataObjectDefinition).
    /// </summary>
    public interface ISchDataObjectDefinition : ISchDataGraphicalObject
    {
        string DefinitionId { get; }
        string Hash { get; }
        string VaultGUID { get; }
        string ItemGUID { get; }
        string RevisionGUID { get; }
        string DesignItemId { get; }
        string SourceLibraryName { get; }
        string LibReference { get; }
        bool UseLibraryName { get; }
        string DatabaseTableName { get; }
        bool UseDBTableName { get; }
        string TargetFileName { get; }
        string LibraryPath { get; }
        void FillDataObjectDefinition(ISchDataComponent component, bool forceRotation, bool needsCorrection);
    }
}
