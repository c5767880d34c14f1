/*
 * Declares the core schematic component: a parametrized group carrying library and vault identity,
 * designator and comment parameters, display modes, parts, pins, implementations and layout state.
 * Nearly every field is read and written through a Get and Set method pair, while a few methods
 * rebuild, reset or validate derived state such as the implementation list, the previous unique
 * id, the reference location and the orientation. Harness components extend it.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Component object (implemented by Melnotro.Sch.DataModel's SchDataComponent).
    /// </summary>
    public interface ISchDataComponent : ISchDataParametrizedGroup
    {
        /// <summary>
        /// Takes no argument; the display mode count is a byte, so it ranges from 0 to 255.
        /// </summary>
        void AddDisplayMode();
        ISchDataAliasList GetAliasList();
        int GetAllPinCount();
        ISchDataParameter GetComment();
        string GetComponentDescription();
        TComponentKind GetComponentKind();
        int GetCurrentPartID();
        string GetDatabaseTableName();
        ISchDataDesignator GetDesignator();
        bool GetDesignatorLocked();
        string GetDesignItemId();
        bool GetDisplayFieldNames();
        /// <summary>
        /// Both the current display mode and the count are bytes, limiting each to 0 to 255.
        /// </summary>
        byte GetDisplayMode();
        byte GetDisplayModeCount();
        int GetFilePosition();
        string GetFootprint();
        string GetGenericComponentTemplateGuid();
        bool GetHasOnlyCurrentPartInfo();
        bool GetIsMirrored();
        string GetItemGUID();
        string GetLibraryPath();
        string GetLibReference();
        TRotationBy90 GetOrientation();
        bool GetOverideColors();
        /// <summary>
        /// Returns a whole ISchDataObjectList, while GetSheetFileNameParameter returns a single
        /// parameter.
        /// </summary>
        ISchDataObjectList GetParameterList();
        int GetPartCount();
        bool GetPartIdLocked();
        uint GetPinColor();
        bool GetPinsMoveable();
        string GetRevisionGUID();
        ISchDataParameter GetSheetFileNameParameter();
        string GetSheetPartFileName();
        bool GetShowHiddenFields();
        bool GetShowHiddenPins();
        string GetSourceLibraryName();
        string GetSymbolItemGUID();
        string GetSymbolRevisionGUID();
        string GetSymbolVaultGUID();
        string GetTargetFileName();
        bool GetUseDBTableName();
        bool GetUseLibraryName();
        string GetVaultGUID();
        /// <summary>
        /// Cleared through ResetUniqueIdPrevious rather than a setter.
        /// </summary>
        string GetUniqueIdPrevious();
        void RebuildCurrentImplementationList();
        void SetAllPinCount(int argValue);
        void SetComment(ISchDataParameter argValue);
        void SetComponentDescription(string argValue);
        void SetComponentKind(TComponentKind argValue);
        void SetCurrentPartID(int argValue);
        void SetDatabaseTableName(string argValue);
        void SetDesignator(ISchDataDesignator argValue);
        void SetDesignatorLocked(bool argValue);
        void SetDesignItemId(string argValue);
        void SetDisplayFieldNames(bool argValue);
        void SetDisplayMode(byte argValue);
        void SetDisplayModeWithCheck(byte argValue);
        void SetDisplayModeCount(byte argValue);
        void SetDummyParameter(ISchDataParameter argValue);
        void SetFilePosition(int argValue);
        /// <summary>
        /// Custom names are keyed by a byte display mode, the same type GetDisplayMode returns.
        /// </summary>
        void SetCustomDisplayModeName(byte argDisplayMode, string argValue);
        string GetCustomDisplayModeName(byte argDisplayMode);
        void SetGenericComponentTemplateGuid(string argValue);
        void SetFootprint(string argValue);
        void SetHasOnlyCurrentPartInfo(bool argValue);
        void SetIsMirrored(bool argValue);
        void SetItemGUID(string argValue);
        void SetLibraryPath(string argValue);
        void SetLibReference(string argValue);
        void SetOrientation(TRotationBy90 argValue);
        void SetOverideColors(bool argValue);
        void SetPartCount(int argValue);
        void SetPartIdLocked(bool argValue);
        void SetPinColor(uint argValue);
        void SetPinsMoveable(bool argValue);
        void SetRevisionGUID(string argValue);
        void SetSheetPartFileName(string argValue);
        void SetShowHiddenFields(bool argValue);
        void SetShowHiddenPins(bool argValue);
        void SetSourceLibraryName(string argValue);
        void SetSymbolItemGUID(string argValue);
        void SetSymbolRevisionGUID(string argValue);
        void SetSymbolVaultGUID(string argValue);
        void SetTargetFileName(string argValue);
        void SetUseDBTableName(bool argValue);
        void SetUseLibraryName(bool argValue);
        void SetVaultGUID(string argValue);
        void ResetUniqueIdPrevious();
        void ResetReferenceLocation();
        void ResetOrientation();
        void SetHiddenNetForHiddenPins();
        /// <summary>
        /// Returns nothing and takes the target list from the caller, so the caller creates argList
        /// and reads the results from it.
        /// </summary>
        void FillImplementationListByModelType(string argModelType, ISchDataObjectList argList);
        /// <summary>
        /// Looks up by a model type string and returns a single implementation.
        /// </summary>
        ISchDataImplementation FindCurrentImplementationByModelType(string argModelType);
        void ValidateImplementationsCurrentState();
        void UpdatePrimitivesAccessibility();
        /// <summary>
        /// A parameterless method distinct from the GetAllPinCount and SetAllPinCount pair.
        /// </summary>
        int PinCount();
        bool IsConnectedToAnyWire();
        bool IsSubcircuitCapable();
        /// <summary>
        /// One of the few settable properties here; the rest of this interface uses Get and Set
        /// methods.
        /// </summary>
        string KeyComponentUniqueId { get; set; }
        string GetHandle();
        /// <summary>
        /// The return type is written in full as RT_SchDataModel.ISchDataObject, the same type the
        /// imported RT_SchDataModel namespace provides.
        /// </summary>
        RT_SchDataModel.ISchDataObject GetTopMostContainer();
    }
}
