/*
 * Declares three IUnknown-based COM interfaces, for a simulation mesh, a mesh item and text, whose
 * members take no arguments and return nothing. Each member name ends in its zero-based position,
 * so the declared order gives every member a fixed vtable slot. Inserting or reordering members
 * shifts the slots that native callers see.
 */
#region ***Namespaces***
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#endregion //***Namespaces***

namespace PCBSimulationDefs
{
    /// <summary>
    /// Identified to native callers by this Guid; twelve members, numbered 0 to 11.
    /// </summary>
    [Guid("0E729F68-0FF3-47A4-B3D3-765C252B25AE")]
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulationMesh
    {
        void DoNotUse_GetState_ID_0();
        void DoNotUse_SetState_ID_1();
        void DoNotUse_GetCount_2();
        void DoNotUse_GetState_MeshItem_3();
        void DoNotUse_GetState_ViewMode_4();
        void DoNotUse_SetState_ViewMode_5();
        void DoNotUse_Parse_6();
        void DoNotUse_LoadMeshFile_7();
        void DoNotUse_LoadFromGPCTriStrip_8();
        void DoNotUse_GetState_Layer_9();
        void DoNotUse_SetState_Layer_10();
        void DoNotUse_LoadFromObject_11();
    };

    /// <summary>
    /// Identified by its own Guid; nine members, numbered 0 to 8 in declared order.
    /// </summary>
    [Guid("3F8B833B-874B-4AD5-8D51-203AB9C3A96C")]
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulation_MeshItem
    {
        void DoNotUse_FillMeshItemData_0();
        void DoNotUse_FillDirectionsData_1();
        void DoNotUse_GetPatchBound_2();
        void DoNotUse_GetState_PatchCount_3();
        void DoNotUse_GetState_Text_4();
        void DoNotUse_GetState_TextCount_5();
        void DoNotUse_GetState_DirectionCount_6();
        void DoNotUse_GetState_Direction_7();
        void DoNotUse_GetState_Alpha_8();
    };

    /// <summary>
    /// Identified by its own Guid; thirteen members, numbered 0 to 12 in declared order.
    /// </summary>
    [Guid("3E4B94A1-5FAB-4EC5-B333-4501C5FE1037")]
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulation_Text
    {
        void DoNotUse_GetState_Text_0();
        void DoNotUse_GetState_FontName_1();
        void DoNotUse_GetState_Color_2();
        void DoNotUse_GetState_X_3();
        void DoNotUse_GetState_Y_4();
        void DoNotUse_GetState_Z_5();
        void DoNotUse_GetState_Size_6();
        void DoNotUse_GetState_Bold_7();
        void DoNotUse_GetState_Italic_8();
        void DoNotUse_GetState_Mirror_9();
        void DoNotUse_GetState_Inverted_10();
        void DoNotUse_GetState_InvertedColor_11();
        void DoNotUse_GetState_Rotation_12();
    };
}
