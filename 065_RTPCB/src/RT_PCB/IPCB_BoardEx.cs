using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Linq;
    using RT_Document;
    using Basic;
    using RT_Workspace;
    namespace RT_PCB
    {
        /// <summary>
        /// The GUID identifies this interface to QueryInterface. Changing it, or the member order,
        /// breaks native and script callers already built against it.
        /// </summary>
        [ComVisible(true)]
        [Guid("AF9B7AA2-3290-463A-A02C-0A1EB9E791F0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        /// <summary>
        /// Board Methods and properties.
        /// </summary>
        public interface IPCB_BoardEx
        {
            //-------Methods-----
            /// <summary>
            /// Deprecated - SelectedObjects are no longer used by the "Next Current Object" feature.
            /// </summary>
            void SelectedObjects_SetFilterDisabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
            /// <summary>
            /// Return attributes placed before a doc comment still apply to the method that
            /// follows.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            /// <summary>
            /// Deprecated - SelectedObjects are no longer used by the "Next Current Object" feature.
            /// </summary>
            bool SelectedObjects_GetFilterDisabled();
            /// <summary>
            /// The begin and end calls report success as one-byte bools, and callers are expected
            /// to pair each successful begin with an end.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool BeginReadOnlyMode();
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool EndReadOnlyMode();
            /// <summary>
            /// IsReadOnly allows the mode to be checked before any edits are attempted.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool IsReadOnly();
            /// <summary>
            /// Loads all the PCB primitives from the json file.
            /// </summary>
            void LoadFromJSONFile(string argFileName);
            /// <summary>
            /// Saves all the PCB primitives to the json file.
            /// </summary>
            void SaveToJSONFile(string argFileName);
            /// <summary>
            /// The XML doc must follow attributes to attach to the method, but the member still
            /// marshals correctly either way.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Gets the reference to interface  for IPCB_ExpressionManager.
            /// </summary>
            IPCB_ExpressionManager GetExpressionManager();
            /// <summary>
            /// Imports the PCB Document into Board.
            /// </summary>
            void LoadFromPCBFile(string argFileName);
            /// <summary>
            /// Exports the Board into existing PCB Document.
            /// </summary>
            void SaveToPCBFile(string argFileName);
            /// <summary>
            /// Imports the ASCII PCB Document into Board.
            /// </summary>
            void LoadFromASCIIFile(string argFileName);
            /// <summary>
            /// Exports Board into ASCII PCB Document.
            /// </summary>
            void SaveToASCIIFile(string argFileName);
            /// <summary>
            /// Imports PCB Library Document into Board.
            /// Specifying "True" for the "ArrangeComponents" parameter will rearrange the components according to preferences.
            /// Specifying "False" for the "ArrangeComponents" parameter will insert the components at the coordinates contained in the library.
            /// </summary>
            void LoadFromPCBLibraryFile(string argFileName, [MarshalAs(UnmanagedType.I1)] bool argrrangeComponents);
            /// <summary>
            /// Deprecated PCB Document versions are not supported.
            /// </summary>
            void SaveToPCBLibraryFile(string argFileName);
            /// <summary>
            /// Deprecated PCB Document versions are not supported.
            /// </summary>
            void LoadFromCMPCBFile(string argFileName);
            /// <summary>
            /// This is the only file-format pair member without a summary. It marshals its string
            /// with the default COM rules, like its neighbours.
            /// </summary>
            void SaveToCMPCBFile(string argFileName);
            /// <summary>
            /// This function renders document scope to PNG.
            /// If the PCB is being edited in the client, the client PCB editor will update so that the elements being changed are displayed.
            /// Can't be used in case any dialog is opened.
            /// Outputs a PNG file with the name "argOutputFileName + .png". You can pass in the full file path, or just the file name in which case the file will be exported to the client's temp directory. If you choose to pass in a full file path, say "C:/Output", you will need to have a folder "C:/Output" before calling this function.
            /// Returns a BOOL indicating whether the output image has any content. E.g. When exporting a PCB with no copper to a .png file, although the file will still be generated, the function will return "FALSE" to indicate that no copper wires were output to the image.
            /// Resolution: DPI meaning dots per inch. In the process generation a common DPI is 3600.
            /// </summary>
            int RenderToPNG([In] string argOutputFileName, int argDPI, [MarshalAs(UnmanagedType.I1)] bool argTop, [In] string argConfigType, [In] string argConfig);
            /// <summary>
            /// Used to update the coverlay and solder mask outlines after the state of a component has been changed.
            /// </summary>
            void RemoveNonExistedCoverlayOutlines();
            /// <summary>
            /// The via manager is returned as a live interface, and its lifetime follows COM
            /// reference counting.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Gets the reference to interface  for IPCB_ViaManager.
            /// </summary>
            IPCB_ViaManager GetState_ViaManager();
            /// <summary>
            /// These deprecated getter and setter stubs keep the slots of a removed mapping
            /// property.
            /// </summary>
            void DoNotUse_GetState_MechanicalLayerKindMapping_19(); // deprecated
            void DoNotUse_SetState_MechanicalLayerKindMapping_20(); // deprecated
            /// <summary>
            /// This flag also affects batch DRC runs, as described on the setter.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_ZoomOnViolations();
            /// <summary>
            /// Pass True to Zoom-On those violations found (same as checking "Zoom-On Violations" in the DRC Options Dialog), or False to not to it.  If the DRC Output Clearance Matrix is checked as well in the DRC Options Dialog, the Batch will end with this temporarily displayed dialog: "There are 1 errors. Where do you want to place the output clearance matrix?"  To remove it, Zoom-On Violations must be set to False.
            /// </summary>
            void SetState_ZoomOnViolations([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_IsLocked();
            void SetState_IsLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
            /// <summary>
            /// Adds the 'Assembly Designators' to all the multi-part components. Its location is based on various property settings.
            /// </summary>
            int PlaceAssemblyDesignators([MarshalAs(UnmanagedType.I1)] bool argUpdateExisting);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Returns a list containing all the Design Variants in the PCB Document.
            /// </summary>
            IPCB_DesignVariants GetState_DesignVariants();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Returns a list containing all the initial full components of the board in the original undo state.
            /// </summary>
            IPCB_FullComponents GetState_FullComponents();
            /// <summary>
            /// To generate the "*.ipc" file for a board.
            /// </summary>
            void ExportToFile([In] [MarshalAs(UnmanagedType.BStr)] string argFileName, [In] [MarshalAs(UnmanagedType.BStr)] string argFormat);
            /// <summary>
            /// Unlike the BSTR-marked members, these strings rely on default interop string
            /// marshaling.
            /// </summary>
            string GetState_ConstraintManagerData();
            void SetState_ConstraintManagerData(string argValue);
            /// <summary>
            /// Sorts all the Routing Rules by their priority.  This method is used by the design rule system to process the rules based on the priority.  Rules with the higher priority value are processed first.  Please note that this method does not necessarily mean that all the rules have been sorted.  Users are still responsible for setting the priority of the rule.  The only way of controlling the priority of a rule is to modify the value of the rule priority property.
            /// </summary>
            void SortRulesByPriority();
            /// <summary>
            /// Cached pad data is cleared here and rebuilt by the native side, so this belongs
            /// after pad changes.
            /// </summary>
            void InvalidatePadCaches();
            /// <summary>
            /// Imports the standalone PCB file.  A standalone PCB file is a PCB file that does not contain parameters for components. A client-specific parameter-containing standalone PCB file is a CSPCB file.
            /// </summary>
            void LoadFromCSPCBFile(string argFileName);
            /// <summary>
            /// To save a board as a client-specific parameterized file format CSPCB.
            /// </summary>
            void SaveToCSPCBFile(string argFileName);
            /// <summary>
            /// Resets the delay calculator. Flushes the caches related to electrical connectivity. Next time delay is queried it will recalculate.
            /// </summary>
            void ResetDelaysCalculator();
            /// <summary>
            /// Returns the signal delay between the start and end points of the PCB primitive.
            /// </summary>
            double GetSignalDelayForPrim([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
            /// <summary>
            /// Gets signal delay value for one meter for the PCB primitive.
            /// </summary>
            double GetSignalDelayPerMeter([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
            /// <summary>
            /// Gets the drill symbol index for the drill item based on the drill pair that it belongs to.
            /// </summary>
            int Drillmanager_GetDrillSymbolIndex([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
            /// <summary>
            /// This flag selects whether constraint manager data is used, and it is paired with the
            /// getter below.
            /// </summary>
            void SetState_UseConstraintManager([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_UseConstraintManager();
            /// <summary>
            /// This function Saves the board's design rule manager's set of ROUTING Rules (i.e. all the rules of type ETRRuleKind_Routing only, which is a subset of  ETRRuleKind_Constraint and ETRRuleKind_Manufacturing) to a .RUL binary formatted file.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool SaveRulesToFile(string argFileName);
            /// <summary>
            /// Loads a .RUL binary file, parses it, and returns a sequence of  ROUTING Rules (i.e. a sequence of rules of type ETRRuleKind_Routing only, which is a subset of  ETRRuleKind_Constraint and ETRRuleKind_Manufacturing), that is returned as an ARRAY of TRule structures (Not an AD object "IPCB_Rule interface" object); shortened to TRuleSet  (from "Trule Set").
            /// </summary>
            TRuleSet LoadRulesFromFile(string argFileName);
            /// <summary>
            /// Plane layers only. The returned polygon describes the areas that are not poured.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// This method returns a polygon that represents all the non-poured areas on a plane layer
            /// </summary>
            IPCB_Polygon GetVoidsOnPlaneLayer(/*T_Layer*/ TV7_Layer argLayer);
            /// <summary>
            /// The member name is kept as is because renaming would break script callers bound by
            /// name.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            /// <summary>
            /// This method returns boolean value represent if the given plane layer is poured
            /// </summary>
            bool IsPlaneLayerIsPoured(/*T_Layer*/ TV7_Layer argLayer);
            /// <summary>
            /// The bool reports whether the view can be used, and argConfig is filled through an
            /// out string.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            /// <summary>
            /// Returns true or false is config view could become available with current state of application
            /// </summary>
            bool GetViewConfigurationByTypeAsString(string argType, out string argConfig);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_DialogsManager GetDialogsManager();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Retrive the Teardrop Options Interface
            /// </summary>
            ITeardropOptions GetState_TeardropOptions();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Get IPCB_AccordionMakerSettings
            /// </summary>
            IPCB_AccordionMakerSettings GetState_AutoTraceTuningOptions();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Gets the reference to interface IPCB_GridManager.
            /// </summary>
            IPCB_GridManager GetState_GridManager();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Gets the reference to interface IPCB_BoardRegionsManager.
            /// </summary>
            IPCB_BoardRegionsManager GetState_BoardRegionManager();
            /// <summary>
            /// This state ID is unsigned and 32 bits wide, so comparisons should use uint to avoid
            /// sign problems after wrap-around.
            /// </summary>
            uint GetState_StateId();
            /// <summary>
            /// The returned int identifies the added mesh. The mesh string format is defined
            /// natively.
            /// </summary>
            int AddMeshToLayer(string argMeshString, /*T_Layer*/ TV7_Layer argLayer);
            /// <summary>
            /// The color passes as a raw uint, and argz is an int z offset in board units.
            /// </summary>
            int AddPolygonMeshToLayer([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argShape, int argz, uint argColor, /*T_Layer*/ TV7_Layer argLayer);
            /// <summary>
            /// Forces a selection of PCB objects to be highlighted within the window.
            /// </summary>
            void SetState_Navigate_HighlightObjectListEx(THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] bool argHighBoardOutline, [MarshalAs(UnmanagedType.I1)] bool argClearExistingHighlights, [MarshalAs(UnmanagedType.I1)] bool argFullUpdate);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Gets the State_CounterHoleParamsPresetList member for the PCB board.
            /// </summary>
            IPCB_CounterHoleParamsPresetList GetState_CounterHoleParamsPresetList();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            /// <summary>
            /// Gets the State_ViaStructureManager member for the PCB board.
            /// </summary>
            IPCB_ViaStructureManager GetState_ViaStructureManager();
            /// <summary>
            /// To place the via stucture features geometry.
            /// </summary>
            void PlaceViaStructureFeaturesGeometry();
            /// <summary>
            /// To remove the via stucture features geometry.
            /// </summary>
            void RemoveViaStructureFeaturesGeometry();
            /// <summary>
            /// Removes all drill pairs.
            /// </summary>
            void RemoveAllLayerPairs();
            /// <summary>
            /// Add a new drill pair on primitive context based on the incoming parameters.
            /// </summary>
            int AddLayerPairEx2(/*T_Layer*/ TV7_Layer argLowLayer, /*T_Layer*/ TV7_Layer argHighLayer, TDrillLayerPairType argDrillLayerPairType, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParams argCounterHoleParams);
            /// <summary>
            /// Gets the TClassificationFieldSet for the drill manager.
            /// </summary>
            TClassificationFieldSet Drillmanager_GetUseFields();
            /// <summary>
            /// Gets the mapping layer for a source and target boards and layers.
            /// </summary>
            Basic.TV7_Layer GetOtherBoardLayerMappings([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argOtherBoard, /*T_Layer*/ TV7_Layer argOtherLayer, [MarshalAs(UnmanagedType.I1)] bool argSelfMapping);
            /// <summary>
            /// This check can run before rules that rely on a clearance matrix.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool HasClearanceMatrix();
            /// <summary>
            /// Gets the single layer state of the board, if the board is a single layer mode, other layers will not show.
            /// </summary>
            Basic.TV7_Layer GetState_SingleLayer();
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            /// <summary>
            /// Gets the single layer state of the board, if the board is a single layer mode, other layers will not show.
            /// </summary>
            bool GetState_SingleLayerMode();
            /// <summary>
            /// Writes the board's primitives as a graphite (2D view) file; the callbacks give each
            /// node item its id and may colour the geometry (TeldeZa.Pcb's changes export).
            /// </summary>
            void SaveToGraphiteFile(string argFileName, [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBView_Graphite_Callbacks argCallbacks);
        }
    }
