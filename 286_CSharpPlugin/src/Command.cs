/*
 * Packages a request for the native side as a command kind plus two integer and three string
 * parameters, and turns it into a fixed-layout struct for marshaling. A Command cannot change
 * after construction. GetExportedVariant copies its values into ExportedVariant, whose field
 * order, one-byte packing and UTF-16 string pointers define the binary layout the receiving code
 * reads. The enum's integer values follow declaration order, so that order is part of the same
 * contract.
 */
using System.Runtime.InteropServices;

namespace CSharpPlugin;

public class Command
{
    /// <summary>
    /// No member has an explicit value, so each is numbered from 0 in declaration order:
    /// SwitchModeTo_MoveAssemblies is 0 and Command_Update is 7. Inserting, removing or reordering
    /// a member shifts every later number that GetExportedVariant sends across.
    /// </summary>
    public enum CommandType
    {
        SwitchModeTo_MoveAssemblies,
        SwitchModeTo_MateAssemblies,
        SwitchModeTo_MoveComponents,
        SwitchModeTo_MateComponents,
        SwitchModeTo_MeasureDistance,
        SwitchModeTo_Noop,
        Command_ApplyComponentsMoving,
        Command_Update,
        Command_ExportToSTEPFile,
        Command_ExportToXTFile,
        Command_ExportToPDF3DFile,
        Command_ExportToBitmap,
        Command_Mating_DeleteConstraint,
        Command_Mating_ApplyConstraintSettings,
        Command_Mating_ApplyConstraintDirection,
        Command_Mating_ApplyConstraintType,
        Command_RemoveSuperassembly,
        Command_AddMates,
        Command_SetAssemblyLocking,
        Command_AutoPlaceParts,
        Command_ForcedRefreshVisual,
        Command_SwitchClipPlanesEnable,
        Command_SwitchClipPlaneVisibility,
        Command_MeasureDistance,
        Command_RemoveMeasuredDistances,
        Command_GetComponentHeightsFromBoardface,
        Command_RemoveComponents,
        Command_CheckCollisions,
        Command_ClearViolations,
        Command_Zoom,
        Command_ZoomToFit,
        Command_ZoomToPoint,
        Command_SetDisplayUnits,
        Command_ApplyTransform,
        Command_ApplyHybridTransform,
        Command_CameraReset,
        Command_CameraApplyState,
        Command_CameraRotate,
        Command_CameraZoom,
        Command_CameraPan,
        Command_CameraSwitchGrid,
        Command_CameraSwitchProjectionType,
        Command_CameraSetProjectionType,
        Command_SectionSetPosition,
        Command_SetPartTransparent,
        Command_SetComponentTransparent,
        Command_SetLayerVisible,
        Command_ApplyVisualSettings,
        Command_ResetMatingRestorer,
        Command_MoveToFixedDirection,
        Command_GetHiddenComponents,
        Command_GetTransparentComponents,
        Command_CrashMe,
        Command_Raycast,
        Command_ConvertWorldToScreenPosition,
        WindowEvent_Resize,
        UserInput_MouseClick,
        UserInput_MouseWheel,
        UserInput_MouseLeftDown,
        UserInput_MouseMiddleDown,
        UserInput_MouseRightDown,
        UserInput_MouseLeftUp,
        UserInput_MouseMiddleUp,
        UserInput_MouseRightUp,
        UserInput_MouseMove,
        UserInput_KeyDown,
        UserInput_KeyUp,
        UserInput_AllKeysReset,
        UserInput_AllMouseButtonsReset,

        Update_Highlighting,
        Update_Selection,
        Update_Visibility,
        SaveSceneToFile,
        Command_ReplaceSTEPPart,
        SDKCommand_FindFaceByRaycast,
        SDKCommand_FindNearestGlyph,
        SDKCommand_CreateMate,
        SDKCommand_CreateMateWithSettings,
        SDKCommand_ConvertLocalToWorldPosition,
        SDKCommand_ConvertLocalToWorldDirection,
        SDKCommand_ConvertWorldToLocalPosition,
        SDKCommand_ConvertWorldToLocalDirection,
        SDKCommand_CalculateMatingSettings,
        Command_GetGlyphPosition,
        Command_GetGlyphInfo,
        Command_CameraZoomOnRect,
    }

    /// <summary>
    /// The setters are private, so only the constructor can set these values.
    /// </summary>
    public CommandType CType { get; private set; }
    public int ParamIntA { get; private set; }
    public int ParamIntB { get; private set; }
    public string ParamStrA { get; private set; }
    public string ParamStrB { get; private set; }
    public string ParamStrC { get; private set; }

    /// <summary>
    /// A command can omit the parameters it does not use; they default to 0 for the integers and
    /// null for the strings.
    /// </summary>
    public Command(
        CommandType ctype,
        int pinta = 0,
        int pintb = 0,
        string paramstra = null,
        string paramstrb = null,
        string paramstrc = null
    )
    {
        CType = ctype;
        ParamIntA = pinta;
        ParamIntB = pintb;
        ParamStrA = paramstra;
        ParamStrB = paramstrb;
        ParamStrC = paramstrc;
    }

    /// <summary>
    /// Sequential layout with Pack = 1 places the fields in declared order with no padding. The
    /// three ints fill bytes 0 to 11, so ParamStrA starts at offset 12 even where pointers are 8
    /// bytes. The native definition must match this order and packing exactly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ExportedVariant
    {
        public int CType;
        public int ParamIntA;
        public int ParamIntB;
        /// <summary>
        /// Each string marshals as a pointer to a null-terminated UTF-16 string, and a null string
        /// is passed as a null pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ParamStrA;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ParamStrB;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ParamStrC;
    }

    public ExportedVariant GetExportedVariant()
    {
        // Every field of this struct local must be assigned before it is returned. A field added
        // to ExportedVariant therefore also needs an assignment here, or the code will not
        // compile.
        ExportedVariant exportedVariant;
        // The enum is sent as its ordinal int, which is why the member order above matters.
        exportedVariant.CType = (int)CType;
        exportedVariant.ParamIntA = ParamIntA;
        exportedVariant.ParamIntB = ParamIntB;
        exportedVariant.ParamStrA = ParamStrA;
        exportedVariant.ParamStrB = ParamStrB;
        exportedVariant.ParamStrC = ParamStrC;

        return exportedVariant;
    }
}
