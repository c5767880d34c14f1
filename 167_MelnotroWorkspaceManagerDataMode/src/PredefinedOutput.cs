/*
 * Holds one predefined output entry: a named output with a category, whose document kinds, project
 * kinds and capabilities come either from its own settings or from the OutputModule given at
 * construction. Read_Properties fills the entry from one section of an options reader. Local kind
 * lists and capabilities are marked as overridden only when the section supplies them, and from
 * then on they shadow the module's values. CopyNonDefaultPropertiesFrom merges a second entry into
 * this one, taking only non-empty or overridden values and OR-ing the boolean flags. The
 * Is...Output predicates classify the entry by category plus a SameText name match, and
 * SupportsVariants and NeedConfirmForUnshelvedOrModifiedPolygons combine them.
 */
using System;
using System.IO;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PredefinedOutput
        : AbstractObject
    {
        /// <summary>
        /// Key looked up in the section when Read_Properties reads the compatibility flag.
        /// </summary>
        public const string ParamNameRequiresCompatibility = "RequiresCompatibility";

        /// <summary>
        /// Used both when the key is absent and when its text does not parse as a bool.
        /// </summary>
        public const bool DefaultRequiresCompatibility = true;

        public string SetName { get; set; }
        public RT_Workspace.TOutputCategory SetCategory { get; set; }
        public string SetDescription { get; set; }
        public string SetCaption { get; set; }

        public bool RequiresCompile { get; set; }
        /// <summary>
        /// A field rather than a property because Read_Properties passes it as an out argument to
        /// TryParse, and C# does not allow that for properties.
        /// </summary>
        public bool RequiresCompatibility;
        public string ExporterScope { get; set; }
        public string ExporterFormat { get; set; }
        public string SortOrder { get; set; }
        public string GroupOrder { get; set; }
        public string VisibleOrder { get; set; }
        public string TemplateFile { get; set; }
        public string ProcessForRun { get; set; }
        public string ProcessForStepInto { get; set; }
        public string ProcessForStepOver { get; set; }
        public string Image { get; set; }
        public string SharedConfiguration { get; set; }
        /// <summary>
        /// Assigned only in the constructor. DocumentKinds, ProjectKinds, Supports,
        /// DefaultFolderName, HideIfDisabled and the IsRestrictedBy methods dereference it without
        /// a check, while IsBOMOutput, IsBoardStackReportOutput, IsSimpleBOMOutput and
        /// ContainerSupportStatus test it for null first.
        /// </summary>
        public OutputModule OutputModule { get; private set; }

        /// <summary>
        /// Every string starts empty rather than null, so the IsNullOrEmpty tests in
        /// CopyNonDefaultPropertiesFrom treat an untouched value as "not set". The category starts
        /// at eOutput_Other, which the merge also treats as unset.
        /// </summary>
        public PredefinedOutput(OutputModule aOutputGeneratorModule)
            : base(null)
        {
            OutputModule = aOutputGeneratorModule;
            SetName = string.Empty;
            SetCaption = string.Empty;
            SetDescription = string.Empty;
            TemplateFile = string.Empty;
            SortOrder = string.Empty;
            GroupOrder = string.Empty;
            VisibleOrder = string.Empty;
            ProcessForRun = string.Empty;
            ProcessForStepInto = string.Empty;
            ProcessForStepOver = string.Empty;
            Image = string.Empty;
            SetCategory = RT_Workspace.TOutputCategory.eOutput_Other;
            RequiresCompatibility = DefaultRequiresCompatibility;
            RequiresCompile = false;
            SharedConfiguration = string.Empty;
            ExporterScope = string.Empty;
            ExporterFormat = string.Empty;

            // Comma-delimited so the DocumentKind and ProjectKind values from the section split
            // into items, and case-insensitive so IndexOf lookups on the local list ignore case.
            // The overridden flags stay false until a non-empty list is assigned, so until then
            // the module's lists are used.
            fDocumentKinds = new DXP.TStringList();
            fDocumentKinds.CaseSensitive = false;
            fDocumentKinds.Delimiter = ',';
            fDocumentKindOverriden = false;
            fProjectKinds = new DXP.TStringList();
            fProjectKinds.CaseSensitive = false;
            fProjectKinds.Delimiter = ',';
            fProjectKindOverriden = false;
            // fCapabilitiesOverriden records which capabilities this entry decides for itself, and
            // fCapabilities holds the decided value. A capability in the first set but not in the
            // second is an explicit "off".
            fCapabilities = new WS_BasicDeclarations.TOutputCapabilitySet();
            fCapabilitiesOverriden = new WS_BasicDeclarations.TOutputCapabilitySet();
            fSupportsVariants = false;
            fHideIfDisabled = false;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            // The adapter is bound to this instance.
            return new PredefinedOutputAdapter(this);
        }

        /// <summary>
        /// True only when the name matches one of the names listed for the current category and the
        /// entry also supports the PCB or PCBLIB document kind. Example: category Fabrication, name
        /// "Drill", document kinds "PCB,PCBLIB" gives true; the same entry with kinds only "SCH"
        /// gives false. Categories not in the switch leave the result false.
        /// </summary>
        public bool IsPCBPrintOutput()
        {
            bool lReturn = false;
            switch (SetCategory)
            {
                case RT_Workspace.TOutputCategory.eOutput_Documentation:
                    lReturn = DXP.StringUtils.SameText(SetName, "Composite")
                        || DXP.StringUtils.SameText(SetName, "PCB Print")
                        || DXP.StringUtils.SameText(SetName, "PCBLIB Print");
                    break;

                case RT_Workspace.TOutputCategory.eOutput_Assembly:
                    lReturn = DXP.StringUtils.SameText(SetName, "Assembly");
                    break;

                case RT_Workspace.TOutputCategory.eOutput_Fabrication:
                    lReturn = DXP.StringUtils.SameText(SetName, "CompositeDrill")
                        || DXP.StringUtils.SameText(SetName, "Drill")
                        || DXP.StringUtils.SameText(SetName, "Final")
                        || DXP.StringUtils.SameText(SetName, "Mask")
                        || DXP.StringUtils.SameText(SetName, "Plane");
                    break;
            }

            // The document-kind test is applied after the name match, so a matching name alone is
            // not enough.
            lReturn = lReturn && (IsPCBOutput() || IsPCBLibPrintOutput());
            return lReturn;
        }

        /// <summary>
        /// Combines a fixed list of variant-capable outputs, a feature-gated extension and the
        /// per-entry SupportsVariants flag. For schematic print, aDocumentPath must equal the
        /// literal "[Project Physical Documents]" under ==, which is an ordinal, case-sensitive
        /// comparison, so any other path or spelling does not qualify.
        /// </summary>
        public bool SupportsVariants(string aDocumentPath)
        {
            bool lReturn = SetCategory == RT_Workspace.TOutputCategory.eOutput_Assembly
                || SetCategory == RT_Workspace.TOutputCategory.eOutput_Simulator
                || (SetCategory == RT_Workspace.TOutputCategory.eOutput_Fabrication
                && (DXP.StringUtils.SameText(SetName, "ODB")
                    || DXP.StringUtils.SameText(SetName, "Gerber")
                    || DXP.StringUtils.SameText(SetName, "Final")))
                || (IsSchematicOutput() && aDocumentPath == "[Project Physical Documents]")
                || IsPDF3DOutput()
                || IsPCBDrawingOutput();

            // Gerber X2, PCB print outputs and IPC2581 count as variant-capable only when this PCB
            // product feature is enabled.
            if (EDP.GlobalVars.ProductFeatures.GetPCBFeatures().Pad_PasteMask_OutputForVariants())
            {
                lReturn = lReturn
                    || (SetCategory == RT_Workspace.TOutputCategory.eOutput_Fabrication
                    && DXP.StringUtils.SameText(SetName, "Gerber X2"))
                    || IsPCBPrintOutput()
                    || IsIPC2581Output();
            }

            // plus user defined outputs
            return lReturn
                || fSupportsVariants;
        }

        /// <summary>
        /// Asks whichever document-kind list is in effect, the local override or the module's list.
        /// </summary>
        public bool IsPCBOutput( )
        {
            return IsSupportedDocumentKind( "PCB" );
        }

        public bool IsPCBLibPrintOutput()
        {
            return IsSupportedDocumentKind("PCBLIB");
        }

        public bool IsSchematicOutput()
        {
            return SetCategory == RT_Workspace.TOutputCategory.eOutput_Documentation
                 && DXP.StringUtils.SameText(SetName, "Schematic Print");
        }

        // bur 27262 - PDF3D
        public bool IsPDF3DOutput()
        {
            return SetCategory == RT_Workspace.TOutputCategory.eOutput_Documentation
                && DXP.StringUtils.SameText(SetName, "PDF3D");
        }

        public bool IsPCBDrawingOutput()
        {
            return SetCategory == RT_Workspace.TOutputCategory.eOutput_Documentation
                && (DXP.StringUtils.SameText(SetName, "PcbDrawing")
                    || DXP.StringUtils.SameText(SetName, "HarnessDrawing")
                    || DXP.StringUtils.SameText(SetName, "MultiBoardDrawing"));
        }

        // BUR 36016 re-design IPC2581 output provider
        public bool IsIPC2581Output()
        {
            return SetCategory == RT_Workspace.TOutputCategory.eOutput_Fabrication
                && DXP.StringUtils.SameText(SetName, "IPC2581");
        }

        /// <summary>
        /// Returns false on an empty list. The lookup follows the case setting of whichever list
        /// DocumentKinds returns.
        /// </summary>
        public bool IsSupportedDocumentKind( string aDocumentKind )
        {
            return DocumentKinds().IndexOf( aDocumentKind ) > -1;
        }

        /// <summary>
        /// Returns the list object itself, not a copy, so callers that change it change the
        /// override or the module's list directly.
        /// </summary>
        public DXP.TStringList DocumentKinds()
        {
            if ( fDocumentKindOverriden )
                return fDocumentKinds;
            else
                return OutputModule.DocumentKinds;
        }

        /// <summary>
        /// Calls ProjectKinds twice. An empty list accepts every project kind, so an entry without
        /// a ProjectKind value matches any project.
        /// </summary>
        public bool IsSupportedProjectKind( string aProjectKind )
        {
            // If there are no project kinds defined, then we assume that
            // this predefined output doesn't depend on the project type.
            return ( ProjectKinds().Count <= 0 ) || (ProjectKinds().IndexOf( aProjectKind ) >= 0);
        }

        public DXP.TStringList ProjectKinds()
        {
            if ( fProjectKindOverriden )
                return fProjectKinds;
            else
                return OutputModule.ProjectKinds;
        }

        /// <summary>
        /// An explicit per-entry setting wins even when it is false. Otherwise the module decides.
        /// In both cases ServerSupports can still veto the result. Example: the section disables
        /// GenerateNetlist and the module enables it, so the result is false.
        /// </summary>
        public bool Supports( WS_BasicDeclarations.TOutputCapability capability )
        {
            bool result;

            if (fCapabilitiesOverriden.ContainsValue(capability) == true)
            {
                result = fCapabilities.ContainsValue(capability);
            }
            else
            {
                result = OutputModule.Supports( capability );
            }

            return result && ServerSupports(capability);
        }

        /// <summary>
        /// The only veto is GenerateReport on the component-states check output while the server
        /// feature is not allowed. Every other combination passes.
        /// </summary>
        private bool ServerSupports(WS_BasicDeclarations.TOutputCapability capability)
        {
            if (
                capability == WS_BasicDeclarations.TOutputCapability.eCapability_GenerateReport &&
                IsComponentStateOutput() && 
                !EDP.RtEdmsUtils.IsActiveServerFeatureAllowed("Melnotro_AFS_Lifecycle"))
            {
                return false;
            }

            return true;
        }

        public bool IsComponentStateOutput()
        {
            // Requires both the Validation category and this exact name.
            return SetCategory == RT_Workspace.TOutputCategory.eOutput_Validation &&
                DXP.StringUtils.SameText(SetName, "Component states check");
        }

        /// <summary>
        /// Order matters here. SetCategory is read before RequiresCompile is derived, because the
        /// category can force compiling. RequiresCompile is computed through Supports before
        /// ReadCapabilityFromIni runs at the end, so the derivation sees the module's capabilities
        /// (or any earlier overrides), not the ones listed in this section. Every string read is
        /// passed through Unnull, so a null from the reader becomes empty.
        /// </summary>
        public void Read_Properties(RT_ClientServerInterface.IOptionsReader iniFile, string sectionId)
        {
            // note: we found the actual indexname in the "sectionID"
            SortOrder = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "SortOrder", string.Empty));
            GroupOrder = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "GroupOrder", string.Empty));
            VisibleOrder = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "VisibleOrder", string.Empty));
            TemplateFile = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "TemplateFile", string.Empty));
            SetName = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "Name", string.Empty));
            SetCaption = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "Caption", string.Empty));
            SetDescription = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "Description", string.Empty));
            ProcessForRun = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "ProcessForRun", string.Empty));
            ProcessForStepOver = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "ProcessForStepOver", string.Empty));
            ProcessForStepInto = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "ProcessForStepInto", string.Empty));
            Image = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "Image", string.Empty));
            // An empty or unrecognized category text is mapped by OutputUtils. The resulting
            // category drives all the Is...Output predicates.
            SetCategory = OutputUtils.GetOutputCategoryFromString(DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "Category", string.Empty)));
            // First read the setting of "RequiresCompatibility". If nothing is there, then use the default value.
            // If something is there, but it cannot be properly converted to a bool, then also use the default.
            if (!DXP.BoolUtils.TryParse(DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, ParamNameRequiresCompatibility, DefaultRequiresCompatibility.ToString())), out RequiresCompatibility)) RequiresCompatibility = DefaultRequiresCompatibility;
            // Configurable Requires Compile implementation
            RequiresCompile = Supports(WS_BasicDeclarations.TOutputCapability.eCapability_SupportsProject) || Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateNetlist);
            // Post-process, export and simulator outputs always require a compile unless the
            // explicit key below turns it off.
            if ((SetCategory == RT_Workspace.TOutputCategory.eOutput_PostProcess) || (SetCategory == RT_Workspace.TOutputCategory.eOutput_Export) || (SetCategory == RT_Workspace.TOutputCategory.eOutput_Simulator)) RequiresCompile = true;
            // The explicit key overrides the derived value in both directions. Any text other than
            // True or False keeps the derived value. Example: an Export entry with
            // RequiresCompile=False ends up false, while a blank key leaves it true.
            string tempRequiresCompile = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "RequiresCompile", string.Empty));
            if (DXP.StringUtils.SameText(tempRequiresCompile, "True")) RequiresCompile = true;
            if (DXP.StringUtils.SameText(tempRequiresCompile, "False")) RequiresCompile = false;
            // Only a non-empty value replaces the default empty string.
            SharedConfiguration = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "SharedConfiguration", string.Empty));
            
            // BUR 25255: Correct path for the template file (full path was absolute for the EDS install of each user).
            if (!String.IsNullOrEmpty(TemplateFile) && !File.Exists(TemplateFile))
            {
                // When the stored template path does not exist, a file with the same name is
                // looked for in the design templates folder. The path is replaced only if that
                // file exists; otherwise the unresolved path is kept. Example: a missing
                // "D:\old\Print.Template" becomes "<templates folder>\Print.Template" when that
                // file is present.
                string tempPath = Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_DesignTemplates(), Path.GetFileName(TemplateFile));
                if (File.Exists(tempPath)) TemplateFile = tempPath;
            }
            // Merged later by OR in CopyNonDefaultPropertiesFrom and consulted last in
            // SupportsVariants.
            fSupportsVariants = OutputUtils.ReadBoolean(iniFile, sectionId, "SupportsVariants", false);

            // An empty DocumentKind value leaves the module's document kinds in effect, because
            // SetDocumentKinds ignores empty input.
            var tempStart = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "DocumentKind", string.Empty));
            // A value such as "PCB,PCBLIB" becomes two list items.
            SetDocumentKinds(tempStart); // comma separated list in
            var start = DXP.StringUtils.Unnull( iniFile.ReadString( sectionId, "ProjectKind", string.Empty ) );
            //Deliberately skipping over the Assert check since we're potentially dealing with a project kind which is yet to be deprecated.
            SetProjectKinds( start );
            // Capabilities listed in the section become per-entry overrides through SetCapability.
            // This runs after RequiresCompile was derived, so it does not affect that value.
            OutputUtils.ReadCapabilityFromIni(iniFile, sectionId, SetCapability);
            // Read last and not consulted by any other method here.
            ExporterScope = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "ExporterScope", string.Empty));
            ExporterFormat = DXP.StringUtils.Unnull(iniFile.ReadString(sectionId, "ExporterFormat", string.Empty));
        }

        /// <summary>
        /// Returns an empty string when no document kinds are in effect, never an out-of-range
        /// index.
        /// </summary>
        public string FirstDocumentKind()
        {
            if (DocumentKinds().Count > 0)
            {
                return DocumentKinds()[0];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Records the capability as overridden before setting or clearing it, so a false value is
        /// remembered as an explicit "off" and does not fall back to the module in Supports.
        /// </summary>
        public void SetCapability(WS_BasicDeclarations.TOutputCapability capability, bool aSet)
        {
            fCapabilitiesOverriden.Set(capability);
            if (aSet)
            {
                fCapabilities.Set(capability);
            }
            else
            {
                fCapabilities.Unset(capability);
            }
        }

        /// <summary>
        /// Shorthand that always enables the capability.
        /// </summary>
        private void SetCapability(WS_BasicDeclarations.TOutputCapability capability)
        {
            SetCapability(capability, true);
        }

        /// <summary>
        /// This method copies all non-default properties from otherPredefinedOutput (which is usually located in a user-specific workspace file)
        /// so that the current instance (which is usually located in the root workspace file) stays up-to-date.
        /// </summary>
        /// <param name="otherPredefinedOutput">The other object from which to copy properties.</param>
        public void CopyNonDefaultPropertiesFrom(PredefinedOutput otherPredefinedOutput)
        {
            // Each string is taken from the other entry only when it is non-empty, so an empty
            // value there means "keep mine" and can never clear a value here.
            if (string.IsNullOrEmpty(otherPredefinedOutput.SetCaption) == false) SetCaption = otherPredefinedOutput.SetCaption;
            if (string.IsNullOrEmpty(otherPredefinedOutput.SetDescription) == false) SetDescription = otherPredefinedOutput.SetDescription;
            if (string.IsNullOrEmpty(otherPredefinedOutput.TemplateFile) == false) TemplateFile = otherPredefinedOutput.TemplateFile;
            if (string.IsNullOrEmpty(otherPredefinedOutput.SortOrder) == false) SortOrder = otherPredefinedOutput.SortOrder;
            if (string.IsNullOrEmpty(otherPredefinedOutput.GroupOrder) == false) GroupOrder = otherPredefinedOutput.GroupOrder;
            if (string.IsNullOrEmpty(otherPredefinedOutput.VisibleOrder) == false) VisibleOrder = otherPredefinedOutput.VisibleOrder;
            if (string.IsNullOrEmpty(otherPredefinedOutput.ProcessForRun) == false) ProcessForRun = otherPredefinedOutput.ProcessForRun;
            if (string.IsNullOrEmpty(otherPredefinedOutput.ProcessForStepInto) == false) ProcessForStepInto = otherPredefinedOutput.ProcessForStepInto;
            if (string.IsNullOrEmpty(otherPredefinedOutput.ProcessForStepOver) == false) ProcessForStepOver = otherPredefinedOutput.ProcessForStepOver;
            // eOutput_Other acts as "unset", so the other entry can change the category but never
            // reset it back to Other.
            if (otherPredefinedOutput.SetCategory != RT_Workspace.TOutputCategory.eOutput_Other) SetCategory = otherPredefinedOutput.SetCategory;
            // This one must not change when there are two user-sepcific workspace files, one with requires compatibility and one without.
            RequiresCompatibility |= otherPredefinedOutput.RequiresCompatibility;
            // Once either side requires a compile, the merged entry does too.
            RequiresCompile = RequiresCompile || otherPredefinedOutput.RequiresCompile;
            if (string.IsNullOrEmpty(otherPredefinedOutput.SharedConfiguration) == false) SharedConfiguration = otherPredefinedOutput.SharedConfiguration;
            if (string.IsNullOrEmpty(otherPredefinedOutput.ExporterScope) == false) ExporterScope = otherPredefinedOutput.ExporterScope;
            if (string.IsNullOrEmpty(otherPredefinedOutput.ExporterFormat) == false) ExporterFormat = otherPredefinedOutput.ExporterFormat;
            // The other entry's override flag is checked first, so DocumentKinds() returns its
            // local list here, never its module's list.
            if (otherPredefinedOutput.fDocumentKindOverriden) SetDocumentKinds(otherPredefinedOutput.DocumentKinds());
            // Project kinds are taken only when the other entry overrode them.
            if (otherPredefinedOutput.fProjectKindOverriden) SetProjectKinds(otherPredefinedOutput.fProjectKinds);
            // Visits every capability from GenerateNetlist through PrintFitPageWidth inclusive.
            // Capabilities outside that enum range are not merged.
            for (WS_BasicDeclarations.TOutputCapability capability = WS_BasicDeclarations.TOutputCapability.eCapability_GenerateNetlist; capability <= WS_BasicDeclarations.TOutputCapability.eCapability_PrintFitPageWidth; capability++)
            {
                if (otherPredefinedOutput.fCapabilitiesOverriden.ContainsValue(capability))
                {
                    // Copies the other entry's explicit value, including an explicit "off".
                    SetCapability(capability, otherPredefinedOutput.fCapabilities.ContainsValue(capability));
                }
            }
            // An entry that supports variants on either side supports them after the merge.
            fSupportsVariants |= otherPredefinedOutput.fSupportsVariants;
        }

        #region OutputModule relevant information accessors
        /// <summary>
        /// Empty input is ignored and leaves the current list and flag as they are, so no caller
        /// here can switch back to the module's list once overridden.
        /// </summary>
        private void SetDocumentKinds( string aDocumentKinds )
        {
            if (string.IsNullOrEmpty(aDocumentKinds))
                return;
            fDocumentKinds.DelimitedText = aDocumentKinds;
            fDocumentKindOverriden = true;
        }
        /// <summary>
        /// Same rule as the string overload: a null or empty list leaves the current override state
        /// unchanged.
        /// </summary>
        private void SetDocumentKinds( DXP.TStrings aDocumentKinds )
        {
            if (aDocumentKinds == null || aDocumentKinds.Count == 0)
                return;
            fDocumentKinds.Assign(aDocumentKinds);
            fDocumentKindOverriden = true;
        }
        /// <summary>
        /// Same rule as for document kinds: an empty value keeps the module's project kinds in
        /// effect.
        /// </summary>
        private void SetProjectKinds( string aProjectKinds )
        {
            if (string.IsNullOrEmpty(aProjectKinds))
                return;
            fProjectKinds.DelimitedText = aProjectKinds;
            fProjectKindOverriden = true;
        }
        /// <summary>
        /// Used by the merge. A null or empty source list is ignored.
        /// </summary>
        private void SetProjectKinds(DXP.TStrings aProjectKinds)
        {
            if (aProjectKinds == null || aProjectKinds.Count == 0)
                return;
            fProjectKinds.Assign(aProjectKinds);
            fProjectKindOverriden = true;
        }
        public string AllDocumentKinds( )
        {
            // Joins the effective list back with the comma delimiter when it is the local list.
            return DocumentKinds().DelimitedText;
        }
        public bool IsBOMOutput()
        {
            // Without a module the entry cannot be a BOM output.
            if( OutputModule == null )
                return false;
            return DXP.StringUtils.SameText( OutputModule.Name, "BOM" );
        }
        public bool IsHarnessPrintOutput()
        {
            return ( SetCategory == RT_Workspace.TOutputCategory.eOutput_Documentation ) &&
                ( DXP.StringUtils.SameText( SetName, "Harness Wiring Diagram Print" ) ||
                DXP.StringUtils.SameText( SetName, "Harness Layout Drawing Print" ) );
        }
        public bool IsSCHPrintOutput()
        {
            // Same test as IsSchematicOutput.
            return IsSchematicOutput();
        }
        public bool IsESDDocumentPrintOutput()
        {
            return ( SetCategory == RT_Workspace.TOutputCategory.eOutput_Documentation ) &&
                DXP.StringUtils.SameText( SetName, "ESD Document Print" );
        }
        public bool IsPCB3DVideoOutput()
        {
            return ( SetCategory == RT_Workspace.TOutputCategory.eOutput_Documentation ) &&
                DXP.StringUtils.SameText( SetName, "PCB 3D Video" );
        }
        public bool IsPCB3DPrintOutput()
        {
            return SetCategory == RT_Workspace.TOutputCategory.eOutput_Documentation
                && DXP.StringUtils.SameText(SetName, "PCB 3D Print");
        }
        public string DefaultFolderName()
        {
            // Throws if no module was supplied, unlike the null-checked accessors.
            return OutputModule.DefaultFolderName;
        }
        public bool IsGerberOutput()
        {
            // Requires the Fabrication category, unlike the name-only Gerber test in
            // NeedConfirmForUnshelvedOrModifiedPolygons.
            return ( SetCategory == RT_Workspace.TOutputCategory.eOutput_Fabrication ) &&
                ( DXP.StringUtils.SameText( SetName, "Gerber" ) ||
                DXP.StringUtils.SameText( SetName, "Gerber X2" ) );
        }
        public bool IsBoardStackReportOutput()
        {
            if( OutputModule == null )
                return false;
            return DXP.StringUtils.SameText( OutputModule.Name, "Report Board Stack" );
        }
        public OutputTypes.TSupportStatus ContainerSupportStatus( string aContainerType )
        {
            if( OutputModule != null )
                return OutputModule.ContainerSupportStatus( aContainerType );
            // Undefined is returned only when there is no module.
            return OutputTypes.TSupportStatus.Undefined;
        }
        public bool NeedConfirmForUnshelvedOrModifiedPolygons()
        {
            // Never asks for confirmation when running without a GUI.
            if (DXP.ProductFeatures.IsNoGUIMode)
                return false;

            // The Gerber, Gerber X2, IPC2581 and ODB names match regardless of category; only the
            // PCB print case also checks category and document kind.
            if ( IsPCBPrintOutput() ||
                DXP.StringUtils.SameText( SetName, "Gerber" ) ||
                DXP.StringUtils.SameText( SetName, "Gerber X2" ) ||
                DXP.StringUtils.SameText( SetName, "IPC2581" ) ||
                DXP.StringUtils.SameText( SetName, "ODB" ) )
            {
                return true;
            }
            else
                return false;
        }
        public bool IsRestrictedByLicenseFeature(Rt_EDMS.IEDMS_Vault aVault)
        {
            // Stops at the first license feature that is not allowed. An empty feature list means
            // the output is not restricted.
            foreach (string feature in OutputModule.LicenseFeatures)
            {
                if (!EDP.RtEdmsUtils.IsSuffixedFeatureAllowed(aVault, feature))
                {
                    return true;
                }
            }

            return false;
        }
        public bool IsRestrictedByServerSupport(Rt_EDMS.IEDMS_Vault aVault)
        {
            // A null vault counts as restricted only when the module lists at least one server
            // feature. With an empty list the result is false even for a null vault.
            foreach (var feature in OutputModule.ServerFeatures)
            {
                if (aVault == null || !aVault.IsFeatureSupported(feature))
                {
                    return true;
                }
            }

            return false;
        }
        public bool HideIfDisabled()
        {
            // Uses the local flag only while document kinds are overridden; otherwise the module's
            // flag applies.
            if (fDocumentKindOverriden)
                return fHideIfDisabled;
            else
                return OutputModule.HideIfDisabled;
        }

        public bool IsDraftsmanOutput()
        {
            // True when the effective document kinds contain PcbDrawing.
            return IsSupportedDocumentKind( "PcbDrawing" ) ||
                   IsSupportedDocumentKind( "PcbDrawing" ) ||
                   IsSupportedDocumentKind( "PcbDrawing" );
        }

        public bool IsSimpleBOMOutput()
        {
            if ( OutputModule == null )
                return false;
            return DXP.StringUtils.SameText( OutputModule.Name, "SimpleBOM" );
        }
        #endregion OutputModule relevant information accessors

        #region members

        /// <summary>
        /// Set from the SupportsVariants key in Read_Properties. Adds this entry to the outputs
        /// SupportsVariants accepts.
        /// </summary>
        private bool fSupportsVariants;

        /// <summary>
        /// Meaningful only while fDocumentKindOverriden is true; otherwise DocumentKinds returns
        /// the module's list.
        /// </summary>
        private DXP.TStringList fDocumentKinds;
        private bool fDocumentKindOverriden;

        /// <summary>
        /// Meaningful only while fProjectKindOverriden is true.
        /// </summary>
        private DXP.TStringList fProjectKinds;
        private bool fProjectKindOverriden;

        /// <summary>
        /// Values for capabilities present in fCapabilitiesOverriden. Entries outside that set are
        /// ignored by Supports.
        /// </summary>
        private WS_BasicDeclarations.TOutputCapabilitySet fCapabilities;
        private WS_BasicDeclarations.TOutputCapabilitySet fCapabilitiesOverriden;

        private bool fHideIfDisabled;
        #endregion members
    }
}
