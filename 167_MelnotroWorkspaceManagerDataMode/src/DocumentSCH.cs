/*
 * Represents a schematic sheet in the workspace data model. Compile creates a ReaderSCH, reads the
 * sheet and resets the reader, then sets owner nets before the base compile.
 * GatherParameterVariations records, for each part parameter, the values that project variants
 * give it. Harness checks compare the sheet's harness connector instances with the project's
 * harness definitions and raise conflict violations; OPENBUS documents also get a pin-group check.
 * The remaining methods open the sheet through the data model under a read lock to list device
 * sheet paths, count graphical nets for tests, or report required capabilities.
 */
using System.Collections.Generic;
using System;


using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using Rt_Schematic;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentSCH : DocumentBaseSheet
    {
        /// <summary>
        /// Only the path constructor creates this; the copy constructor leaves it null, which Reset
        /// tolerates through its null-conditional call. FinalizeInstance sets it to null.
        /// </summary>
        public HarnessDefinitions_Abstract HarnessDefinitions { get; private set; }

        /// <summary>
        /// Holds the reader from the last Compile, CompileComponentsOnly or spatial analysis. It
        /// stays set after those calls and only Reset clears it.
        /// </summary>
        private ReaderSCH fReaderSCH = null;

        public DocumentSCH(Connective aOwnerProject, String aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            ObjectKind = TWorkspaceObjectId.eIdDocumentSCH;
            this.HarnessDefinitions = new HarnessDefinitions_Abstract();
        }

        public DocumentSCH(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        { }
        /// <summary>
        /// Factory the base class uses to create a sheet of this exact type for a project and path.
        /// </summary>
        public override DocumentBaseSCH CreateInstance(Connective aProject, String aFullPath)
        {
            return new DocumentSCH(aProject, aFullPath);
        }

        /// <summary>
        /// For each part that has parameters, this clears the varied values of the variable
        /// parameters. It then walks each component variation of non-inferred parts and adds values
        /// from those variations that match the part.
        /// </summary>
        protected override void GatherParameterVariations()
        {
            for (int i = 0, top = Parts.Count; i < top; i++)
            {
                Part part = (Part)(Parts[i]);
                // A null entry or a part with no parameters is skipped. A non-null entry that is
                // not a Part makes the cast throw.
                if (part == null || part.Parameters.Count <= 0)
                    continue;

                // Reset Varied Values for those parameters that CAN be varied...
                part.Parameters.ForEach(delegate(object aItem)
                {
                    if (WMBasicUtils.CanParameterBeVaried((aItem as Parameter).Name))
                    {
                        (aItem as Parameter).VariedValues.Clear();
                    }
                });

                // Inferred parts stop after the reset, so they end with empty varied values.
                if (part.IsInferredObject)
                    continue;

                IPart partHandle;
                BasicUtils.ObjectSupports<IPart>(part, out partHandle);

                PartHelper.ForEachVariation(partHandle, delegate(IComponentVariation aComponentVariation, ref bool aBreak)
                {
                    if (aComponentVariation == null)
                        return;
                    String footprint = part.Footprint();
                    // A variation counts if it names the same component for this footprint, or if
                    // it is an alternate whose library link resolves to the same footprint.
                    if (WMBasicUtils.IsVariationSameComponent(aComponentVariation, footprint) ||
                        ResolvedPermenantVariationAdaptor(aComponentVariation, footprint))
                        AddParameterVariationsValues(part, aComponentVariation);
                });
            }
        }

        /// <summary>
        /// Adds entries to the VariedValues of matching parameters, keyed by the variant's
        /// description. Parameters that cannot be varied, or that the part does not have, are
        /// skipped.
        /// </summary>
        private static void AddParameterVariationsValues(Part aPart, IComponentVariation aComponentVariation)
        {
            String varName = aComponentVariation.DM_ProjectVariant().DM_Description();

            IComponent comp = aPart as IComponent;

            for (int i = 0, top = aComponentVariation.DM_VariationCount(); i < top; i++)
            {
                IParameterVariation pv = aComponentVariation.DM_Variations(i);
                String parameterName = pv.DM_ParameterName();
                if (!WMBasicUtils.CanParameterBeVaried(parameterName))
                    continue;

                Parameter part_parameter = aPart.GetParameterByName(parameterName);
                if (part_parameter == null)
                    continue;

                // The "<no parameter>" marker is matched without regard to case and stored as is,
                // without calculating a value and without comparing it to the current value.
                if (DXP.StringUtils.SameText(pv.DM_VariedValue(), "<no parameter>"))
                {
                    part_parameter.VariedValues.AddValueAndSort(varName, "<no parameter>");
                    continue;
                }

                String value;
                // A part that is also an IComponent gets the value calculated from the component
                // and the variation; any other part gets the raw varied value.
                if (comp != null)
                    value = pv.DM_CalculatedValue(comp, aComponentVariation);
                else
                    value = pv.DM_VariedValue();

                // Only a value that differs from the parameter's own value is recorded. For
                // example, with a value of 10k, a variant giving 10k adds nothing, while a variant
                // giving 4k7 adds 4k7 under that variant's name.
                if (!DXP.StringUtils.SameStr(part_parameter.Value, value))
                    part_parameter.VariedValues.AddValueAndSort(varName, value);
            }
        }

        protected override void FinalizeInstance()
        {
            base.FinalizeInstance();
            HarnessDefinitions = null;
        }

        /// <summary>
        /// Harness definitions are freed before base.Reset runs, and the reader reference is
        /// dropped last.
        /// </summary>
        public override void Reset()
        {
            HarnessDefinitions?.FreeAndClearAllHarnessDefinitions();
            base.Reset();
            fReaderSCH = null;
        }

        public override void Compile()
        {
            // A fresh reader is created on every compile and set up before Run. It is reset after
            // reading, but the reference stays in fReaderSCH.
            fReaderSCH = new ReaderSCH();
            fReaderSCH.Setup(this);
            fReaderSCH.Run(false, ShowCompileInfo);
            fReaderSCH.Reset();
            // Owner nets are set after the reader has produced the net items and before
            // base.Compile runs.
            SetOwnerNetsForNetItems_Hierarchical();
            base.Compile();
        }

        /// <summary>
        /// Uses the same reader sequence as Compile with both Run flags true. It does not set owner
        /// nets or call base.Compile.
        /// </summary>
        public override void CompileComponentsOnly()
        {
            fReaderSCH = new ReaderSCH();
            fReaderSCH.Setup(this);
            fReaderSCH.Run(true, true);
            fReaderSCH.Reset();
        }

        public override void Elaborate(TCompileMode aCompileMode = TCompileMode.eCompile_Document)
        {
            // Base elaboration runs first, so AnalyzeSignals works on its results.
            base.Elaborate(aCompileMode);
            AnalyzeSignals();
        }

        public override void Export_ToHDL(String fileName)
        {
            // The signal manager is run silently before the HDL export.
            this.SignalManager.RunSilent();
            this.SignalManager.Export_ToHDL(fileName);
        }

        /// <summary>
        /// Appends to aList each raw harness connector instance whose logical designator equals
        /// aHarnessID, ignoring case. The list is not cleared first.
        /// </summary>
        public override void FindAllHarnessConnectorInstances(ConnectiveList aList, String aHarnessID)
        {
            for (int i = 0, top=RawHarnessConnectorInstances.Count; i < top; i++)
            {
                if (DXP.StringUtils.SameText(aHarnessID, ((HarnessConnectorInstance)RawHarnessConnectorInstances[i]).LogicalDesignator))
                    aList.Add(RawHarnessConnectorInstances[i]);
            }
        }

        /// <summary>
        /// Gathers this sheet's harness definitions with that name together with the matching
        /// connector instances. A violation is created only when there are two or more offenders,
        /// so one item alone is not a conflict.
        /// </summary>
        public override void ReportHarnessDefinitionConflict(String aHarnessID)
        {
            ConnectiveList offenders = new ConnectiveList(this);
            HarnessDefinition projHarnessDef = (this.Project as Project).GetHarnessDefinition_ByType(aHarnessID);
            HarnessDefinitions.FindAllHarnessDefinitions_ByName(offenders, aHarnessID);
            FindAllHarnessConnectorInstances(offenders, aHarnessID);
            if (offenders.Count > 1)
            {
                CreateViolations.CreateViolation_ConflictingHarnessDefinitions(this, aHarnessID, projHarnessDef, offenders);
            }
            offenders = null;
        }

		/// <summary>
		/// Lists the harness type of each connector instance whose project definition exists but is
		/// not equivalent to it. Each listed type is then reported through
		/// ReportHarnessDefinitionConflict. Types with no project definition are never reported
		/// here.
		/// </summary>
		public override void CheckHarnessInstances()
        {
            // This also includes checking the compiled harness descriptors against the harness definitions defined in the project

            DXP.TStringList conflictingTypes = new DXP.TStringList();
            conflictingTypes.Duplicates = DXP.Types.TDuplicates.dupIgnore;

            for (int i = 0, top = RawHarnessConnectorInstances.Count; i < top; i++)
            {
                HarnessConnectorInstance hci = (HarnessConnectorInstance)RawHarnessConnectorInstances[i];

                HarnessDefinition hd = (this.Project as Project).GetHarnessDefinition_ByType(hci.HarnessID);
                if (hci != null && hd != null && !HarnessUtils.HarnessDescriptorsAreEquivalent(hci, hd))
                {
                    conflictingTypes.Add(hci.HarnessID);
                }
            }

            for (int i = 0, top = conflictingTypes.Count; i < top; i++)
            {
                ReportHarnessDefinitionConflict(conflictingTypes[i]);
            }
            conflictingTypes = null;

            // Only OPENBUS documents get the extra pin-group check.
            if (DXP.StringUtils.SameText(DocumentKind(), "OPENBUS"))
            {
                CheckOpenBusHarnessInstances();
            }
        }

        // Libraries/schematic/Device Sheet error: A file was listed as a Device or Sub-Design Sheet in Schematic Library XYZ
        public override void GetAllDeviceSheetPaths(DXP.TStrings paths)
        {
            // Without a data model no paths are added.
            if (DataModel == null)
                return;

            DataModel.BeginRead();

            try
            {
                // If loading fails or the ID has no ISch_Document interface, the method returns
                // without adding paths, and the outer finally still ends the read.
                if (!SmartLoad())
                    return;
                object intf;
                Rt_Schematic.ISch_Document doc;
                if (DataModel.SupportsDocumentInterface(DocumentID, out intf))
                {
                    doc = intf as Rt_Schematic.ISch_Document;
                }
                else
                {
                    return;
                }
                if (doc == null)
                    return;

                RT_InterfaceListAdapter.IInterfaceListAdapter children = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
                try
                {
                    // Collects every sheet symbol. Only device sheet and design item symbols
                    // produce a path; other symbol types leave the name empty.
                    EDP.RtSchUtils.FindAllObjectsByID(doc, TObjectId.eSheetSymbol, children);
                    for (int i = 0, top = children.GetCount(); i < top; i++)
                    {
                        ISch_SheetSymbol sheetSymbol = children.Get(i) as ISch_SheetSymbol;
                        if (sheetSymbol == null)
                            continue;
                        String devSheetFilename = String.Empty;
                        switch (sheetSymbol.GetState_SymbolType())
                        {
                            case TSheetSymbolType.eSheetSymbolType_DeviceSheet:
                                {
                                    devSheetFilename = EDP.RtSchUtils.ConvertSheetFileNameToFullPath_DeviceSheet(sheetSymbol.GetState_SchSheetFileName().GetState_Text());
                                    break;
                                }
                            case TSheetSymbolType.eSheetSymbolType_DesignItem:
                                {
                                    // Design item symbols are resolved against the owning
                                    // project's full path, with an empty third argument.
                                    devSheetFilename = EDMS_RevisionCache_EDP.GetFullPathForDesignItemSheetSymbol(sheetSymbol, (Project as Project).ProjectFullPath(),"");
                                    break;
                                }
                        }
                        // Empty results are skipped, so paths receives only resolved names;
                        // entries already in paths are kept.
                        if (!String.IsNullOrEmpty(devSheetFilename))
                            paths.Add(devSheetFilename);
                    }
                }
                finally
                {
                    children = null;
                }
            }
            finally
            {
                DataModel.EndRead();
            }
        }

        /// <summary>
        /// Returns the wire graphical net count from a spatial analysis of the sheet. It returns 0
        /// when there is no data model, loading fails, or there is no ISch_Sheet interface.
        /// </summary>
        public override int SpatialAnalysisForTest()
        {
            if (DataModel == null)
                return 0;

            DataModel.BeginRead();

            try
            {
                if (!SmartLoad())
                    return 0;
                object intf;
                Rt_Schematic.ISch_Sheet doc;
                if (DataModel.SupportsDocumentInterface(DocumentID, out intf))
                {
                    doc = intf as Rt_Schematic.ISch_Sheet;
                }
                else
                {
                    return 0;
                }
                if (doc == null)
                    return 0;

                // Reset clears compiled state and harness definitions before the new reader runs.
                // The reader is kept in fReaderSCH afterwards.
                Reset();
                fReaderSCH = new ReaderSCH();
                fReaderSCH.Setup(this);
                fReaderSCH.DoSpatialAnalysisForTest(doc);
                return fReaderSCH.WireGraphicalNetsCount();
            }
            finally
            {
                DataModel.EndRead();
            }
        }

        public override bool GetRequiredCapabilities(ICapabilityList aCapabilities)
        {
            // The OPENBUS capability is added before any other check, so it is added even when
            // there is no data model.
            if (DXP.StringUtils.SameText(DocumentKind(), "OPENBUS"))
            {
                aCapabilities.AddFromString("Library:Openbus");
            }

            // Each early exit returns true without calling the base method. Only a fully loaded
            // sheet reaches base.GetRequiredCapabilities.
            if (DataModel == null)
                return true;

            DataModel.BeginRead();

            try
            {
                if (!SmartLoad())
                    return true;

                object intf;
                Rt_Schematic.ISch_Document doc;
                if (DataModel.SupportsDocumentInterface(DocumentID, out intf))
                {
                    doc = intf as Rt_Schematic.ISch_Document;
                }
                else
                {
                    return true;
                }
                if (doc == null)
                    return true;

                Rt_Schematic.ISch_Iterator iterator = doc.SchIterator_Create();
                try
                {
                    // The iterator is filtered to high-level code symbols. Finding just one is
                    // enough to add the toolchain capability for "TASKING CHC".
                    Rt_Schematic.TObjectSet set = new Rt_Schematic.TObjectSet(new Rt_Schematic.TObjectId[] { Rt_Schematic.TObjectId.eHighLevelCodeSymbol });
                    iterator.AddFilter_ObjectSet(ref set);
                    if (iterator.FirstSchObject() != null)
                    {
                        aCapabilities.AddFromString(EDP.RtToolchainUtils.GetToolchainCapability("TASKING CHC"));
                    }
                }
                finally
                {
                    // The iterator is destroyed in finally, so it is released even when filtering
                    // or the first lookup throws.
                    doc.SchIterator_Destroy(ref iterator);
                }
            }
            finally
            {
                DataModel.EndRead();
            }

            return base.GetRequiredCapabilities(aCapabilities);
        }

        /// <summary>
        /// For each OPENBUS slave component, builds a harness definition from each of its pin
        /// groups. allHarnessTypes maps each harness ID to the parts that use it, and
        /// conflictingTypes collects IDs whose project definition differs. One violation is then
        /// raised per conflicting ID, listing those parts.
        /// </summary>
        private void CheckOpenBusHarnessInstances()
        {
            if (DataModel == null)
                return;

            DXP.TStringList allHarnessTypes = null;
            DXP.TStringList conflictingTypes = null;
            DataModel.BeginRead();

            try
            {
                conflictingTypes = new DXP.TStringList();
                conflictingTypes.Sorted = true;
                conflictingTypes.Duplicates = DXP.Types.TDuplicates.dupIgnore;
                allHarnessTypes = new DXP.TStringList();
                // Both lists are sorted with duplicates ignored; the Find lookups below use the
                // sorted order, and each harness ID is kept once.
                allHarnessTypes.Sorted = true;
                allHarnessTypes.Duplicates = DXP.Types.TDuplicates.dupIgnore;

                Parts.ForEach(delegate(object item)
                {
                    Part aOBComponent = item as Part;
                    if (aOBComponent == null)
                        return;

                    object intf;
                    // Parts with no schematic entity, or whose handle lacks the interface, are
                    // skipped.
                    if (aOBComponent.SCHEntity == null || !DataModel.SupportsInterface(aOBComponent.SchHandle(), out intf))
                        return;
                    Rt_Schematic.IOpenBus_Component component = intf as Rt_Schematic.IOpenBus_Component;
                    if (component == null)
                        return;
                    // Only slave components are checked; any other interface type returns early.
                    if (component.GetState_InterfaceType() != Rt_Schematic.TOpenBusComponentInterfaceType.eOpenBus_Slave)
                        return;

                    RT_InterfaceListAdapter.IInterfaceListAdapter children = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
                    try
                    {
                        // Pin groups are gathered from every nesting level of the component, not
                        // only direct children.
                        EDP.RtSchUtils.FindAllObjectsByIDAndDepth(component, Rt_Schematic.TObjectId.eOpenBusPinGroup, Rt_Schematic.TIterationDepth.eIterateAllLevels, children);
						for (int j = 0, top2 = children.GetCount(); j < top2; j++)
						{
                            Rt_Schematic.IOpenBus_PinGroup pinGroup = children.Get(j) as Rt_Schematic.IOpenBus_PinGroup;
                            if (pinGroup != null)
                            {
                                void AddPinGroupHarness(Rt_Schematic.IOpenBus_PinGroup aPinGroup)
                                {
                                    HarnessDefinition hDefinition = OpenBusSignalWirer.CreateHarnessDefinitionForPinGroup(aPinGroup, this);
                                    if (hDefinition == null)
                                        return;

                                    try
                                    {
                                        List<Part> usedInComponents;
                                        int index = 0;
                                        // For example, when pin groups in parts A and B both yield
                                        // harness ID X, the first creates [A] under X and the
                                        // second adds B. A further X pin group in A does not add A
                                        // again.
                                        if (allHarnessTypes.Find(hDefinition.HarnessID, ref index))
                                        {
                                            usedInComponents = (List<Part>)allHarnessTypes.Objects[index];
                                            if (usedInComponents.IndexOf(aOBComponent) < 0)
                                                usedInComponents.Add(aOBComponent);
                                        }
                                        else
                                        {
                                            usedInComponents = new List<Part>();
                                            usedInComponents.Add(aOBComponent);
                                            allHarnessTypes.AddObject(hDefinition.HarnessID, usedInComponents);
                                        }

                                        HarnessDefinition projHarnessDef = (this.Project as Project).GetHarnessDefinition_ByType(hDefinition.HarnessID);
                                        // Only IDs that have a project definition can conflict;
                                        // the others are only tracked in allHarnessTypes.
                                        if (projHarnessDef != null && !HarnessUtils.HarnessDescriptorsAreEquivalent(projHarnessDef, hDefinition))
                                            conflictingTypes.Add(hDefinition.HarnessID);
                                    }
                                    finally
                                    {
                                        hDefinition = null;
                                    }
                                }
                                AddPinGroupHarness(pinGroup);
                            }
						}
                    }
                    finally
                    {
                        children = null;
                    }
                });

                // report violations
                for (int i = 0, top = conflictingTypes.Count; i < top; i++)
                {
                    HarnessDefinition projHarnessDef = (this.Project as Project).GetHarnessDefinition_ByType(conflictingTypes[i]);
                    int j = 0;
                    if (projHarnessDef != null && allHarnessTypes.Find(conflictingTypes[i], ref j))
                        CreateViolations.CreateViolation_OpenBusConflictingHarnessDefinition(this, projHarnessDef, new List<Connective>((List<Part>)allHarnessTypes.Objects[j]));
                }
            }
            finally
            {
                // Stored part lists are unlinked before the lists are dropped, and the read ends
                // last.
                if (allHarnessTypes != null)
                {
                    for (int i = 0, top = allHarnessTypes.Count; i < top; i++)
                        allHarnessTypes.Objects[i] = null;
                }
                conflictingTypes = null;
                allHarnessTypes = null;
                DataModel.EndRead();
            }
        }

        /// <summary>
        /// True only for alternate variations whose alternate library link matches the given
        /// footprint.
        /// </summary>
        internal static bool ResolvedPermenantVariationAdaptor(IComponentVariation aVariationIntf, String aFootprint)
        {
            return aVariationIntf.DM_VariationKind() == TVariationKind.eVariation_Alternate &&
                RT_Workspace.Functions.IsVariationSameComponentFootprint(aVariationIntf.DM_AlternateLibraryLink(), aFootprint);
        }
    }
}
