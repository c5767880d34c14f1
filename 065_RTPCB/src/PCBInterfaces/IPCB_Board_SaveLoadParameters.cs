/*
 * Declares a COM interface of board-level operations named for saving and loading a board
 * document. It covers state getters and setters, rebuild and analysis calls, creation of default
 * classes, rules and layer sets, parameter-list import and export, and a z-axis cache. Many
 * members are argument-less void calls, so the managed side learns only that the call returned.
 * The interface is IUnknown-based with no base interface, so declaration order is the vtable
 * layout. Adding a member anywhere but the end shifts the slots of every member that follows.
 */
using System.Runtime.InteropServices;
using Basic;
using PCBInterfaces;
using RT_PCB;
using RT_ParameterList;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("C2A6A58A-7C6A-415F-B935-40BD7CFFA5CA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Board_SaveLoadParameters
    {
        /// <summary>
        /// The board version crosses as a double, and the outline checksum below as an unsigned
        /// 32-bit value, so both sides must agree on those widths.
        /// </summary>
        new void SetState_BoardVersion(double argValue);

        new uint GetState_CheckSum_ModelUsedForBoardOutline();

        new void SetState_CheckSum_ModelUsedForBoardOutline(uint argValue);

        new void SetState_BoardOutline(
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_BoardOutline argValue
        );

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LayersColorsLoaded();

        new void SetState_LayersColorsLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Place-marker coordinates are kept per index, with X and Y read and written by separate
        /// calls. A caller moving one marker sets both with the same argIndex.
        /// </summary>
        new int GetState_PlaceMarkerX(int argIndex);

        new void SetState_PlaceMarkerX(int argIndex, [In] int argValue);

        new int GetState_PlaceMarkerY(int argIndex);

        new void SetState_PlaceMarkerY(int argIndex, [In] int argValue);

        new int GetState_LastTargetLength();

        new void SetState_LastTargetLength([In] int argValue);

        /// <summary>
        /// The last manual-route width is read and written per TV7_Layer rather than by index.
        /// Routing directions below work the same way, using TRouteLayer values.
        /// </summary>
        new int GetState_ManualRoute_LastWidth(TV7_Layer argLayer);

        new void SetState_ManualRoute_LastWidth(TV7_Layer argLayer, [In] int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Name_MeshUsedForBoardOutline();

        new void SetState_Name_MeshUsedForBoardOutline(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue
        );

        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_ViaTemplate ManualRoute_LastViaTemplate();

        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_Net NetByName([In, MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_SelectionMemoryManagerLocked(int argIndex);

        new void SetState_SelectionMemoryManagerLocked(
            int argIndex,
            [MarshalAs(UnmanagedType.I1)] bool argValue
        );

        new void UpdateLayerStackTables();

        new void AssignLayerStackToLayerPairs();

        new void InitAutoTraceTuningOptions();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_SitusStrategy GetState_SitusStrategy();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_DrillManager GetState_DrillManager();

        new void RebuildConnectivityGraph();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetActiveConnectivityGraph();

        new void SetActiveConnectivityGraph([MarshalAs(UnmanagedType.I1)] bool argValue);

        new TRouteLayer GetState_RoutingLayerDirections([In] TV7_Layer argLayer);

        new void SetState_RoutingLayerDirections([In] TV7_Layer argLayer, TRouteLayer argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool SitusStrategyValid();

        /// <summary>
        /// Import and export both take an IWideParameterList from the caller. Import reads settings
        /// from the supplied list, and export returns nothing but fills the list passed in, so the
        /// caller creates the list in both directions.
        /// </summary>
        new void ImpedanceEvaluator_Import_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IWideParameterList argParameters
        );

        new void ImpedanceEvaluator_Export_ToParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IWideParameterList argParameters
        );

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_PinSwapOptions GetState_PinSwapOptions();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_TestPointOptions GetState_TestPointOptions();

        /// <summary>
        /// The result is declared as object with UnmanagedType.Interface, which marshals as a plain
        /// IUnknown pointer, so the caller must cast it to the interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object CreateSmartUnionOptions(TSmartUnionObjectType argeKind);

        new void RebuildAfterLoad();

        /// <summary>
        /// These calls, like ViewLayerSetBeginUpdate and ViewLayerSetEndUpdate below, are separate
        /// start and finish calls with no token linking them. A caller pairing them must ensure the
        /// finishing call runs even when the work in between throws.
        /// </summary>
        new void StartUpdatingPadViaLibrary();

        new void FinishUpdatingPadViaLibrary();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_StaleModelsOnLoad();

        new void SetState_StaleModelsOnLoad([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        new string GetState_FileGUID();

        new void SetState_FileGUID([In] string argValue);

        new void SetState_UpdateViewConfig_MechLayerInSingleLayerMode();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Library ComponentLibrary();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LoadingComponentFromLibrary();

        new void ExportNetList(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IWideParameterList argParameters
        );

        new void AnalyzeAllNets();

        new void AnalyzeAllNetsWithJumpers();

        new void ValidateBoardOutlineRegions();

        new void CreateDefaultFromToClasses();

        new void CreateDefaultNetClasses();

        new void CreateDefaultPinPairClasses();

        new void CreateDefaultPadClasses();

        new void CreateDefaultComponentClasses();

        new void CreateDefaultLayerClasses();

        new void CreateDefaultDifferentialPairClasses();

        new void CreateDefaultPolygonClasses();

        new void CreateLayerSetsDefaults();

        new void CreateDefaultRules();

        new void ReCreateDefaultBoardRegion();

        /// <summary>
        /// A single entry point serves both directions, with the one-byte argIsSaving telling the
        /// native side which direction applies.
        /// </summary>
        new void PostLoadOrSave([MarshalAs(UnmanagedType.I1)] bool argIsSaving);

        new void InitializeScopeTester();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_MissingModelsOnLoad();

        new void ZoomOnNewDocument();

        new void SetGuidsLoadedFromFile([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void ViewLayerSetBeginUpdate();

        new void ViewLayerSetEndUpdate();

        new void DirectRebuildBoardOutline(TV7_Layer argDefiningLayer);

        new void ForceUpdate_ViaStartStopLayersFromStack();

        new void SetState_DocumentHasNotChanged();

        new void CreateDefaultxNet();

        new void CreateDefaultxNetClasses();

        new void CreateDefaultMechPairIfNotExist();

        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_AccordionMakerSettings GetState_FaceFillingOptions();

        /// <summary>
        /// The z-axis cache is read through the iterator returned here and emptied by
        /// ZAxisCacheRemoveAll. ZAxisCacheAddValue fills it one entry per call, each entry pairing
        /// a primitive and a layer with a geometric polygon and an int clearance.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_ZAxisCacheEnumerator ZAxisCacheCreateIterator();

        new void ZAxisCacheRemoveAll();

        new void ZAxisCacheAddValue(
            [In, MarshalAs(UnmanagedType.Interface)]
                RT_PCB.IPCB_Primitive argPrimitive,
            TV7_Layer argLayer,
            [In, MarshalAs(UnmanagedType.Interface)]
                RT_PCB.IPCB_GeometricPolygon argPoly,
            int argClearance
        );
    }
}
