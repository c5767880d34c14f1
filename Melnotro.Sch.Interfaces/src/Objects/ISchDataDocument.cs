/*
 * Declares the sheet-level settings of a schematic document and its registry of objects and object
 * definitions. Most members are Get/Set pairs for page layout: border, custom size and zones,
 * reference zones, grids, units, fonts, and template and release identifiers. The document also
 * hands out unique IDs, finds objects by them and rebuilds its handles. It stores object
 * definitions, looks them up by ID and writes them into a list at save time. Because it extends
 * the parametrized group, a document also carries parameters.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Document object (implemented by Melnotro.Sch.DataModel's SchDataDocument).
    /// </summary>
    public interface ISchDataDocument : ISchDataParametrizedGroup
    {
        /// <summary>
        /// Read-only here, with no setter declared; SetIsLoading and SetDataFormat are the reverse,
        /// with no matching getter.
        /// </summary>
        bool IsNewDocument { get; }
        bool GetBorderOn();
        int GetCustomMarginWidth();
        int GetCustomX();
        int GetCustomXZones();
        int GetCustomY();
        int GetCustomYZones();
        TUnit GetDisplayUnit();
        TSheetDocumentBorderStyle GetDocumentBorderStyle();
        /// <summary>
        /// The snap, visible and hot-spot grids each have an on flag and a size as separate
        /// members, so turning a grid on and sizing it takes two calls.
        /// </summary>
        bool GetHotSpotGridOn();
        int GetHotSpotGridSize();
        string GetItemRevisionGUID();
        int GetMinorVersion();
        string GetPropsRevisionGUID();
        string GetPropsVaultGUID();
        bool GetReferenceZonesOn();
        TSheetReferenceZoneStyle GetReferenceZoneStyle();
        string GetReleaseItemGUID();
        string GetReleaseVaultGUID();
        int GetSheetNumberSpaceSize();
        TSheetStyle GetSheetStyle();
        bool GetShowTemplateGraphics();
        bool GetSnapGridOn();
        int GetSnapGridSize();
        int GetSystemFont();
        string GetTemplateFileName();
        string GetTemplateItemGUID();
        string GetTemplateRevisionGUID();
        string GetTemplateRevisionHRID();
        string GetTemplateVaultGUID();
        string GetTemplateVaultHRID();
        bool GetTitleBlockOn();
        bool GetUseCustomSheet();
        bool GetVisibleGridOn();
        bool GetShowHiddenPins();
        void SetShowHiddenPins(bool value);
        int GetVisibleGridSize();
        void SetFileVersionInfo(string value);
        TSheetOrientation GetWorkspaceOrientation();
        void MoveSpecialObjectsToTop();
        void SetBorderOn(bool value);
        void SetCustomMarginWidth(int value);
        void SetCustomX(int value);
        void SetCustomXZones(int value);
        void SetCustomY(int value);
        void SetCustomYZones(int value);
        void SetDataFormat(string value);
        void SetDisplayUnit(TUnit value);
        void SetDocumentBorderStyle(TSheetDocumentBorderStyle value);
        void SetHotSpotGridOn(bool value);
        void SetHotSpotGridSize(int value);
        void SetIsLoading(bool value);
        void SetItemRevisionGUID(string value);
        void SetMinorVersion(int value);
        void SetPropsRevisionGUID(string value);
        string GetFileVersionInfo();
        void SetPropsVaultGUID(string value);
        void SetReferenceZonesOn(bool value);
        void SetReferenceZoneStyle(TSheetReferenceZoneStyle value);
        void SetReleaseItemGUID(string value);
        void SetReleaseVaultGUID(string value);
        void SetSheetStyle(TSheetStyle value);
        void SetShowTemplateGraphics(bool value);
        void SetSnapGridOn(bool value);
        void SetSnapGridSize(int value);
        void SetSystemFont(int value);
        void SetTemplateFileName(string value);
        void SetTemplateItemGUID(string value);
        void SetTemplateRevisionGUID(string value);
        void SetTemplateRevisionHRID(string value);
        void SetTemplateVaultGUID(string value);
        void SetTemplateVaultHRID(string value);
        void SetTitleBlockOn(bool value);
        void SetUseCustomSheet(bool value);
        void SetVisibleGridOn(bool value);
        void SetVisibleGridSize(int value);
        void SetWorkspaceOrientation(TSheetOrientation value);
        string GenerateUniqueId();
        /// <summary>
        /// Takes the object together with its previous unique ID, so a caller that changes an
        /// object's ID must keep the old value to pass here.
        /// </summary>
        void UpdateHandle(ISchDataObject obj, string oldUniqueId);
        ISchDataObject GetObjectByUniqueId(string value);
        void RecreateHandles();
        void AddObjectDefinition(ISchDataObjectDefinition objectDefinition);
        /// <summary>
        /// Takes the same kind of string that ISchDataObjectDefinition.DefinitionId holds and that
        /// Port and Power expose as ObjectDefinitionId.
        /// </summary>
        ISchDataObjectDefinition GetObjectDefinition(string definitionId);
        /// <summary>
        /// Writes into an ISchDataObjectList, the same list type that
        /// ISchDataObjectDefinition.AddToDefinitionListForSave fills.
        /// </summary>
        void FillDefinitionListForSave(ISchDataObjectList list);
    }
}
