/*
 * Declares a further COM contract on a board for location-based queries, board-wide flags and
 * several managers. Point queries take integer coordinates and return the board region or layer
 * stack at that point, and matching lookups take a primitive instead. Rigid-flex state, component
 * layer separation and custom-shape compatibility are GetState_/SetState_ pairs of one-byte
 * booleans. Processing and the view manager are switched off and on through paired Disable/Enable
 * calls, and only the Enable form takes an update-all flag. Members are reached by vtable
 * position, so their order is fixed.
 */
using System;
using System.Runtime.InteropServices;
    using Basic;
    namespace RT_PCB
    {
        [ComVisible(true)]
        [Guid("B98F0060-105E-4F03-A2F5-5A9169EC83B4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPCB_BoardEx2
        {
            //-------Methods-----
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_BoardRegion GetBoardRegionAtPoint(int argX, int argY);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_LayerStack GetLayerStackAtPoint(int argX, int argY);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_LayerStack GetLayerStackForPrimitive([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
            /// <summary>
            /// The getter and setter both mark the flag as I1, so the value is one byte wide in
            /// each direction.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_SeparateComponentLayers();
            void SetState_SeparateComponentLayers([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool HasShelvedOrModifiedPolygons();
            /// <summary>
            /// Only a setter is declared for ExportFullGeometry; this interface has no matching
            /// getter.
            /// </summary>
            void SetState_ExportFullGeometry([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_HealthCheckManager GetHealthCheckManager();
            /// <summary>
            /// The return value is marshaled as a COM interface pointer but typed as object, so
            /// callers must cast it to the interface they expect.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            ///  Temporarily use Substack Clearance and Via Rules, without adding them to the Rule Manager.
            /// </summary>
            object TempUseSubstackRules([MarshalAs(UnmanagedType.I1)] bool argValue);
            /// <summary>
            /// The mesh id, three patch indices and intersection coordinates are ref parameters.
            /// Each variable must be assigned before the call and may be overwritten by it, and the
            /// method returns a one-byte bool alongside them.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetMeshPatchFromPointWithLayer(int argx, int argy, ref int argMeshID, ref int argPatchIndex0, ref int argPatchIndex1, ref int argPatchIndex2, ref int argIntersectionX, ref int argIntersectionY, ref int argIntersectionZ, /*T_Layer*/ TV7_Layer argLayer);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_BoardRegion GetBoardRegionForPrimitive([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_RigidFlexAdvanced();
            void SetState_RigidFlexAdvanced([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool IsSimpleRigidFlexCompatible();
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool IsRigidFlex();
            void AutoCreateLayerPairsFromPrimitives();
            void ClipSilkscreenObjects();
            /// <summary>
            /// Temporarily disables the view manager.
            /// </summary>
            void ViewManager_Disable();
            /// <summary>
            /// Re-enables the view manager.
            /// </summary>
            void ViewManager_Enable([MarshalAs(UnmanagedType.I1)] bool argUpdateAll);
            /// <summary>
            /// DisableAllProcessing takes no argument while EnableAllProcessing takes argUpdateAll,
            /// in the same shape as the ViewManager_Disable and ViewManager_Enable pair above.
            /// </summary>
            void InitializeHealthCheckManager();
            void DisableAllProcessing();
            void EnableAllProcessing([MarshalAs(UnmanagedType.I1)] bool argUpdateAll);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Gets the geometry of a track or arc that is used in the zaxis clearance calculations for multiple sloping layers
            /// </summary>
            IPCB_GeometricPolygon GetZAxisClearanceGeometry([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, [In] /*T_Layer*/ TV7_Layer argLayer);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Collects the supposed primitives when zaxis clearance engine is calculating
            /// </summary>
            IPCB_PrimitiveList CollectZAxisClearanceSupposedPrimitives([In] /*T_Layer*/ TV7_Layer argLayer);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_CustomShapeCompatibilityMode();
            void SetState_CustomShapeCompatibilityMode([MarshalAs(UnmanagedType.I1)] bool argValue);
            void DowngradeRF20();
            void ClearPullBackPrimitives();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_SilkscreenClipperSettings GetState_SilkscreenClipperSettings();
            /// <summary>
            /// Gets the display name for the PCB file.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            string FileName_Display();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Gets the last via style manually used.
            /// </summary>
            IPCB_ViaStyleParams ManualRoute_LastViaStyle();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_DrillLayerPairManager GetState_DrillLayerPairManager();
            void RepourAllPolygons();
        }
    }
