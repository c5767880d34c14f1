/*
 * Declares the COM view of a router options object, as accessor pairs plus text import and export.
 * Getters and setters share a name after the GetState_ or SetState_ prefix, so a value read with
 * one is written back with its partner. Some settings are indexed: setbacks by an int, and layer
 * costs and taxes by a TV6_Layer. The parameter text can be read and written in an unversioned
 * format and in Version4 and Version3 formats, each with its own import and export pair.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB
{
    /// <summary>
    /// Because the interface is IUnknown-based, each call binds to a vtable slot in declaration
    /// order, so inserting, removing or reordering members shifts every later slot and breaks the
    /// match with the native object. The Guid is the identifier the native side must answer to when
    /// this interface is requested.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    [Guid("7C37270B-3551-40CF-A0F1-D6EE7F2E7331")]
    public interface IPCB_SpecctraRouterOptions : IPCB_AbstractOptions
    {
        TOptionsObjectId GetState_ObjectID();
        void SetState_ObjectID(TOptionsObjectId argOId);

        /// <summary>
        /// Import takes a display unit as well as the text, but export takes only the buffer.
        /// Marshaling the StringBuilder as LPWStr hands native code a writable UTF-16 buffer whose
        /// size comes from the builder's capacity, so the capacity must be large enough before an
        /// export call.
        /// </summary>
        void Import_FromParameters(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// The Version4 and Version3 pairs have the same signatures as the unversioned pair, so the
        /// caller chooses the text format only by which method it calls.
        /// </summary>
        void Import_FromParameters_Version4(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Import_FromParameters_Version3(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters_Version3([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// The raw address comes back as an IntPtr, so the runtime does not count it as a reference
        /// and it does not keep the native object alive.
        /// </summary>
        IntPtr I_ObjectAddress();

        /// <summary>
        /// Setbacks are indexed by argI, and SetState_Setback and SetState_DoSetback take the same
        /// index as their first argument.
        /// </summary>
        int GetState_Setback(int argI);
        /// <summary>
        /// The I1 return attribute reads the result as a single byte rather than the default
        /// four-byte Win32 BOOL, and every bool getter here depends on it to match the native
        /// signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoSetback(int argI);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoBus();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BusDiagonal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoQuit();
        float GetState_WireGrid();
        float GetState_ViaGrid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoSeedVias();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NoConflicts();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AdvancedDo();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReorderNets();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ProtectPreRoutes();
        int GetState_SeedViaLimit();
        int GetState_RoutePasses();
        int GetState_CleanPasses();
        int GetState_FilterPasses();
        /// <summary>
        /// Layer costs and layer WW costs are keyed by a TV6_Layer, while the other costs are
        /// single values of type TCCTCost.
        /// </summary>
        TCCTCost GetState_LayerCost(TV6_Layer argL);
        TCCTCost GetState_LayerWWCost(TV6_Layer argL);
        TCCTCost GetState_WwCost();
        TCCTCost GetState_CrossCost();
        TCCTCost GetState_ViaCost();
        TCCTCost GetState_OffGridCost();
        TCCTCost GetState_OffCenterCost();
        TCCTCost GetState_SideExitCost();
        TCCTCost GetState_SqueezeCost();
        /// <summary>
        /// Each cost has a float tax partner with the same stem, and the layer taxes use the same
        /// TV6_Layer key as the layer costs.
        /// </summary>
        float GetState_LayerTax(TV6_Layer argL);
        float GetState_LayerWWTax(TV6_Layer argL);
        float GetState_WwTax();
        float GetState_CrossTax();
        float GetState_ViaTax();
        float GetState_OffGridTax();
        float GetState_OffCenterTax();
        float GetState_SideExitTax();
        float GetState_SqueezeTax();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoCritic();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoMiter();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoRecorner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoFanout();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FoPower();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FoSignal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FoIn();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FoOut();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FoVias();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FoPads();
        int GetState_FoPasses();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ForceVias();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoSpread();
        TCCTSort GetState_SortKind();
        TCCTSortDir GetState_SortDir();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Adv10();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dfm10();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Hyb10();
        int GetState_SpVersion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MinimizePads();

        /// <summary>
        /// The setters follow the same order as the getters, and each bool argument is also
        /// marshaled as one byte.
        /// </summary>
        void SetState_Setback(int argI, int argValue);
        void SetState_DoSetback(int argI, [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DoBus([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_BusDiagonal([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DoQuit([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_WireGrid(float argValue);
        void SetState_ViaGrid(float argValue);
        void SetState_DoSeedVias([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_NoConflicts([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_AdvancedDo([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ReorderNets([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ProtectPreRoutes([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SeedViaLimit(int argValue);
        void SetState_RoutePasses(int argValue);
        void SetState_CleanPasses(int argValue);
        void SetState_FilterPasses(int argValue);
        /// <summary>
        /// The indexed setters take the layer key first and the value second, matching the argument
        /// order of the indexed getters.
        /// </summary>
        void SetState_LayerCost(TV6_Layer argL, TCCTCost argValue);
        void SetState_LayerWWCost(TV6_Layer argL, TCCTCost argValue);
        void SetState_WwCost(TCCTCost argValue);
        void SetState_CrossCost(TCCTCost argValue);
        void SetState_ViaCost(TCCTCost argValue);
        void SetState_OffGridCost(TCCTCost argValue);
        void SetState_OffCenterCost(TCCTCost argValue);
        void SetState_SideExitCost(TCCTCost argValue);
        void SetState_SqueezeCost(TCCTCost argValue);
        void SetState_LayerTax(TV6_Layer argL, float argValue);
        void SetState_LayerWWTax(TV6_Layer argL, float argValue);
        void SetState_WwTax(float argValue);
        void SetState_CrossTax(float argValue);
        void SetState_ViaTax(float argValue);
        void SetState_OffGridTax(float argValue);
        void SetState_OffCenterTax(float argValue);
        void SetState_SideExitTax(float argValue);
        void SetState_SqueezeTax(float argValue);
        void SetState_DoCritic([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DoMiter([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DoRecorner([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DoFanout([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_FoPower([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_FoSignal([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_FoIn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_FoOut([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_FoVias([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_FoPads([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_FoPasses(int argValue);
        void SetState_ForceVias([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DoSpread([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SortKind(TCCTSort argValue);
        void SetState_SortDir(TCCTSortDir argValue);
        void SetState_Adv10([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Dfm10([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Hyb10([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SpVersion(int argValue);
        void SetState_MinimizePads([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
