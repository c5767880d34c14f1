/*
 * Declares a COM interface through which view settings are read: material info per layer, 3D and
 * perspective flags, layer visibility and single-layer mode, colors, section view mode and draw
 * modes. All of its bool parameters and results are marshaled as one-byte values, and the two
 * material calls fill their results through out parameters.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("21A53B8D-4822-4644-99DF-7625CCF2F09D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_SimpleViewConfiguration {
        #region		methods
        /// <summary>
        /// Every bool input and the argBordered output are marshaled as I1, so each crosses as a
        /// single byte; the diffuse, DRC and override colors, hatch style and 2D offset all come
        /// back as outs.
        /// </summary>
        void GetStackMaterialInfo(TGeometryLayer argLayer, TObjectId argObjectId, TDRCState argDRC, [MarshalAs(UnmanagedType.I1)] bool argForceBordered, [MarshalAs(UnmanagedType.I1)] bool argIsKeepout, [MarshalAs(UnmanagedType.I1)] bool argInDimension, TRGBA_Color argInOverrideColor, out TRGBA_Color argDiffuse, out TRGBA_Color argDRCColor, out TRGBA_Color argOverrideColor, [MarshalAs(UnmanagedType.I1)] out bool argBordered, out TMaterialHatchStyle argHatched, out int argOffset2D);
        /// <summary>
        /// Takes the same inputs as GetStackMaterialInfo except that a TSpecialMaterials id
        /// replaces the object id, and it adds an argNoClip int output after the shared outputs.
        /// </summary>
        void GetSpecialMaterialInfo(TGeometryLayer argLayer, TSpecialMaterials argSpecID, TDRCState argDRC, [MarshalAs(UnmanagedType.I1)] bool argForceBordered, [MarshalAs(UnmanagedType.I1)] bool argIsKeepout, [MarshalAs(UnmanagedType.I1)] bool argInDimension, TRGBA_Color argInOverrideColor, out TRGBA_Color argDiffuse, out TRGBA_Color argDRCColor, out TRGBA_Color argOverrideColor, [MarshalAs(UnmanagedType.I1)] out bool argBordered, out TMaterialHatchStyle argHatched, out int argOffset2D, out int argNoClip);
        [return: MarshalAs(UnmanagedType.I1)] bool Is3D();
        [return: MarshalAs(UnmanagedType.I1)] bool Is3D_ColoredByLayer();
        [return: MarshalAs(UnmanagedType.I1)] bool IsPerspective();
        /// <summary>
        /// VisibleLayers returns an interface pointer, while CurrentLayer returns a TV7_Layer
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet VisibleLayers();
        TV7_Layer CurrentLayer();
        TSingleLayerMode GetSingleLayerMode();
        [return: MarshalAs(UnmanagedType.I1)] bool IsLayerInSingleLayerMode(TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.I1)] bool UseSysColorsFor3D();
        double BoardThicknessScaling();
        /// <summary>
        /// The axis is selected by a plain int and the color comes back as a TRGBA_Color value.
        /// </summary>
        TRGBA_Color GetSectionViewAxisColor(int argxis);
        TSectionViewMode GetState_SectionViewMode();
        TRGBA_Color GetState_WorkspaceBeginColor();
        TRGBA_Color GetState_WorkspaceEndColor();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ShowOriginMarker();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ToggleLayers(TV7_Layer argLayer);
        TDrawModeEx GetState_PrimDrawMode(TObjectId argOId);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ShowComponentBodies();
        /// <summary>
        /// Method order fixes each vtable slot, so new calls belong after this one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ShowComponentStepModels();
        #endregion		methods
    }
}
