/*
 * Adds a second set of graphical-object members to IGraphicalObject, most with the same names but
 * without MarshalAs attributes, so bools and strings take the runtime's default COM marshaling. It
 * also adds AddFieldsToHash, InvalidateTextRect and the placement start time getter and setter.
 */
using Basic;
using EDMS_ConstantGUIDs;
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IGraphicalObjectEx (implemented by the schematic data model's SchGraphicalObject).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGraphicalObjectEx : IGraphicalObject, Rt_Schematic.ISch_GraphicalObject
    {
        /// <summary>
        /// A member with the same signature as one in IGraphicalObject hides the inherited member.
        /// A call through an IGraphicalObjectEx reference binds to this interface's slot, while a
        /// call through an IGraphicalObject reference binds to the base slot.
        /// </summary>
        bool SetState_FromParameters(string parameters);
        bool GetState_Thickened();
        bool GetState_InPlacementMode();
        void SetState_InPlacementMode(bool value);
        void AddFieldsToHash(IList<string> parameters);
        string GetState_PopupString();
        bool GetState_EnableAddToHotSpots();
        string GetState_ContextHelpTopicName();
        int GetState_UnionIndex();
        void SetState_EnableAddToHotSpots(bool value);
        void SetState_UnionIndex(int value);
        void SetEnableDraw(bool b);
        TCoordRect GetState_OwnBoundingRectangle();
        bool HasOwnBoundingRectangle();
        string GetState_LocationString();
        TLocation GetState_CenterLocation();
        void InitiatePlacementProcess(IGraphicalObject graphicalObject);
        void FinalizePlacementProcess(IGraphicalObject graphicalObject);
        void SetState_SelectionFlag(bool b);
        void SetSelectionWithHitLocation(bool value, TLocation location);
        void UpdateHighlightedSpots();
        bool CanDragWires();
        bool IsBusObject();
        void MarkFontEntryInFontTable();
        void MarkStyleEntryInStyleTable();
        void AfterUndoRedoPlace();
        void AfterUndoRedoModify();
        bool CanDelete();
        void InvalidateBoundsRect(bool withChildren);
        void InvalidateTextRect();
        void SaveStateBeforeScrapCompile();
        void ClearScrapCompileChanges();
        void RegisterDefaultParameters();
        double GetState_PlacementStartTime();
        void SetState_PlacementStartTime(double value);
        bool IsControlHit(TLocation location, int tolerance);
        bool IsOnSchematicBlock();
    }
}
