/*
 * Describes a shared graphical definition identified by DefinitionId and a hash, together with the
 * library-link fields a component carries. It is filled from a component, added to the document's
 * definition list at save time and copied onto graphical objects.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ObjectDefinition object (implemented by Melnotro.Sch.DataModel's SchDataObjectDefinition).
    /// </summary>
    public interface ISchDataObjectDefinition : ISchDataGraphicalObject
    {
        string DefinitionId { get; set; }
        string Hash { get; set; }
        string VaultGUID { get; set; }
        string ItemGUID { get; set; }
        string RevisionGUID { get; set; }
        string DesignItemId { get; set; }
        string SourceLibraryName { get; set; }
        string LibReference { get; set; }
        bool UseLibraryName { get; set; }
        string DatabaseTableName { get; set; }
        bool UseDBTableName { get; set; }
        string TargetFileName { get; set; }
        string LibraryPath { get; set; }
        void FillDataObjectDefinition(ISchDataComponent component, bool forceRotation, bool needsCorrection);
        void AddToDefinitionListForSave(RT_SchDataModel.ISchDataObjectList list);
        /// <summary>
        /// The orientation is optional; a call that leaves it out passes eRotate0, so a copy with
        /// any other rotation must name it.
        /// </summary>
        void CopyToObject(SCHInterfaces.IGraphicalObject graphicalObject, Rt_Schematic.TRotationBy90 orientation = Rt_Schematic.TRotationBy90.eRotate0);
    }
}
