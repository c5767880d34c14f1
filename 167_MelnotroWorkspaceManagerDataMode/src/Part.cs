/*
 * Models one schematic component in the workspace data model: its library identity, designators,
 * multi-part numbering, pins and attached model implementations. Two chains of derived state are
 * kept current by property setters: setting LogicalDesignator or CalculatedDesignator recomputes
 * PhysicalDesignator and its one-byte hash, and setting UniqueIdName or UniqueIdPath recomputes
 * HasUniqueId, UniqueId and its hash. Pins live per display mode in AllPins, and
 * SetStateCurrentPinArray copies the set for the current DisplayMode into PinArray, which pin
 * counting, used-state marking and tree and list export read. Implementations are searched by
 * model type to find the footprint, sub-project, VHDL entity, footprint GUIDs and the virtual
 * parameters. Replicate builds a copy on another document, rebuilding its pin array and
 * re-parenting copied implementations to the copy.
 */
using System;
using System.Linq;

using DXP;
using EDP;
using RT_Library;
using static DXP.Types;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Part represents a FSchComponent object.
    /// </summary>
    internal class Part
       : Connective
    {
        #region fields

        /// <summary>
        /// One-byte sum produced by HashString over UniqueId; UpdateUniqueId refreshes it each time
        /// UniqueId is recalculated.
        /// </summary>
        protected byte fUniqueIdHash;
        /// <summary>
        /// Explicit pin count written through the AllPinCount setter; a value of zero or less makes
        /// GetAllPinCount fall back to PinArray.Count instead.
        /// </summary>
        protected int fAllPinCount;

        /// <summary>
        /// Backing value for VariationUniqueId; it is written directly only in Replicate, where
        /// IsInferredObject is copied alongside it.
        /// </summary>
        private string fVariationUniqueId;
        /// <summary>
        /// Stored footprint GUIDs; when empty, the public FootprintItemGUID and
        /// FootprintRevisionGUID getters derive a value from the current footprint implementation
        /// instead.
        /// </summary>
        private string fFootprintItemGUID;          //Adapter use.
        private string fFootprintRevisionGUID;      //Adapter use.

        /// <summary>
        /// Inputs to PhysicalDesignator: a non-empty calculated designator takes precedence over
        /// the logical one.
        /// </summary>
        private string fLogicalDesignator;
        private string fCalculatedDesignator;

        /// <summary>
        /// Parts of UniqueId; the text "$$$" marks a name or path that has not been assigned.
        /// </summary>
        private string fUniqueIdName;
        private string fUniqueIdPath;
        #endregion

        /// <summary>
        /// Pins of the current DisplayMode only, rebuilt by SetStateCurrentPinArray from AllPins;
        /// ordered with InstanceUtils.ComparePins and set to accept duplicates.
        /// </summary>
        public ConnectiveList PinArray { get; private set; }

        /// <summary>
        /// The array of logical implementations of the part object
        /// </summary>
        public ConnectiveList Implementations { get; private set; }

        /// <summary>
        /// All the multiple part instances are stored here
        /// </summary>
        public PinListsArray AllPins { get; private set; }

        /// <summary>
        /// Sets every property to a neutral default; the new part has no pins and no
        /// implementations until they are added or replicated in.
        /// </summary>
        public Part(Connective aSourceDocument)
            : base(aSourceDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eComponentObject;

            //If no pins are defined for a component, the error "This Component has no
            //electrical connections and must be removed or corrected before generating a netlist"
            //is reported, even though there are parallel parts, that have pins defined.
            //So, it's more important to have the pins for the component stored here (PinArray) than in
            //AllPins (PinListsArray), because AllPins is a sparse array and it is difficult to identify
            //whether a pin actually exists for parts, DisplayMode=all being 0; AllPins[0] returns null.
            PinArray = new ConnectiveList(aSourceDocument,
                                            InstanceUtils.ComparePins,
                                            TDuplicates.dupAccept,
                                            10, 50);

            Implementations = new ConnectiveList(aSourceDocument,
                                                   InstanceUtils.CompareImplementationNames,
                                                   TDuplicates.dupAccept,
                                                   10, 50);

            // AllPins is created with this part as its owner, so its pin lists are tied to this
            // instance.
            AllPins = new PinListsArray(this);

            // Assigning through the properties rather than the fields runs
            // UpdatePhysicalDesignator, so PhysicalDesignator starts as an empty string with hash
            // 0 instead of null.
            LogicalDesignator = string.Empty;
            CalculatedDesignator = string.Empty;

            PartType = string.Empty;
            UseLibraryName = true;
            UseDBTableName = true;
            LibIdentifierKind = TLibIdentifierKind.eLibIdentifierKind_NameNoType;
            LibraryIdentifier = string.Empty;
            DesignItemID = string.Empty;
            RevisionGUID = string.Empty; ;
            ItemGUID = string.Empty; ;
            VaultGUID = string.Empty; ;
            SymbolReference = string.Empty;
            DatabaseTableName = string.Empty;
            ConfiguratorName = string.Empty;
            SourceLibraryName = string.Empty;
            Description = string.Empty;
            DesignatorLocked = false;
            PartIdLocked = false;

            // PartID 1 is the first part, DisplayMode 0 selects the "All Pins" set, and
            // MaxPartCount 1 makes the full designator methods return the bare designator with no
            // part suffix.
            PartID = 1;
            DisplayMode = 0x00;
            MaxPartCount = 1;

            SourceUniqueId = string.Empty;
            SourceHierarchicalPath = string.Empty;
            SourceDesignator = string.Empty;

            ComponentKind = RT_Workspace.TComponentKind.eComponentKind_Standard;
            ChannelOffset = -1;
            // InstanceCount has only a getter, so it can be assigned only in a constructor.
            InstanceCount = 0;
            ChildProjectSheet = null;
            // The fields are written directly so UniqueIdChanged does not run; HasUniqueId is set
            // to match by hand, and UniqueId stays null until one of the two properties is
            // assigned.
            fUniqueIdName = "$$$";
            fUniqueIdPath = "$$$";
            HasUniqueId = false;

            NewDesignator = string.Empty;
            OldDesignator = string.Empty;
            NewPartId = 1;
            OldPartId = 1;
            NewPhysicalDesignator = string.Empty;
            OldPhysicalDesignator = string.Empty;
            HasDesignatorRecord = false;
            NewHasDesignatorRecord = false;
            OldHasDesignatorRecord = false;
            NewDesignatorLocked = false;

            // All four locations start at the origin; Replicate later copies them from the source
            // part.
            DesignatorLocation = TLocationHelper.CreateLocation(0, 0);
            FirstPinLocation = TLocationHelper.CreateLocation(0, 0);
            CenterLocation = TLocationHelper.CreateLocation(0, 0);
            ReferenceLocation = TLocationHelper.CreateLocation(0, 0);

            ExternalPartHandle = string.Empty;
            Layer = "None";
            Rotation = 0.0;
            PhysicalHeight = 0;

            // The options object is created and immediately put into its default state so a new
            // part never carries unset update options.
            LibUpdateOptions = new LibraryUpdatePartOptions();
            LibUpdateOptions.SetState_Default();

            // ModelChanges is created with this part as its owner.
            ModelChanges = new ModelChanges(this);

            // These Nexus properties are get-only auto-properties, so these constructor
            // assignments are the only values they can hold.
            NexusConnector = false;
            IsNexusDevice = false;
            IsNexusCore = false;
            NexusOrder = 0;
            NexusUsage = 0;
        }

        /// <summary>
        /// Supplies a PartAdapter wrapping this part when the base class asks for an adapter.
        /// </summary>
        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new PartAdapter(this);
        }

        /// <summary>
        /// Returns a blank part on the given document with constructor defaults only; it copies
        /// nothing, unlike Replicate.
        /// </summary>
        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new Part(aDocument);
        }

        #region Property

        /// <summary>
        /// Has a private setter and is written only by UpdatePhysicalDesignator, together with
        /// PhysicalDesignatorHash.
        /// </summary>
        public string PhysicalDesignator { get; private set; }
        public byte PhysicalDesignatorHash { get; private set; }

        public string PartType { get; set; }
        public bool UseLibraryName { get; set; }
        public bool UseDBTableName { get; set; }
        public TLibIdentifierKind LibIdentifierKind { get; set; }
        public string LibraryIdentifier { get; set; }
        public string DesignItemID { get; set; }    // name or handle into the library
        public string RevisionGUID { get; set; }
        public string ItemGUID { get; set; }
        public string VaultGUID { get; set; }
        /// <summary>
        /// The getter may return a value derived from implementations even when nothing was
        /// written; writing an empty value re-enables that fallback.
        /// </summary>
        public string FootprintItemGUID { get { return GetFootprintItemGUID(); } set { fFootprintItemGUID = value; } }
        public string FootprintRevisionGUID { get { return GetFootprintRevisionGUID(); } set { fFootprintRevisionGUID = value; } }
        public string SymbolReference { get; set; }
        public string DatabaseTableName { get; set; }   // The Database Table Name containing the DesignItemId for the DBLibs
        public string ConfiguratorName { get; set; }    // The name of the configurator for the Structured Configuration
        public string SourceLibraryName { get; set; }   // Which library was this Component sourced from?
        public string Description { get; set; }
        public bool DesignatorLocked { get; set; }
        public bool PartIdLocked { get; set; }

        public int PartID { get; set; }                 // Which of multiple parts within the same Component is this?
        public byte DisplayMode { get; set; }           // Same as PartID but for different pin sets. 0 = "All Pins"
        public int MaxPartCount { get; set; }           // The number of parts in the entire Component.
        public int BandId { get; set; }                 // For transfer of information to V7.

        public string SourceUniqueId { get; set; }
        public string SourceHierarchicalPath { get; set; }
        public string SourceDesignator { get; set; }
        public RT_Workspace.TComponentKind ComponentKind { get; set; }
        public int ChannelOffset { get; set; }           // Multichannel - Channel or Room Offset
        public int InstanceCount { get; }
        public Connective ChildProjectSheet { get; set; }


        /// <summary>
        /// Holds "Path\Name" or "$$$" as produced by CalcUniqueId; HasUniqueId depends on the name
        /// alone.
        /// </summary>
        public string UniqueId { get; protected set; }
        public bool HasUniqueId { get; private set; }


        //V7 netlist changes
        public string NewDesignator { get; set; }
        public bool NewDesignatorLocked { get; set; }
        public string OldDesignator { get; set; }
        /// <summary>
        /// Every write recomputes PhysicalDesignator, but the result only changes when
        /// CalculatedDesignator is empty.
        /// </summary>
        public string LogicalDesignator
        {
            get { return fLogicalDesignator; }
            set
            {
                fLogicalDesignator = value;
                UpdatePhysicalDesignator();
            }
        }
        /// <summary>
        /// A non-empty value here overrides LogicalDesignator as the physical designator.
        /// </summary>
        public string CalculatedDesignator
        {
            get { return fCalculatedDesignator; }
            set
            {
                fCalculatedDesignator = value;
                UpdatePhysicalDesignator();
            }
        }

        public int NewPartId { get; set; }           // net list update
        public int OldPartId { get; set; }           // net list update
        public string NewPhysicalDesignator { get; set; }
        public string OldPhysicalDesignator { get; set; }
        public bool HasDesignatorRecord { get; set; }
        public bool NewHasDesignatorRecord { get; set; }
        public bool OldHasDesignatorRecord { get; set; }

        //(Graphical) properties that had originated from components list
        //are moved here for uniformity with all other objects
        public string UniqueIdName
        {
            get { return fUniqueIdName; }
            // Each assignment re-evaluates HasUniqueId and rebuilds UniqueId and its hash.
            set
            {
                fUniqueIdName = value;
                UniqueIdChanged();
            }
        }
        public string UniqueIdPath
        {
            get { return fUniqueIdPath; }
            // The path feeds UniqueId but has no effect on HasUniqueId.
            set
            {
                fUniqueIdPath = value;
                UniqueIdChanged();
            }
        }

        public rt_basic.TLocation DesignatorLocation { get; set; }
        public rt_basic.TLocation ReferenceLocation { get; set; }
        public rt_basic.TLocation CenterLocation { get; set; }
        public rt_basic.TLocation FirstPinLocation { get; set; }

        public string ExternalPartHandle { get; set; }
        public string Layer { get; set; }
        public double Rotation { get; set; }
        public int PhysicalHeight { get; set; }
        public string PhysicalPath { get; set; }
        public LibraryUpdatePartOptions LibUpdateOptions { get; private set; }
        public ModelChanges ModelChanges { get; private set; }
        public string ConfigurationParameters { get; set; }            //V7 Port.

        public string SymbolVaultGUID { get; set; }         //SD symbol information
        public string SymbolItemGUID { get; set; }          //SD symbol information
        public string SymbolRevisionGUID { get; set; }      //SD symbol information

        /// <summary>
        /// A non-empty id also marks the part as an inferred object; clearing it to null or empty
        /// clears that flag.
        /// </summary>
        public string VariationUniqueId 
        { 
            get { return fVariationUniqueId; } 
            set
            {
                fVariationUniqueId = value;
                IsInferredObject = !string.IsNullOrEmpty(value);    //20.1 : Makes possible navigating from sheet to BOM Groups.
            }
        }

        public bool IsWireTermination { get; set; }
        public bool IsGenericComponent { get; set; }

        public bool NexusConnector { get; }
        public bool IsNexusDevice { get; }
        public bool IsNexusCore { get; }
        public int NexusOrder { get; }
        public int NexusUsage { get; }

        /// <summary>
        /// Container port.
        /// </summary>
        public int AllPinCountInternal
        {
            // Returns the raw stored count with no fallback, unlike AllPinCount.
            get { return fAllPinCount; }
        }

        /// <summary>
        /// The getter falls back to the current pin array: with the stored count at 0 and 8 pins in
        /// PinArray, it returns 8.
        /// </summary>
        public int AllPinCount
        {
            get { return GetAllPinCount(); }
            set { fAllPinCount = value; }
        }

        /// <summary>
        /// Exposes the stored GUID without the implementation fallback that FootprintItemGUID
        /// applies.
        /// </summary>
        public string RawFootprintItemGUID
        {
            get { return fFootprintItemGUID; }
            protected set { fFootprintItemGUID = value; }
        }

        public string RawFootprintRevisionGUID
        {
            get { return fFootprintRevisionGUID; }
            protected set { fFootprintRevisionGUID = value; }
        }
        #endregion

        /// <summary>
        /// Adds the upper-cased character codes into one byte, which wraps modulo 256 in the
        /// default unchecked context; the loop runs from the last index down to index 1. Example
        /// "R12": '2' gives 50 and '1' gives 49, so the result is 99. An empty or one-character
        /// string gives 0.
        /// </summary>
        protected static byte HashString(string str)
        {
            byte result = 0;
            for (int i = str.Length - 1; i > 0; i--)
            {
                result += (byte)(str[i].ToString().ToUpper()[0]);
            }

            return result;
        }

        /// <summary>
        /// UniqueId must be assigned before the hash is taken, because the hash is computed from
        /// the new value.
        /// </summary>
        protected void UpdateUniqueId()
        {
            UniqueId = CalcUniqueId();
            fUniqueIdHash = HashString(UniqueId);
        }

        /// <summary>
        /// Returns "$$$" only when both parts are empty; if just one is empty the separator
        /// remains, so an empty path with name "U1" gives "\U1". Derived classes may override the
        /// format.
        /// </summary>
        protected virtual string CalcUniqueId()
        {
            if (string.IsNullOrEmpty(UniqueIdPath) && string.IsNullOrEmpty(UniqueIdName))
                return "$$$";
            else
            {
                return String.Format("{0}\\{1}", UniqueIdPath, UniqueIdName);
            }
        }

        /// <summary>
        /// Calculated designator "U1" with logical "U?" gives "U1"; with the calculated designator
        /// empty, the result is "U?". The hash is refreshed in both cases.
        /// </summary>
        private void UpdatePhysicalDesignator()
        {
            if (!string.IsNullOrEmpty(fCalculatedDesignator))
                PhysicalDesignator = fCalculatedDesignator;
            else
                PhysicalDesignator = fLogicalDesignator;

            PhysicalDesignatorHash = HashString(PhysicalDesignator);
        }

        /// <summary>
        /// HasUniqueId is true only when the name is non-empty and not "$$$"; the path is not
        /// considered.
        /// </summary>
        private void UniqueIdChanged()
        {
            HasUniqueId = !StringUtils.SameText("$$$", fUniqueIdName) && !string.IsNullOrEmpty(fUniqueIdName);
            UpdateUniqueId();
        }


        /// <summary>
        /// A suffix letter is added only for multi-part components: "U1" with PartID 2 and
        /// MaxPartCount 4 gives "U1B".
        /// </summary>
        public string FullPhysicalDesignator()
        {
            if (MaxPartCount > 1)
                return PhysicalDesignator + PartIDString(PartID, true);
            else
                return PhysicalDesignator;
        }

        /// <summary>
        /// Same rule as FullPhysicalDesignator, applied to the logical designator.
        /// </summary>
        public string FullLogicalDesignator()
        {

            if (MaxPartCount > 1)
                return LogicalDesignator + PartIDString(PartID, true);
            else
                return LogicalDesignator;
        }

        /// <summary>
        /// In alpha mode this is bijective base 26: 1 gives "A", 26 gives "Z", 27 gives "AA". Trace
        /// for 28: 27 leaves remainder 1 so "B", then 1 leaves remainder 0 so "A", giving "AB".
        /// Zero or negative ids give an empty string; numeric mode returns the decimal text.
        /// </summary>
        public string PartIDString(int aPartID, bool aAsAlpha)
        {
            if (aAsAlpha)
            {
                if (aPartID > 0)
                {
                    string result = string.Empty;
                    do
                    {
                        aPartID--;
                        result = char.ToString((char)((aPartID % 26) + (int)'A')) + result;
                        aPartID /= 26;
                    } while (aPartID > 0);
                    return result;
                }
                else
                    return string.Empty;
            }
            else
                return aPartID.ToString();
        }

        /// <summary>
        /// Looks for the first current PCBLIB implementation in list order and only falls back to
        /// the first current PCADLIB one when no PCBLIB match is found; the result is null when
        /// neither exists.
        /// </summary>
        public ComponentImplementation FootprintModel()
        {
            bool ProcessPCBLibImplementation(object obj)
            {
                ComponentImplementation ci = obj as ComponentImplementation;
                return ci != null
                        && StringUtils.SameText(ci.ModelType, "PCBLIB")
                        && ci.IsCurrent;
            }

            bool ProcessPCADLibImplementation(object obj)
            {
                ComponentImplementation ci = obj as ComponentImplementation;
                return ci != null
                        && StringUtils.SameText(ci.ModelType, "PCADLIB")
                        && ci.IsCurrent;
            }

            ComponentImplementation result = (ComponentImplementation)Implementations.FirstThat(ProcessPCBLibImplementation);

            if (result == null)
            {
                result = (ComponentImplementation)Implementations.FirstThat(ProcessPCADLibImplementation);
            }

            return result;
        }

        /// <summary>
        /// Unlike FootprintModel, IsCurrent is not checked here; the first SCH implementation's
        /// model name is returned, or an empty string when there is none.
        /// </summary>
        public string SubProject()
        {
            bool ProcessImplementation(object item)
            {
                ComponentImplementation component_implementation = item as ComponentImplementation;
                return component_implementation != null
                    && StringUtils.SameText(component_implementation.ModelType, "SCH");
            }

            return ((ComponentImplementation)Implementations.FirstThat(ProcessImplementation))?.ModelName ?? string.Empty;
        }

        /// <summary>
        /// Same lookup as SubProject but for VHDL implementations; IsCurrent is not checked.
        /// </summary>
        public string ChildVHDLEntity()
        {
            bool ProcessImplementation(object item)
            {
                ComponentImplementation component_implementation = item as ComponentImplementation;
                return component_implementation != null
                    && StringUtils.SameText(component_implementation.ModelType, "VHDL");
            }

            return ((ComponentImplementation)Implementations.FirstThat(ProcessImplementation))?.ModelName ?? string.Empty;
        }

        /// <summary>
        /// The copy is built through property setters where derived state must follow, so UniqueId,
        /// HasUniqueId and PhysicalDesignator are recomputed on the copy rather than copied.
        /// </summary>
        public Part Replicate(Connective aDocument)
        {
            Part result = new Part(aDocument);

            result.ReplicateParameterListFrom(this);
            result.Location = Location;

            result.DesignatorLocation = DesignatorLocation;
            result.ReferenceLocation = ReferenceLocation;
            result.CenterLocation = CenterLocation;
            result.FirstPinLocation = FirstPinLocation;
            // Each of these two assignments runs UpdatePhysicalDesignator; after the second, the
            // copy's physical designator matches the source's.
            result.CalculatedDesignator = CalculatedDesignator;
            result.LogicalDesignator = LogicalDesignator;
            result.PhysicalPath = PhysicalPath;

            result.UniqueIdName = UniqueIdName;
            result.UniqueIdPath = UniqueIdPath;

            result.PartType = PartType;
            result.UseLibraryName = UseLibraryName;
            result.UseDBTableName = UseDBTableName;
            result.LibIdentifierKind = LibIdentifierKind;
            result.LibraryIdentifier = LibraryIdentifier;
            result.DesignItemID = DesignItemID;
            result.SymbolReference = SymbolReference;
            result.DatabaseTableName = DatabaseTableName;
            result.ConfiguratorName = ConfiguratorName;
            result.ConfigurationParameters = ConfigurationParameters;
            result.SourceLibraryName = SourceLibraryName;
            result.Description = Description;
            result.PartID = PartID;
            result.DisplayMode = DisplayMode;
            result.DesignatorLocked = DesignatorLocked;
            result.PartIdLocked = PartIdLocked;
            result.MaxPartCount = MaxPartCount;

            //Must not lose backannotation info
            result.SourceUniqueId = SourceUniqueId;
            result.SourceHierarchicalPath = SourceHierarchicalPath;
            result.SourceDesignator = SourceDesignator;

            result.PCBEntity = this.PCBEntity;
            result.SCHEntity = this.SCHEntity;
            result.VHDLEntity = this.VHDLEntity;
            result.ChannelOffset = ChannelOffset;
            result.ComponentKind = ComponentKind;
            result.PhysicalHeight = PhysicalHeight;
            result.Layer = Layer;
            result.Rotation = Rotation;
            result.WasSelected = WasSelected;
            result.VaultGUID = VaultGUID;
            result.ItemGUID = ItemGUID;
            result.RevisionGUID = RevisionGUID;
            result.SymbolVaultGUID = SymbolVaultGUID;
            result.SymbolItemGUID = SymbolItemGUID;
            result.SymbolRevisionGUID = SymbolRevisionGUID;

            // The fields are copied rather than the properties, so a GUID the source only derives
            // from its implementations is not frozen into the copy; the copy derives its own from
            // its replicated implementations.
            result.fFootprintItemGUID = fFootprintItemGUID;
            result.fFootprintRevisionGUID = fFootprintRevisionGUID;

            //Inter Document Links - original sheet numbers for logical and physical placement on source sheet.
            result.SheetIndex_Logical = SheetIndex_Logical;
            result.SheetIndex_Physical = SheetIndex_Physical;

            // The field is written directly and IsInferredObject is copied on the next line, so
            // the setter's side effect is not needed here.
            result.fVariationUniqueId = fVariationUniqueId;
            result.IsInferredObject = IsInferredObject;
            result.fAllPinCount = fAllPinCount;

            result.IsWireTermination = IsWireTermination;
            result.IsGenericComponent = IsGenericComponent;

            // DisplayMode was copied earlier, which SetStateCurrentPinArray needs to select the
            // right pin list for the copy's PinArray.
            AllPins.ReplicatePinsInto(result.AllPins);
            result.SetStateCurrentPinArray();

            Implementations.ForEach(item =>
            {
                ComponentImplementation ci = item as ComponentImplementation;
                if (ci != null)
                {
                    // Each implementation is replicated onto the target document and re-pointed at
                    // the copy; entries that are not ComponentImplementation are skipped.
                    ComponentImplementation impl_copy = ci.Replicate(aDocument);
                    impl_copy.Part = result;
                    result.Implementations.Add(impl_copy);
                }
            });

            return result;
        }

        /// <summary>
        /// PinArray is cleared first, so when AllPins has no list for the current DisplayMode the
        /// result is an empty pin array.
        /// </summary>
        public void SetStateCurrentPinArray()
        {
            PinArray.DeleteAll();
            if (AllPins[DisplayMode] == null)
            {
                return;
            }
            else
            {
                for (int i = 0, len = AllPins[DisplayMode].Count; i < len; i++)
                    PinArray.Add(AllPins[DisplayMode][i]);
            }
        }

        /// <summary>
        /// Parts marked as Nexus JTAG connectors are exempt; otherwise an empty designator or one
        /// containing '?', such as "R?", creates an undesignated-part violation on the owner
        /// document.
        /// </summary>
        public void CheckDesignator()
        {
            if (PartIsNexusConnector(this)) return;     //Exempt - Nexus Debug Connector (fixed designator).

            if (string.IsNullOrEmpty(PhysicalDesignator)
                || PhysicalDesignator.Contains("?"))
                CreateViolations.CreateViolation_UnDesignatedPart(OwnerDocument, this);
        }

        /// <summary>
        /// True only when a "NEXUS_JTAG_CONNECTOR" parameter exists and its value matches "True"
        /// through StringUtils.SameText.
        /// </summary>
        public static bool PartIsNexusConnector(Part part)
        {
            Parameter param = part.GetParameterByName("NEXUS_JTAG_CONNECTOR");
            if (param != null && StringUtils.SameText(param.Value, "True"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Name of the footprint model chosen by FootprintModel, or an empty string when none is
        /// found.
        /// </summary>
        public string Footprint()
        {
            return FootprintModel()?.ModelName ?? string.Empty;
        }

        /// <summary>
        /// A new DisplayModeChecker is built on every call, so these checks read the part's state
        /// at call time.
        /// </summary>
        public void CheckCommonPins()
        {
            DisplayModeChecker checker = new DisplayModeChecker(this);
            checker.CheckCommonPinsInModes();
        }

        public void CheckPinIntegrity()
        {
            DisplayModeChecker checker = new DisplayModeChecker(this);
            checker.CheckPinIntegrityAcrossModes();
        }

        /// <summary>
        /// For each name, an existing parameter is reused and keeps its value; only its virtual
        /// flag, synchronize flag and owner are set. A missing one is added with the value passed
        /// for both value arguments.
        /// </summary>
        public void AddVirtualParameters(bool isLibraryComponent)
        {
            void AddVirtualParameter(string name, string value, bool allowLibSynch)
            {
                Parameter param = GetParameterByName(name);
                if (param == null)
                {
                    param = AddParameter(name, value, value);
                }

                param.VirtualParameter = true;
                param.AllowLibrarySynchronize = allowLibSynch;
                param.OriginalOwner = this;
            }

            AddVirtualParameter("Comment", Comment(), true);
            AddVirtualParameter("Description", Description, true);
            AddVirtualParameter("Library Reference", DesignItemID, true);

            // The library name is added only for parts that are not library components, and the
            // table name only when the source library is a database library.
            if (!isLibraryComponent)
            {
                AddVirtualParameter("Library Name", SourceLibraryName, false);
            }
            // Add Database Table Name virtual parameter on database components only. ( as in V6 code)
            if (EDP.RtLibraryUtils.IsDBLibrary(SourceLibraryName))
                AddVirtualParameter("Database Table Name", DatabaseTableName, false);

            // Gets the description from the constant array
            AddVirtualParameter("Component Kind", RT_Workspace.Consts.cComponentKinds[ComponentKind],
                                true);

            // One parameter per registered model type, named by the type's description; its value
            // is the current implementation's model name, or empty when that type has no current
            // implementation. Nothing is added if the manager is not available.
            RT_IntegratedLibrary.IModelTypeManager modelTypeManager = EDP.Utils.LoadModelTypeManager();
            if (modelTypeManager != null)
            {
                for (int i = 0, len = modelTypeManager.ModelTypeCount(); i < len; i++)
                {
                    RT_IntegratedLibrary.IModelType modelType = modelTypeManager.ModelTypeAt(i);
                    ComponentImplementation instance = CurrentImplementation(modelType.NameW());

                    string value;
                    if (instance != null)
                    {
                        value = instance.ModelName;
                    }
                    else
                    {
                        value = string.Empty;
                    }
                    AddVirtualParameter(modelType.DescriptionW(), value, false);
                }
            }
        }

        /// <summary>
        /// Comment is an alias for PartType, used as the value of the "Comment" virtual parameter.
        /// </summary>
        public string Comment()
        {
            return PartType;
        }

        /// <summary>
        /// Returns the first implementation in list order whose type matches and which is marked
        /// current, or null.
        /// </summary>
        public ComponentImplementation CurrentImplementation(string aType)
        {
            return (ComponentImplementation)Implementations.FirstThat(item =>
            {
                ComponentImplementation ci = item as ComponentImplementation;
                return ci != null
                        && StringUtils.SameText(ci.ModelType, aType)
                        && ci.IsCurrent;
            });
        }

        /// <summary>
        /// The new implementation is built from the schematic implementation with this part as
        /// owner and appended to Implementations.
        /// </summary>
        public ComponentImplementation AddImplementationFrom(Rt_Schematic.ISch_Implementation aSchImpl)
        {
            ComponentImplementation impl = new ComponentImplementation(OwnerDocument, this, aSchImpl);
            Implementations.Add(impl);
            return impl;
        }

        /// <summary>
        /// A positive stored count wins; otherwise the size of the current pin array is used.
        /// </summary>
        private int GetAllPinCount()
        {
            if (fAllPinCount > 0)
            {
                return fAllPinCount;
            }
            else
            {
                return PinArray.Count;
            }
        }

        /// <summary>
        /// Other implementations keep their IsCurrent flags, so several can be current at once;
        /// CurrentImplementation then picks the first in list order.
        /// </summary>
        public ComponentImplementation AddImplementation(string description, string modelName,
                                                            string modelType, string portMap,
                                                            bool isCurrent)
        {
            ComponentImplementation Result = new ComponentImplementation(OwnerDocument, this);
            Result.Description = description;
            Result.ModelName = modelName;
            Result.ModelType = modelType;
            Result.PortMap = portMap;
            Result.IsCurrent = isCurrent;
            Implementations.Add(Result);
            return Result;
        }

        /// <summary>
        /// A non-empty stored GUID is returned as is; otherwise the footprint model's item GUID is
        /// used, and with no footprint model the stored value is returned unchanged.
        /// </summary>
        private string GetFootprintItemGUID()
        {
            string foorprintItemGUID = fFootprintItemGUID;
            if (!string.IsNullOrEmpty(foorprintItemGUID))
            {
                return foorprintItemGUID;
            }

            //If fFootprintItemGUID is empty, then loop over
            //all the implementations to try and locate a PCBLIB type
            ComponentImplementation footprintModel = FootprintModel();
            if (footprintModel != null)
            {
                foorprintItemGUID = footprintModel.ModelItemGUID;
            }

            return foorprintItemGUID;
        }

        /// <summary>
        /// Same fallback as GetFootprintItemGUID, using the footprint model's revision GUID.
        /// </summary>
        private string GetFootprintRevisionGUID()
        {
            string footprintRevisionGUID = fFootprintRevisionGUID;
            if (!string.IsNullOrEmpty(footprintRevisionGUID))
            {
                return footprintRevisionGUID;
            }

            //If fFootprintRevisionGUID is empty, then loop over
            //all the implementations to try and locate a PCBLIB type
            ComponentImplementation footprintModel = FootprintModel();
            if (footprintModel != null)
            {
                footprintRevisionGUID = footprintModel.ModelRevisionGUID;
            }

            return footprintRevisionGUID;
        }

        // [COMP_REP] Compatible with V7 Replication Code.
        public string SdPartVaultGUID { get { return VaultGUID; } set { VaultGUID = value; } }
        public string SdPartItemGUID { get { return ItemGUID; } set { ItemGUID = value; } }
        public string SdPartRevisionGUID { get { return RevisionGUID; } set { RevisionGUID = value; } }

        /// <summary>
        /// Generates the full designator including alpha part char (if any)
        /// that must be shown to the user.
        /// </summary>
        /// <returns></returns>
        public string FullLogicalDesignatorForDisplay()
        {
            // For multi-part parts, a non-zero naming method in the schematic preferences gives
            // designator, separator and numeric part id, such as "U1", separator, "2"; otherwise,
            // or when no schematic server is available, the alpha form "U1B" is used.
            String s;
            if (MaxPartCount > 1)
            {
                if (SCH.GlobalVars.SchServer != null
                    && SCH.GlobalVars.SchServer.GetState_SchPreferences().
                       Get_MultiPartNamingMethod() != 0)
                    s = LogicalDesignator
                        + SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_MultiPartSeparator()
                        + PartIDString(PartID, false);
                else
                    s = LogicalDesignator + PartIDString(PartID, true);
            }
            else
            {
                s = LogicalDesignator;
            }
            return s;
        }

        /// <summary>
        /// Replaces the schematic entity with a PartSCHEntity built from the given schematic
        /// object.
        /// </summary>
        public override void CreateSCHEntity(Rt_Schematic.ISch_BasicContainer aSchObject, bool elaborated = true)
        {
            FSCHEntity = new PartSCHEntity(aSchObject, elaborated);
        }

        /// <summary>
        /// The logical designator is appended in brackets only when it differs ordinally from the
        /// physical one: physical "U1", logical "U5", PartID 2 of 2 gives "U1B (U5)".
        /// </summary>
        public override string GetState_TreeDescriptorString()
        {
            string result = FullPhysicalDesignator();
            if (!string.Equals(LogicalDesignator, PhysicalDesignator))
            {
                result += " (" + LogicalDesignator + ")";
            }
            return result;
        }

        /// <summary>
        /// Uses the same display rules as FullPhysicalDesignatorForDisplay, honouring the
        /// multi-part naming preference.
        /// </summary>
        public override string GetState_ShortDescriptorString()
        {
            return FullPhysicalDesignatorForDisplay();
        }

        /// <summary>
        /// Cross-probing matches on the logical designator plus, as the secondary string, the
        /// decimal PartID.
        /// </summary>
        public override string GetState_PrimaryCrossProbeString()
        {
            return LogicalDesignator;
        }

        public override string GetState_SecondaryCrossProbeString()
        {
            return PartID.ToString();
        }

        /// <summary>
        /// Only the pins in PinArray, those of the current display mode, are marked along with the
        /// part.
        /// </summary>
        public override void SetState_Used()
        {
            base.SetState_Used();
            PinArray.SetState_Used();
        }

        public override void SetState_NotUsed()
        {
            base.SetState_NotUsed();
            PinArray.SetState_NotUsed();
        }

        /// <summary>
        /// Designator "U1" gives the scope "InComponent('U1')".
        /// </summary>
        public override string GetState_RuleScope()
        {
            return "InComponent('" + PhysicalDesignator + "')";
        }

        /// <summary>
        /// Pin lists for all 256 possible display modes are visited; modes without a list yield
        /// null and are skipped by the null-conditional call.
        /// </summary>
        public override void InvalidateForNavigation()
        {
            void ProcessConnective(object item)
            {
                Connective connective = item as Connective;
                if (connective == null)
                {
                    return;
                }
                connective.InvalidateForNavigation();
            }

            base.InvalidateForNavigation();

            for (int displayMode = 0; displayMode <= 255; displayMode++)
            {
                AllPins.PinArray((byte)displayMode)?.ForEach(ProcessConnective);
            }
            PinArray.ForEach(ProcessConnective);
            Implementations.ForEach(ProcessConnective);
        }

        /// <summary>
        /// A part counts as valid for comparison only when the owner document finds no matching
        /// variant component for it.
        /// </summary>
        public override bool IsValidForComparision()
        {
            return FindMatchingVariantComponent() == null;
        }

        /// <summary>
        /// Mirrors FullLogicalDesignatorForDisplay but starts from the physical designator.
        /// </summary>
        public string FullPhysicalDesignatorForDisplay()
        {
            if (MaxPartCount > 1)
            {
                if (SCH.GlobalVars.SchServer != null
                    && SCH.GlobalVars.SchServer.GetState_SchPreferences().
                       Get_MultiPartNamingMethod() != 0)

                    return PhysicalDesignator
                        + SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_MultiPartSeparator()
                        + PartIDString(PartID, false);

                return PhysicalDesignator + PartIDString(PartID, true);
            }
            return PhysicalDesignator;
        }

        /// <summary>
        /// The owner document is cast to SourceDocument, which performs the search.
        /// </summary>
        public Part FindMatchingVariantComponent()
        {
            return ((SourceDocument)OwnerDocument).FindMatchingVariantComponentFor(this);
        }

        /// <summary>
        /// Virtual so derived parts can supply a different physical path.
        /// </summary>
        public virtual string GetState_PhysicalPath()
        {
            return PhysicalPath;
        }

        /// <summary>
        /// A single implementation is exported directly under the part node, and several are
        /// grouped under an "Implementations" node. The pins node is added only when pins are
        /// shown; with no implementations, pins go straight under the part node.
        /// </summary>
        public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView,
            Rt_TreeListAdapter.ITreeNode treeNode)
        {
            Rt_TreeListAdapter.ITreeNode result = base.Export_ToTreeView(treeView, treeNode);

            Project ownerProject = GetProjectForPart(this);
            Rt_TreeListAdapter.ITreeNode element_tn = null;

            if (Implementations.Count > 0)
            {
                if (Implementations.Count == 1)
                {
                    ((ComponentImplementation)Implementations[0]).Export_ToTreeView(treeView, result);
                }
                else
                {
                    Implementations.Export_ToTreeView(treeView, result,
                        5, "Implementations");
                }

                if (ownerProject == null
                    || ownerProject.NavigationHighlighter().GetState_ObjectsToDisplay().ContainsValue(
                            RT_Workspace.TWorkspaceObjectId.eIdPin))
                {
                    element_tn = BasicUtils.AddTreeNode(treeView, result, "Pins",
                       6, PinArray);
                }
            }
            else
            {
                element_tn = result;
            }



            // This is the same condition that creates the "Pins" node, so element_tn is set
            // whenever the loop runs.
            if (ownerProject == null
                    || ownerProject.NavigationHighlighter().GetState_ObjectsToDisplay().ContainsValue(
                            RT_Workspace.TWorkspaceObjectId.eIdPin))
            {
                for (int i = 0, len = PinArray.Count; i < len; i++)
                {
                    Pin pin = (Pin)PinArray[i];
                    // Only pins whose PartId equals this part's PartID are listed, which filters
                    // shared pin arrays down to this part.
                    if (pin != null
                        && pin.PartId == PartID)
                    {
                        pin.Export_ToTreeView(treeView, element_tn);
                    }
                }
            }

            return result;
        }

        public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
        {
            base.Export_ToListView(listView);

            // Multi-part suffixes and PartID are shown only for plain component objects; other
            // object kinds show the bare designators.
            if (ObjectKind == RT_Workspace.TWorkspaceObjectId.eComponentObject)
            {
                BasicUtils.AddListViewParameter(listView, "PhysicalDesignator",
                    FullPhysicalDesignator());
                BasicUtils.AddListViewParameter(listView, "LogicalDesignator",
                    FullLogicalDesignator());
                BasicUtils.AddListViewParameter(listView, "PartID",
                    PartID.ToString());
            }
            else
            {
                BasicUtils.AddListViewParameter(listView, "PhysicalDesignator",
                    PhysicalDesignator);
                BasicUtils.AddListViewParameter(listView, "LogicalDesignator",
                    LogicalDesignator);
            }

            BasicUtils.AddListViewParameter(listView, "PartType", PartType);
            BasicUtils.AddListViewParameter(listView, "Description", Description);
            BasicUtils.AddListViewParameter(listView, "PinCount", PinArray.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "MaxPartCount", MaxPartCount.ToString());


            BasicUtils.AddListViewParameter(listView, "NewDesignator", NewDesignator);
            BasicUtils.AddListViewParameter(listView, "NewPartID", NewPartId.ToString());


            BasicUtils.AddListViewParameter(listView, "UniqueIdName", UniqueIdName);
            BasicUtils.AddListViewParameter(listView, "UniqueIdPath", UniqueIdPath);
            BasicUtils.AddListViewParameter(listView, "PhysicalPath", PhysicalPath);
            BasicUtils.AddListViewParameter(listView, "Footprint", Footprint());
        }

        /// <summary>
        /// Returns null when the part or its owner document is null.
        /// </summary>
        protected static Project GetProjectForPart(Part part)
        {
            return (Project)((SourceDocument)part?.OwnerDocument)?.Project;
        }

        /// <summary>
        /// Finds the first SCH implementation described as "Sub-Project"; if it names a project
        /// file and carries a "Configuration" parameter, that project is loaded if needed and the
        /// named configuration is pre-fetched.
        /// </summary>
        public void AddConfigurationParameters()
        {
            ComponentImplementation impl = null;
            for (int i = 0, len = Implementations.Count; i < len; i++)
            {
                // A match breaks out with impl still set; a non-match resets impl, so after the
                // loop it is null when nothing matched.
                impl = (ComponentImplementation)Implementations[i];
                if (StringUtils.SameText("SCH", impl.ModelType)
                        && StringUtils.SameText("Sub-Project",
                        impl.Description))
                    break;
                else
                    impl = null;
            }
            if (impl == null)
                return;

            string ownerProjectFilePath = impl.ModelName;

            // Handle cases where we aren't a sub project.
            // Also this skips all the handling where this components lives in
            // a schematic which is a source document in a project.
            if (string.IsNullOrEmpty(ownerProjectFilePath))
            {
                return;
            }

            Parameter param = impl.GetParameterByName(
                "Configuration");

            if (param == null)
            {
                // In Project files prior to the 4.0 series, old sub projects would show as an actual project in the workspace.
                // so we'll have to filter out old documents, as this will trigger the load of the undesired project.
                return;
            }

            // Expand any relative path name.
            if (DXP.RtUtils.IsPathRelative(ownerProjectFilePath))
            {
                // A relative model name is resolved against the full path of the project that owns
                // this part's document.
                ownerProjectFilePath = Melnotro.Dxp.Classes.VFSAPI.VFS_ExpandRelativePath(
                    ((Project)((SourceDocument)OwnerDocument).Project).ProjectFullPath(),
                    ownerProjectFilePath);
            }

            // We only need to pre-load .PrjxXXX, any other types would be causing the same
            // document full load if we try do this.
            if (!BasicUtils.PathIsProjectFile(ownerProjectFilePath))
            {
                return;
            }

            // Quickly see if the project is already loaded in memory.
            Project ownerProject = BasicUtils.TheWorkspace.GetProjectFromPath(ownerProjectFilePath);

            // If no owner project was found, we need to trigger the load of the document.
            if (ownerProject == null)
            {
                // Document loading is queued.
                // We just need to send a message to get the document to queue and load.
                Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(
                    ownerProjectFilePath, true, false, true, string.Empty);

                // We need to refetch our project in case it was loaded.
                ownerProject = BasicUtils.TheWorkspace.GetProjectFromPath(ownerProjectFilePath);
            }

            // Is the owner loaded, we now need to load configurations from it.
            // Right now we only need to pre-load which will allow the component to populate.
            // the configuration's parameter form.
            if (ownerProject != null)
            {
                // Constraints are refreshed before the configuration lookup; the returned
                // configuration is not kept, the lookup only pre-loads it.
                ownerProject.UpdateConstraints();

                // Pre load the owner configuration.
                ownerProject.GetConfigurationByName(param.Value);
            }
        }
        /// <summary>
        /// A "NexusDeviceId" parameter, when present, overrides the design item id as the device
        /// id.
        /// </summary>
        public string NexusDeviceId()
        {
            string NexusDeviceId = DesignItemID;
            Parameter pParameter = GetParameterByName("NexusDeviceId");
            if (pParameter != null)
                NexusDeviceId = pParameter.Value;
            return NexusDeviceId;
        }
    }
}
