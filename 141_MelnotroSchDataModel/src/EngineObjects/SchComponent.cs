/*
 * Wraps a schematic component data object and exposes it through many component interfaces. Most
 * getters and setters forward to DataObject, while the designator, comment and sheet file name
 * parameter are separate wrappers over the data object's child objects. Larger workflows sit on
 * top: part and display-mode bookkeeping, implementation lists, library and vault updates,
 * file-format adjustments around import and export, automatic parameter placement, variant
 * components, sheet symbol conversion and release preparation. Pin count methods refill
 * tmpPinList, which GetState_Pins_Pin then indexes, so a count call must come first. Values saved
 * in PreProcess_Import_FromUser are used by PostProcess_Import_FromUser.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Controls;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.AlternatePinFunctions;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.VirtualParameters;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Extensions;
using Melnotro.Sch.DataModel.Properties;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using DXP;
using EDMS_BatchRelease;
using EDP;
using rt_basic;
using Rt_EDesignData;
using Rt_EDMS;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_ComponentSearch;
using RT_IntegratedLibrary;
using RT_Library;
using RT_LibraryInterface;
using RT_ProductFeatureInterfaces;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Engine-level component. The persistent state lives in the SchDataComponent returned by
    /// DataObject. This class adds the field-object wrappers, transient flags and the operations
    /// that span several child objects, such as updates from a library or parameter placement.
    /// </summary>
    public class SchComponent : SchParametrizedGroup, ISch_Component, ISchComponent,
        EDMS_BatchRelease.IReleasable, ISch_Voltage, ISchVirtualParametersContainer, IDesignatorOwner,
        ISchLibraryComponent, ISch_LibraryComponent, ISupplierLinksOwner,
        Melnotro.Edp.Interfaces.SchematicInterfaces.ISchematicComponent
    {
        /// <summary>
        /// Separator placed between key field values by GetState_DatabaseLibraryKeys when the
        /// caller passes a null or empty delimiter. ConvertLibraryData_OldToNew passes it
        /// explicitly, so design item ids built that way contain it.
        /// </summary>
        private const string DatabaseKeyFieldDelimiter = "[[/\\]]";
        /// <summary>
        /// SetFromParameters reads the keys Description1 through Description16 and turns each one
        /// that is present into a string parameter of the same name.
        /// </summary>
        private const int MaxDescriptionCount = 16;
        /// <summary>
        /// Number of part-field slots in the pre-text-kind format. HandleBeforeImportEvent creates
        /// this many parameters, and HandleBeforeExportEvent writes at most this many, adding a
        /// hidden dummy parameter when fewer exist.
        /// </summary>
        private const int MaxPartFieldCount = 8;
        /// <summary>
        /// Horizontal gap, in coordinate units, left between a pin's designator text and the
        /// component designator when compact auto-positioning places the designator beside a
        /// two-pin part.
        /// </summary>
        private const int DiscreteComponentRefDesMargin = 200000;
        /// <summary>
        /// Multiplier that turns a font size from the font manager into coordinate units before pin
        /// name text positions are computed in AdjustSizeForPinFunctions.
        /// </summary>
        private const int FontSizeToCoord = 100000;
        /// <summary>
        /// Message codes passed to the robot manager's SendMessage. UpdatePart_PreProcess sends the
        /// begin code and UpdatePart_PostProcess sends the end code, so the two calls must be
        /// paired.
        /// </summary>
        private const ushort BeginModifyMessage = 2;
        private const ushort EndModifyMessage = 3;

        /// <summary>
        /// Null when the underlying data object is not a SchDataComponent. Every forwarding method
        /// below dereferences it, so the constructor argument must be of that type.
        /// </summary>
        public Melnotro.Sch.DataModel.Objects.SchDataComponent DataObject => GetDataObject() as Melnotro.Sch.DataModel.Objects.SchDataComponent;

        /// <summary>
        /// Backing store for the virtual parameter methods near the end of the class, which only
        /// forward to it.
        /// </summary>
        private readonly Melnotro.Sch.DataModel.EngineObjects.VirtualParameters.SchVirtualParameterContainerImplementation<Melnotro.Sch.DataModel.EngineObjects.VirtualParameters.SchComponentVirtualParameter> virtualParameterImplementation =
         new Melnotro.Sch.DataModel.EngineObjects.VirtualParameters.SchVirtualParameterContainerImplementation<Melnotro.Sch.DataModel.EngineObjects.VirtualParameters.SchComponentVirtualParameter>();

        /// <summary>
        /// Read and written only by the pre-text-kind format handlers, where the sheet part file
        /// name travels as this parameter's text.
        /// </summary>
        private readonly ISchParameter sheetFileNameParameter;
        private readonly SchDesignator designator;
        private readonly SchComponentComment comment;
        /// <summary>
        /// Scratch list shared by all GetState_Pins*_Count methods: each one clears and refills it.
        /// GetState_Pins_Pin and GetState_NewPinDesignator read whatever the most recent count call
        /// left in it.
        /// </summary>
        private readonly List<ISchPin> tmpPinList;
        private readonly IAlternatePinFunctionHover alternatePinFunctionHover = new AlternatePinFunctionHover();
        private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
        private readonly SupplierLinksKeywordsImplementation supplierLinksKeywordsImplementation;
        /// <summary>
        /// Created on demand by GetSubcircuitControl; until then GetControls yields nothing.
        /// </summary>
        private ISchControl subcircuitIndicatorControl;
        private ISchComponent variantComponent;
        /// <summary>
        /// Set when a library link is supplied to SetVariantComponentFromLibLink, even if no
        /// component can be built from that link. It is cleared again by ReleaseVariantComponent or
        /// by a failed library update.
        /// </summary>
        private bool hasVariantComponent;
        /// <summary>
        /// Snapshots taken by PreProcess_Import_FromUser before the user edits the component.
        /// PostProcess compares against the saved design item id, and the two GUIDs are exposed
        /// through GetState_SaveItemGUID and GetState_SaveVaultGUID.
        /// </summary>
        private string saveDesignItemID = string.Empty;
        private string saveVaultGuid = string.Empty;
        private string saveItemGuid = string.Empty;
        /// <summary>
        /// Counts SetCommentForLoad calls during loading. The first comment becomes the component
        /// comment; later ones are renamed with this count as suffix.
        /// </summary>
        private int commentsCountForLoad;
        /// <summary>
        /// Becomes true the first time GetShowHiddenPins sees a container that is not a schematic
        /// library; after that the library setting is no longer consulted.
        /// </summary>
        private bool checkedInLibAndNot;
        private IVariantOption variantOption;
        private bool selectedInLibrary;
        private bool hasOnlyCurrentPartInfo;
        private bool partIdLocked;
        private bool smartUpdateParams;
        private bool enabledForRelease = true;
        private int matchingSubcircuitsCount;
        private bool placementMode;
        /// <summary>
        /// Maps each display mode to the set of sub-part ids that have at least one primitive in
        /// that mode. The property below fills it lazily from CalculateImplementedSubParts on first
        /// access and reuses it afterwards.
        /// </summary>
        private Dictionary<int, HashSet<int>> _implementedSubPartsByDisplayMode;
        private Dictionary<int, HashSet<int>> ImplementedSubPartsByDisplayMode => _implementedSubPartsByDisplayMode ??= CalculateImplementedSubParts();

        /// <summary>
        /// Each field wrapper is taken from the owner already attached to the matching data child
        /// when that owner has the right type, and is created only otherwise. A data object that
        /// already has an engine wrapper therefore does not get a second one.
        /// </summary>
        protected SchComponent(Melnotro.Sch.DataModel.Objects.SchDataComponent dataObject) : base(dataObject)
        {
            designator = (((RT_SchDataModel.ISchDataObject)DataObject.GetDesignator()).GetOwner() as SchDesignator ??
                         SchDesignator.Create(DataObject.GetDesignator()));
            comment = (((RT_SchDataModel.ISchDataObject)DataObject.GetComment()).GetOwner() as SchComponentComment ??
                      SchComponentComment.Create(DataObject.GetComment()));
            sheetFileNameParameter = (((RT_SchDataModel.ISchDataObject)DataObject.GetSheetFileNameParameter()).GetOwner() as ISchParameter ??
                                     SchParameter.Create(DataObject.GetSheetFileNameParameter()));
            tmpPinList = new List<ISchPin>();
            designatorOwnerImplementation = new DesignatorOwnerImplementation(this);
            supplierLinksKeywordsImplementation = new SupplierLinksKeywordsImplementation(this);
        }

        /// <summary>
        /// Construction happens in two steps: the constructor wires the field wrappers, then Init
        /// runs the virtual initialisation, which relies on those fields already being assigned.
        /// </summary>
        public static SchComponent Create(Melnotro.Sch.DataModel.Objects.SchDataComponent dataObject)
        {
            var result = new SchComponent(dataObject);
            result.Init();
            return result;
        }

        /// <summary>
        /// Used by the base class to make another instance of the same kind; a data object of
        /// another type yields a component whose DataObject is null.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as Melnotro.Sch.DataModel.Objects.SchDataComponent);
        }

        /// <summary>
        /// A component not built from an existing data object starts with an all-pin count of 0,
        /// the value UpdateAllPinCount treats as not yet counted.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            if (!CreatedByDataObject)
            {
                DataObject.SetAllPinCount(0);
            }
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eSchComponent;
        }

        /// <summary>
        /// The transient counters and flags are always reset. Designator and comment defaults, the
        /// comment name, field ownership and parameter positions are applied only to objects not
        /// built from a data object, because a loaded component already carries those values.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit,isNewObject,byDataObject);
            commentsCountForLoad = 0;
            smartUpdateParams = false;
            matchingSubcircuitsCount = 0;
            placementMode = false;
            if (!byDataObject)
            {
                GetState_Designator().SetState_Default(unit,false,false);
                GetState_Comment().SetState_Default(unit,false,false);
                GetState_Comment().SetState_Name("Comment");
                SetOwnerContainerForFieldObjects();
                ResetAllSchParametersPosition();
            }
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // Each Process call reports whether it handled its key, and the results are OR-ed. The
            // method therefore returns true when at least one recognised key was applied here or
            // in the base class.
            bool result = base.SetFromParameters(parameters);
            result |= parameters.Process("CompDisplayMode", (int v) => DataObject.SetDisplayMode((byte)v));
            result |= parameters.Process("AreaColor", SetState_AreaColor);
            result |= parameters.Process("PinColor", SetState_PinColor);
            result |= parameters.Process("FOverideColors", SetState_OverideColors, GetState_OverideColors); //OverideColors[sic]
            result |= parameters.Process("IsMirrored", SetState_IsMirrored, GetState_IsMirrored);
            result |= parameters.Process("Orientation", (int v) => SetState_Orientation((TRotationBy90)v));
            result |= parameters.Process("PartId", DataObject.SetCurrentPartID);
            result |= parameters.Process("ShowHiddenFields", SetState_ShowHiddenFields, GetState_ShowHiddenFields);
            result |= parameters.Process("PinsMoveable", SetState_PinsMoveable, GetState_PinsMoveable);
            result |= parameters.Process("ShowHiddenPins", SetState_ShowHiddenPins, GetState_ShowHiddenPins);
            result |= parameters.Process("LibReference", DataObject.SetLibReference);
            result |= parameters.Process("SourceLibraryName", DataObject.SetSourceLibraryName);
            result |= parameters.Process("FLibraryPath", DataObject.SetLibraryPath);
            // A PCBLIB implementation whose model name and description are the footprint value is
            // added only when no implementation of any type already has that model name. Importing
            // the same footprint twice therefore does not duplicate it.
            result |= parameters.Process("FootPrint", v =>
            {
                if (GetState_ImplementationByModelName(v) == null)
                {
                    AddImplementation(v, "PCBLIB", v);
                }
            });
            result |= parameters.Process("Designator", DataObject.GetDesignator().SetText);
            // PartType and Comment both set the comment text; when both keys are present, Comment
            // is processed later and its value wins.
            result |= parameters.Process("PartType", DataObject.GetComment().SetText);
            result |= parameters.Process("Comment", DataObject.GetComment().SetText);
            result |= parameters.Process("SheetPartFileName", DataObject.SetSheetPartFileName);
            result |= parameters.Process("Configuration", DataObject.SetTargetFileName);
            result |= parameters.Process("DisplayFieldNames", DataObject.SetDisplayFieldNames, DataObject.GetDisplayFieldNames);
            result |= parameters.Process("ComponentKind", (int v) => DataObject.SetComponentKind((TComponentKind)v));
            result |= parameters.Process("VaultGUID", DataObject.SetVaultGUID);
            result |= parameters.Process("ItemGUID", DataObject.SetItemGUID);
            result |= parameters.Process("RevisionGUID", DataObject.SetRevisionGUID);
            result |= parameters.Process("SymbolVaultGUID", DataObject.SetSymbolVaultGUID);
            result |= parameters.Process("SymbolItemGUID", DataObject.SetSymbolItemGUID);
            result |= parameters.Process("SymbolRevisionGUID", DataObject.SetSymbolRevisionGUID);
            // Keys Description1 through Description16 each become a string parameter named after
            // the key, added through AddParameter.
            for (int i=1; i<=MaxDescriptionCount; ++i)
            {
                result |= parameters.Process($"Description{i}", v => AddParameter(TParameterType.eParameterType_String, $"Description{i}", v));
            }

            return result;
        }

        /// <summary>
        /// Builds the text shown for one part. The base is the designator's calculated value when
        /// it has a formula, otherwise its plain text; a null designator gives an empty base. The
        /// suffix from PartIdString is appended only when showPartIdSuffix is true and the suffix
        /// is non-empty, with the separator in front only for a non-zero naming method. Example:
        /// text U1, partCount 4, partId 2, method 1, separator ":" gives U1:2. With partCount 2 the
        /// suffix is empty and the result is U1.
        /// </summary>
        public static string CalculatePartDesignator(SchDesignator designator, int partCount, int partId,
            int multiPartNamingMethod, string multiPartSeparator, bool showPartIdSuffix = true)
        {
            string designatorText = string.Empty;
            if (designator != null)
            {
                designatorText = string.IsNullOrEmpty(designator.GetState_Formula()) ? designator.GetState_Text() : designator.GetState_CalculatedValueString();
            }

            if (showPartIdSuffix)
            {
                string part = PartIdString(partCount,partId, multiPartNamingMethod);
                if (part.Length > 0)
                {
                    if (multiPartNamingMethod != 0)
                    {
                        part = multiPartSeparator + part;
                    }
                    designatorText += part;
                }
            }

            return designatorText;
        }

        /// <summary>
        /// Part counts include slot 0, so a count above 2 means at least two real parts; only then
        /// is a suffix produced. A non-zero naming method gives the plain number, for example 3 for
        /// part 3, while method 0 delegates to SchDataUtils.BuildPartName.
        /// </summary>
        private static string PartIdString(int partCount, int partId, int multiPartNamingMethod)
        {
            if (partCount > 2)
            {
                return multiPartNamingMethod != 0 ? partId.ToString() : SchDataUtils.BuildPartName(partId, multiPartNamingMethod);
            }
            return string.Empty;
        }

        /// <summary>
        /// Resolves in turn the client, the current view as a graphical view, the focused project
        /// and its scripting interface, returning false if any is missing. Returns true only when
        /// the variation form reports a change, and then redraws the designator because its
        /// displayed text may depend on the variation.
        /// </summary>
        public override bool Import_FromUserInPhysicalDocument()
        {
            IClient client = IoCProvider.ResolveOptional<IClient>();
            if (client != null)
            {
                using (var currentView = new ComWrapperExt<IServerDocumentView>(client.GetCurrentView(), client))
                {
                    if (currentView.Value is ISCH_GraphicalViewInterface view)
                    {
                        IWorkspace workspace = IoCProvider.ResolveOptional<IWorkspace>();
                        using (var focusedProject = new ComWrapperExt<IProject>(workspace?.DM_FocusedProject(), workspace))
                        {
                            if (focusedProject.Value is IProjectProperties focusedProjectScripting)
                            {
                                string schDocName = view.GetState_PhysicalSheetName();
                                if (focusedProjectScripting.DM_RunComponentVariationForm(this, schDocName))
                                {
                                    designator.GraphicallyInvalidate();
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Captures the library identity before the user edit so PostProcess_Import_FromUser can
        /// tell whether the design item id changed.
        /// </summary>
        public override void PreProcess_Import_FromUser()
        {
            base.PreProcess_Import_FromUser();
            saveDesignItemID = DataObject.GetDesignItemId();
            saveVaultGuid = DataObject.GetVaultGUID();
            saveItemGuid = DataObject.GetItemGUID();
        }

        /// <summary>
        /// Runs the library update with the id saved by PreProcess_Import_FromUser; calling this
        /// without the pre-process step compares against an empty id.
        /// </summary>
        public override void PostProcess_Import_FromUser()
        {
            UpdateFromLibraryIfNecessary(saveDesignItemID);
        }

        public void PostProcess_Import_FromUser(bool forceUpdate, bool skipOwnerContainerCheck = false)
        {
            UpdateFromLibraryIfNecessary(saveDesignItemID, forceUpdate, skipOwnerContainerCheck);
        }

        /// <summary>
        /// An update runs when forced, or when the given id differs (ignoring case) from the
        /// current design item id. Even then it runs only for components placed on a sheet, unless
        /// the owner check is skipped. The design item id saved before the edit is handed on, and
        /// DoUpdateComponentFromLibrary restores it if the library lookup fails. The returned flag
        /// says whether an update was attempted.
        /// </summary>
        protected virtual bool UpdateFromLibraryIfNecessary(string designItemId, bool forceUpdate = false, bool skipOwnerContainerCheck = false)
        {
            bool updated = false;
            if (forceUpdate || !string.Equals(designItemId, DataObject.GetDesignItemId(), StringComparison.OrdinalIgnoreCase))
            {
                if (ShouldBeUpdated(skipOwnerContainerCheck))
                {
                    // When the options service resolves, parameter locations and visibility are
                    // preserved. Otherwise null options reach the update and the update code's own
                    // defaults apply.
                    IUpdateParameterOptions updateParameterOptions = IoCProvider.Resolve<IUpdateParameterOptions>();
                    if (updateParameterOptions != null)
                    {
                        updateParameterOptions.SetPreserveParameterLocations(true);
                        updateParameterOptions.SetPreserveParameterVisibility(true);
                    }
                    UpdateComponentFromLibrary(saveDesignItemID, false, updateParameterOptions);
                    updated = true;
                }
            }

            // Runs whether or not an update happened: if the comment still shows the old id, it
            // follows the id. Example: old id RES-10, comment RES-10, new id RES-22, so the
            // comment becomes RES-22; a comment of 10k stays unchanged.
            if (string.Equals(comment.GetState_Text(), designItemId, StringComparison.OrdinalIgnoreCase))
            {
                comment.SetState_Text(DataObject.GetDesignItemId());
            }
            return updated;
        }

        /// <summary>
        /// Components outside a sheet, for example in a library, are updated only when the caller
        /// explicitly skips this check.
        /// </summary>
        private bool ShouldBeUpdated(bool skipOwnerContainerCheck)
        {
            return skipOwnerContainerCheck || InSheet();
        }

        /// <summary>
        /// The variant component is replicated so the copy owns a separate instance; when the
        /// source has none, any variant the target held is released. hasVariantComponent is copied
        /// after that branch because ReleaseVariantComponent clears it.
        /// </summary>
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            if (container is SchComponent component)
            {
                component.commentsCountForLoad = commentsCountForLoad;
                component.variantOption = variantOption;
                if (variantComponent != null)
                {
                    component.variantComponent = variantComponent.I_Replicate_ForgetOriginal() as ISchComponent;
                }
                else
                {
                    component.ReleaseVariantComponent();
                }
                component.hasVariantComponent = hasVariantComponent;
                component.matchingSubcircuitsCount = matchingSubcircuitsCount;
                component.placementMode = placementMode;
            }
        }

        /// <summary>
        /// Only the designator and comment are reported as field objects; the sheet file name
        /// parameter is not in this list.
        /// </summary>
        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            list.Add(designator);
            list.Add(comment);
        }

        /// <summary>
        /// Implementations are saved through a temporary implementation list instead of directly
        /// under the component. They are detached first, then the base class saves the component
        /// and its remaining children. The list count taken before that call is the index the first
        /// object added by the base call takes, and it becomes the list's owner index. Afterwards
        /// every implementation moves back from the list, so the component ends with the children
        /// it started with.
        /// </summary>
        public override void AddAllToListForSave(ISafeInterfaceList oldObjectsList, ISafeInterfaceList newObjectsList)
        {
            SchImplementationList implementationList = SchImplementationList.Create(null);
            foreach (IImplementation imp in GetAllImplementations())
            {
                implementationList.AddImplementation(imp);
                RemoveContainedObject(imp);
            }

            var id = oldObjectsList.GetCount_ISafeInterfaceList();
            base.AddAllToListForSave(oldObjectsList, newObjectsList);

            implementationList.SetOwnerIndexForSave(id);
            implementationList.AddAllForSave(oldObjectsList, newObjectsList);

            var iterator = SchIterator.GetObjects<IImplementation>(implementationList.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eImplementation);
            foreach (IImplementation imp in iterator)
            {
                implementationList.RemoveImplementation(imp);
                AddContainedObject(imp);
            }
        }

        protected override bool HasFieldObjects()
        {
            return true;
        }

        /// <summary>
        /// The component's reference location doubles as its centre; it is not the middle of its
        /// bounding rectangle.
        /// </summary>
        public override TLocation GetState_CenterLocation()
        {
            return GetState_Location();
        }

        public override bool HasOwnBoundingRectangle()
        {
            return false;
        }

        /// <summary>
        /// A component's text is its designator text; SetState_Text below writes the same field.
        /// </summary>
        public override string GetState_Text()
        {
            return designator.GetState_Text();
        }

        public override string GetState_ContextHelpTopicName()
        {
            // Help topics are specific to the library reference, for example the base topic
            // followed by .RES when the library reference is RES.
            return base.GetState_ContextHelpTopicName() + '.' + GetState_LibReference();
        }

        public override void SetState_Text(string value)
        {
            designator.SetState_Text(value ?? string.Empty);
        }

        public override string GetState_IdentifierString()
        {
            return designator.GetState_DisplayString();
        }

        public override void SetState_xSizeySize()
        {
            base.SetState_xSizeySize();
            designator.SetState_xSizeySize();
            comment.SetState_xSizeySize();
        }

        /// <summary>
        /// The mirrored flag is toggled before the base class mirrors the geometry, so calling this
        /// twice restores both flag and geometry.
        /// </summary>
        public override void Mirror(TLocation axisLocation)
        {
            DataObject.SetIsMirrored(!DataObject.GetIsMirrored());
            base.Mirror(axisLocation);
        }

        /// <summary>
        /// After the base reset, an auto-positioned designator goes to the top-left corner of the
        /// bounding rectangle of everything except parameters, parameter set variants and hidden
        /// objects. It is made upright with a matching font direction. OffsetParameters_Default
        /// then runs and may move the designator again.
        /// </summary>
        public override void ResetAllSchParametersPosition()
        {
            base.ResetAllSchParametersPosition();
            //Designator
            if (designator.GetState_Autoposition())
            {
                var rectCalcContainerIterator = new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(
                    TObjectId.eParameter,
                    TObjectId.eSchParameterSetVariant));
                TCoordRect rect = rectCalcContainerIterator.Calculate();
                designator.MoveToXY(rect.Left, rect.Top);
                designator.SetState_Orientation(TRotationBy90.eRotate0);
                designator.UpDateFontFromOrientation();
            }
            OffsetParameters_Default();
        }

        /// <summary>
        /// Looks only at the first level of the current SIM implementation, matching the name while
        /// ignoring case. Returns null when there is no current SIM implementation or no parameter
        /// of that name.
        /// </summary>
        private ISchParameter GetSimulationParameterByName(string name)
        {
            var implementation = GetState_ImplementationCurrentByModelType("SIM") as IDataObjectOwner;
            if (implementation == null)
            {
                return null;
            }

            var iter = new SchIterator(implementation.GetDataObject(), TLookupDepth.eLookupFirstLevel, TObjectId.eParameter);
            return iter.GetObjects<ISchParameter>()
                .FirstOrDefault(p => p.GetState_Name().Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A missing or empty SubKind means no voltage component. Seven SubKind values qualify
        /// outright, compared ignoring case; Generic Editor qualifies only when Spice Prefix is V
        /// or I. Example: SubKind pulse gives true, while Generic Editor with prefix R gives false.
        /// </summary>
        public bool GetState_IsVoltageComponent()
        {
            string subKind = GetSimulationParameterByName("SubKind")?.GetState_Text();
            if (string.IsNullOrEmpty(subKind))
            {
                return false;
            }
            string prefix = GetSimulationParameterByName("Spice Prefix")?.GetState_Text() ?? string.Empty;
            return subKind.Equals("DC Source", StringComparison.OrdinalIgnoreCase) ||
                   subKind.Equals("Exponential", StringComparison.OrdinalIgnoreCase) ||
                   subKind.Equals("Piecewise Linear", StringComparison.OrdinalIgnoreCase) ||
                   subKind.Equals("Pulse", StringComparison.OrdinalIgnoreCase) ||
                   subKind.Equals("Single-Frequency FM", StringComparison.OrdinalIgnoreCase) ||
                   subKind.Equals("Sinusoidal", StringComparison.OrdinalIgnoreCase) ||
                   subKind.Equals("File", StringComparison.OrdinalIgnoreCase) ||
                   (subKind.Equals("Generic Editor", StringComparison.OrdinalIgnoreCase) &&
                    ("V".Equals(prefix, StringComparison.OrdinalIgnoreCase) || "I".Equals(prefix, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Reads the SubKind simulation parameter and returns null when it is missing; the setter
        /// below silently does nothing in that case.
        /// </summary>
        public string GetState_SignalType()
        {
            return GetSimulationParameterByName("SubKind")?.GetState_Text();
        }

        public void SetState_SignalType(string value)
        {
            GetSimulationParameterByName("SubKind")?.SetState_Text(value ?? string.Empty);
        }

        /// <summary>
        /// Moves the component to its next implemented part. The designator is incremented only
        /// when that move did not stay inside the same multi-part component. Example with parts 1
        /// to 3 all implemented: from part 1 to 2 the designator stays U1; from part 3 the search
        /// wraps to 1, prevPartId is larger, so U1 is incremented with incStringA. Single-part
        /// components always get a new designator.
        /// </summary>
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            incStringA = incStringA ?? string.Empty;
            incStringB = incStringB ?? string.Empty;

            int prevPartId = DataObject.GetCurrentPartID();
            int partId = FindNextImplementedPartId(prevPartId, false);
            DataObject.SetCurrentPartID(partId);

            if (!(DataObject.GetPartCount() > 2 && prevPartId < partId && GetState_IsSubPartImplemented(partId)))
            {
                string designatorText = designator.GetState_Text();
                RtUtilEx.GeneralStringInc(ref designatorText, incStringA, removeLeadingZero);
                designator.SetState_Text(designatorText);
            }
        }

        /// <summary>
        /// Cyclic search over part ids 1 to partCount-1. The non-inclusive form starts after
        /// startId; the inclusive form tests startId first. If no part qualifies, the loop stops
        /// once it wraps back to startId and returns it. Example: partCount 4, implemented parts 1
        /// and 3, start 3: part 4 is out of range, so the search wraps to 1, which is implemented
        /// and returned. With partCount 2 and start 1 the search wraps straight back and returns 1.
        /// </summary>
        private int FindNextImplementedPartId(int startId, bool inclusive = false)
        {
            int partId = startId;

            if (inclusive)
            {
                partId = startId - 1;
            }

            bool looped = false;
            do
            {
                partId++;
                if (partId > (DataObject.GetPartCount() - 1))
                {
                    partId = 1;
                    looped = true;
                }

                if (looped && partId == startId)
                {
                    break;
                }
            }
            while (!GetState_IsSubPartImplemented(partId));

            return partId;
        }

        /// <summary>
        /// Inclusive search: the current part is kept when it is implemented in the current display
        /// mode; otherwise the next implemented one becomes current.
        /// </summary>
        public void SetToFirstImplementedSubpart()
        {
            DataObject.SetCurrentPartID(FindNextImplementedPartId(DataObject.GetCurrentPartID(), true));
        }

        public override bool IsEditableInPhysicalDocument()
        {
            return true;
        }

        public override bool CanDragWires()
        {
            return true;
        }

        /// <summary>
        /// The first line holds the object kind and the designator display string. The superscript
        /// is added in parentheses when it differs from the display string and the component is not
        /// compilation-masked. Then come the library reference, a compilation-mask note and the
        /// error string, each on its own line; the error appears only when an error is set to
        /// display and has text.
        /// </summary>
        public override string GetState_PopupString()
        {
            string returnString = Rt_Schematic.Consts.cStringForObjectId[GetState_ObjectId()] + " " + GetState_IdentifierString();
            if (designator.GetState_SuperscriptString().Length != 0 && !string.Equals(designator.GetState_SuperscriptString(), designator.GetState_DisplayString()) && !GetState_CompilationMasked())
            {
                returnString = returnString + " (" + GetState_Designator().GetState_SuperscriptString() + ")";
            }
            returnString = returnString + "\n" + DataObject.GetLibReference();
            if (GetState_CompilationMasked())
            {
                returnString += "\nRemoved by Compilation Mask";
            }
            if (GetState_ErrorKind() != TErrorKind.eError_NoError && GetState_DisplayError() && GetState_ErrorString().Length != 0)
            {
                returnString = returnString + "\n" + GetState_ErrorString();
            }
            return returnString;
        }

        /// <summary>
        /// The dummy parameter attached in HandleBeforeExportEvent for the pre-text-kind format is
        /// detached once writing is done.
        /// </summary>
        public override void HandleAfterExportEvent(Melnotro.Sch.DataModel.Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterExportEvent(schDataEvent);

            switch (schDataEvent.GetVersion())
            {
                case TFileFormatVersion.ePRE_VERSION_TEXTKIND: //v10
                    DataObject.SetDummyParameter(null);
                    break;
            }
        }

        /// <summary>
        /// For the pre-text-kind format, loaded fields move to where the current model keeps them.
        /// The display mode goes into long general field 2, the footprint into a PCBLIB
        /// implementation, and the sheet file name parameter's text into SheetPartFileName. For the
        /// current format, part and display mode counts pass through the NoCheck setters, which
        /// raise them to at least 2 and 1.
        /// </summary>
        public override void HandleAfterImportEvent(Melnotro.Sch.DataModel.Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            switch (schDataEvent.GetVersion())
            {
                case TFileFormatVersion.ePRE_VERSION_TEXTKIND: //v10
                    SetState_LongGeneralField2(DataObject.GetDisplayMode());
                    AddImplementation(DataObject.GetFootprint(), "PCBLIB", DataObject.GetFootprint());
                    SetState_SheetPartFileName(sheetFileNameParameter.GetState_Text());
                    break;
                case TFileFormatVersion.eCURRENT: //v11
                    SetState_PartCount_NoCheck(DataObject.GetPartCount());
                    SetState_DisplayModeCount_NoCheck(DataObject.GetDisplayModeCount());
                    break;
            }
        }

        /// <summary>
        /// Keeps first-level parameters whose names contain neither Text Field nor Comment,
        /// ignoring case; these form the pool for filling unnamed part-field slots.
        /// </summary>
        private List<ISchParameter> GetState_AllParametersWithoutCommentOrTextFields(ISchComponent component)
        {
            List<ISchParameter> parameters = new List<ISchParameter>();

            IEnumerable<ISchParameter> iterator = SchIterator.GetObjects<ISchParameter>(component, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter);
            foreach (ISchParameter parameter in iterator)
            {
                if (!parameter.GetState_Name().Contains("Text Field", StringComparison.OrdinalIgnoreCase) &&
                    !parameter.GetState_Name().Contains("Comment", StringComparison.OrdinalIgnoreCase))
                {
                    parameters.Add(parameter);
                }
            }

            return parameters;
        }
        /// <summary>
        /// For each of the eight slots, a parameter named Part Field followed by the slot number is
        /// used when present. Otherwise the next parameter from the pool whose name lacks Part
        /// Field fills the slot and is removed so it is not used twice. Slots with no candidate are
        /// skipped, so the result can be shorter than eight. Example: no part-field parameters and
        /// a pool of A and B gives the list A, B.
        /// </summary>
        private List<ISchParameter> GetState_AllPartFieldParametersV10(ISchComponent component)
        {
            List<ISchParameter> partParameters = new List<ISchParameter>();

            List<ISchParameter> otherParameters = GetState_AllParametersWithoutCommentOrTextFields(component);

            for (int j = 0; j < MaxPartFieldCount; j++)
            {
                ISchParameter partFieldParameter = component.GetState_ParameterByName($"Part Field {j}");
                if (partFieldParameter != null)
                {
                    partParameters.Add(partFieldParameter);
                }
                else
                {
                    for (int k = 0; k < otherParameters.Count; k++)
                    {
                        if (!otherParameters[k].GetState_Name().Contains("Part Field", StringComparison.OrdinalIgnoreCase))
                        {
                            partParameters.Add(otherParameters[k]);
                            otherParameters.RemoveAt(k);
                            break;
                        }
                    }
                }
            }

            return partParameters;
        }

        public override void HandleBeforeExportEvent(Melnotro.Sch.DataModel.Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            base.HandleBeforeExportEvent(schDataEvent);

            switch (schDataEvent.GetVersion())
            {
                case TFileFormatVersion.ePRE_VERSION_TEXTKIND: //v10
                    // The footprint field is cleared first so a component without a current PCBLIB
                    // implementation exports an empty footprint.
                    DataObject.SetFootprint(string.Empty);
                    var implementation = GetState_ImplementationCurrentByModelType("PCBLIB");
                    if (implementation != null)
                    {
                        DataObject.SetFootprint(implementation.GetState_ModelName());
                    }

                    // The export parameter list is rebuilt from scratch with at most eight
                    // part-field parameters. When fewer exist, a hidden dummy parameter is
                    // attached at the component location, and HandleAfterExportEvent removes it
                    // again.
                    DataObject.GetParameterList().Clear();
                    var partParameters = GetState_AllPartFieldParametersV10(this);

                    int count = Math.Min(MaxPartFieldCount, partParameters.Count);
                    var paramList = DataObject.GetParameterList();
                    for (int j = 0; j < count; j++)
                    {
                        paramList.Add((partParameters[j] as IDataObjectOwner)?.GetDataObject());
                    }

                    if (count < MaxPartFieldCount)
                    {
                        SchParameter dummyParam = SchParameter.Create();
                        DataObject.SetDummyParameter(dummyParam.DataObject);
                        dummyParam.SetState_Location(GetState_Location());
                        dummyParam.SetState_IsHidden(true);
                    }
                    // The sheet file name parameter carries the sheet part file name and is hidden
                    // when that name is empty or the single character *.
                    string fileName = GetState_SheetPartFileName();
                    sheetFileNameParameter.SetState_Text(fileName);
                    sheetFileNameParameter.SetState_IsHidden(string.IsNullOrEmpty(fileName) || fileName.Equals("*", StringComparison.Ordinal));
                    sheetFileNameParameter.SetState_Location(GetState_Location());
                    break;
                case TFileFormatVersion.eCURRENT: //v11
                    // The current format stores the all-pin count, so it is computed here if that
                    // has not happened yet.
                    UpdateAllPinCount();
                    break;
            }
        }

        public override void HandleBeforeImportEvent(Melnotro.Sch.DataModel.Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            base.HandleBeforeImportEvent(schDataEvent);

            switch (schDataEvent.GetVersion())
            {
                // Pre-creates eight string parameters, Part Field 1 to Part Field 8, with general
                // fields 101 to 108. They are added to both the data parameter list and the
                // component before reading starts.
                case TFileFormatVersion.ePRE_VERSION_TEXTKIND: //v10
                    DataObject.GetParameterList().Clear();
                    for (int j = 0; j < MaxPartFieldCount; j++)
                    {
                        var p = ObjectsFactory.Instance.CreateObjectById(TObjectId.eParameter) as SchParameter;
                        DataObject.GetParameterList().Add(p.DataObject);
                        p.SetState_ParamType(TParameterType.eParameterType_String);
                        p.SetState_Name($"Part Field {(j + 1)}");
                        p.SetState_GeneralField((ushort)(100 + j + 1));
                        AddContainedObject(p);
                    }
                    break;
            }
        }

        /// <summary>
        /// No-op when the mode does not change. Otherwise the designator superscript is rebuilt,
        /// because ShowPartIdSuffix depends on which parts are implemented in the new mode.
        /// </summary>
        public void SetState_DisplayMode(byte value)
        {
            if (DataObject.GetDisplayMode() != value)
            {
                DataObject.SetDisplayModeWithCheck(value);
                designator.SetState_SuperscriptString(FullPartDesignator(GetState_CurrentPartID()));
            }
        }

        public void SetState_DisplayModeCount_Check(int value)
        {
            if (DataObject.GetDisplayMode() < value)
            {
                DataObject.SetDisplayModeCount((byte)value);
            }
        }

        public void SetState_ShowHiddenPins(bool value)
        {
            DataObject.SetShowHiddenPins(value);
        }

        public void SetState_DisplayFieldNames(bool value)
        {
            DataObject.SetDisplayFieldNames(value);
        }

        /// <summary>
        /// Ids outside 1 to partCount-1 are ignored. Example: with partCount 4, 3 is accepted while
        /// 4 and 0 are not.
        /// </summary>
        public void SetState_CurrentPartID(int value)
        {
            if (value >= 1 & value < DataObject.GetPartCount())
            {
                DataObject.SetCurrentPartID(value);
            }
        }

        /// <summary>
        /// The new count is accepted only if it is larger than the current part id, so the current
        /// part stays in range. Example: with current part 3, a count of 3 is rejected and 4 is
        /// accepted.
        /// </summary>
        public void SetState_PartCount_CheckValidity(int value)
        {
            if (DataObject.GetCurrentPartID() < value)
            {
                DataObject.SetPartCount(value);
            }
        }

        /// <summary>
        /// The public count excludes part 0, so 1 is added before the validity check;
        /// GetState_PartCountNoPart0 subtracts it again.
        /// </summary>
        public void SetState_PartCountNoPart0(int value)
        {
            SetState_PartCount_CheckValidity(value + 1);
        }

        /// <summary>
        /// The requested orientation is combined with the current one by RotateRight. For a
        /// mirrored component the resulting step is mirrored before rotating about the component
        /// location, since DoRotateBy90 subtracts steps when mirrored.
        /// </summary>
        public virtual void SetState_Orientation(TRotationBy90 value)
        {
            TRotationBy90 orientation = value.RotateRight(DataObject.GetOrientation());
            TRotationBy90 mirroredOrientation = DataObject.GetIsMirrored() ? orientation.Mirror() : orientation;
            RotateBy90(GetState_Location(), mirroredOrientation);
        }

        public void SetState_DesignatorLocked(bool value)
        {
            DataObject.SetDesignatorLocked(value);
        }

        public void SetState_PartIdLocked(bool value)
        {
            DataObject.SetPartIdLocked(value);
        }

        /// <summary>
        /// Primitive accessibility is refreshed right away so pins become movable or fixed
        /// according to the new flag.
        /// </summary>
        public void SetState_PinsMoveable(bool value)
        {
            DataObject.SetPinsMoveable(value);
            UpdatePrimitivesAccessibility();
        }

        public void SetState_PinColor(uint value)
        {
            DataObject.SetPinColor(value);
        }

        public void SetState_OverideColors(bool value)
        {
            DataObject.SetOverideColors(value);
        }

        public void SetState_IsMirrored(bool value)
        {
            DataObject.SetIsMirrored(value);
        }

        public void SetState_ShowHiddenFields(bool value)
        {
            DataObject.SetShowHiddenFields(value);
        }

        public void SetState_ComponentKind(TComponentKind value)
        {
            DataObject.SetComponentKind(value);
        }

        public void SetState_LibraryPath(string value)
        {
            DataObject.SetLibraryPath(value ?? string.Empty);
        }

        public void SetState_SourceLibraryName(string value)
        {
            DataObject.SetSourceLibraryName(value ?? string.Empty);
        }

        public void SetState_LibReference(string value)
        {
            DataObject.SetLibReference(value ?? string.Empty);
        }

        public void SetState_SheetPartFileName(string value)
        {
            DataObject.SetSheetPartFileName(value ?? string.Empty);
        }

        public void SetState_TargetFileName(string value)
        {
            DataObject.SetTargetFileName(value ?? string.Empty);
        }

        public void SetState_ComponentDescription(string value)
        {
            DataObject.SetComponentDescription(value ?? string.Empty);
        }

        public void SetState_AliasAsText(string value)
        {
            DataObject.GetAliasList().SetCommaText(value ?? string.Empty);
        }

        public void SetState_AliasAt(int idx, string value)
        {
            DataObject.GetAliasList().SetValue(idx, value ?? string.Empty);
        }

        public void SetState_FilePosition(int value)
        {
            DataObject.SetFilePosition(value);
        }

        /// <summary>
        /// Key order matters: table, description and design item id are applied first, then models,
        /// then display modes from referenced symbols, then user parameters. A user parameter named
        /// Comment therefore overrides any earlier comment text.
        /// </summary>
        public void SetState_FromDatabaseParameters(string parametersString)
        {
            var pairs = ParameterUtils.ParseParametersStateString(parametersString ?? string.Empty);

            if (pairs.TryGetValue("DatabaseTableName", out var v))
            {
                DataObject.SetDatabaseTableName(v);
            }
            if (pairs.TryGetValue("Description", out v))
            {
                DataObject.SetComponentDescription(v);
            }
            if (pairs.TryGetValue("DesignItemId", out v))
            {
                DataObject.SetDesignItemId(v);
            }

            SetState_FromModelParameters(pairs);
            SetState_FromDisplayModeParameters(pairs);
            SetState_FromUserParameters(pairs);
        }

        /// <summary>
        /// Overwrites sheetParam with libParam while keeping chosen sheet-side properties.
        /// Location, orientation, justification, autoposition and read-only state are kept when
        /// preserveParameterLocations is set; name display and hidden state when
        /// preserveParameterVisibility is set. Saved values are written back only for the flags
        /// that are set, so the initial values of the locals are never applied.
        /// </summary>
        private void UpdateParamBetweenSheetAndLibrary(bool preserveParameterLocations, ISchParameter sheetParam, bool preserveParameterVisibility, ISchParameter libParam)
        {
            TLocation location = new TLocation();
            TRotationBy90 rotation = TRotationBy90.eRotate0;
            TTextJustification justification = TTextJustification.eLeft;
            bool autoPosition = false;
            TParameter_ReadOnlyState readOnlyState = TParameter_ReadOnlyState.eReadOnly_None;
            bool showName = false;
            bool isHidden = false;
            if (preserveParameterLocations)
            {
                location = sheetParam.GetState_Location();
                rotation = sheetParam.GetState_Orientation();
                justification = sheetParam.GetState_Justification();
                autoPosition = sheetParam.GetState_Autoposition();
                readOnlyState = sheetParam.GetState_ReadOnlyState();
            }
            if (preserveParameterVisibility)
            {
                showName = sheetParam.GetState_ShowName();
                isHidden = sheetParam.GetState_IsHidden();
            }
            libParam.I_CopyTo_KeepOriginal(sheetParam);
            if (preserveParameterLocations)
            {
                sheetParam.SetState_Location(location);
                sheetParam.SetState_Orientation(rotation);
                sheetParam.SetState_Justification(justification);
                sheetParam.SetState_Autoposition(autoPosition);
                sheetParam.SetState_ReadOnlyState(readOnlyState);
            }
            if (preserveParameterVisibility)
            {
                sheetParam.SetState_ShowName(showName);
                sheetParam.SetState_IsHidden(isHidden);
            }
        }

        /// <summary>
        /// Model entries are read as ModelType0, ModelType1 and so on, stopping at the first
        /// missing index; an index without a ModelName is skipped. A new implementation is added,
        /// made current and locked as database-sourced only when none with that name and type
        /// exists, and it receives the whole parameter string with its index. Existing matches are
        /// just locked. The current list is rebuilt once at the end, only if something was added.
        /// </summary>
        private void SetState_FromModelParameters(Dictionary<string, string> parameters)
        {
            SafeInterfaceList implList = new SafeInterfaceList(null);
            bool addedCurrentImp = false;
            for (int i = 0; parameters.TryGetValue($"ModelType{i}", out var modelType); i++)
            {
                if (parameters.TryGetValue($"ModelName{i}", out var modelName))
                {
                    GetState_ImplementationsByModelNameAndType(implList, modelName, modelType);

                    if (implList.GetCount_ISafeInterfaceList() == 0)
                    {
                        IImplementation implementation = AddImplementation(modelName, modelType, string.Empty);
                        implementation.SetState_IsCurrent(true);
                        addedCurrentImp = true;
                        implementation.LockDatabaseImplementation();
                        string parametersString = ParameterUtils.JoinParametersIntoString(parameters);
                        implementation.SetState_FromDatabaseParameters(this, parametersString);
                        implementation.SetState_FromDesignLibraryParameters(this, parametersString, i);
                        implementation.SetState_FromGUIDParameters(this, parametersString, i);
                    }
                    else
                    {
                        foreach (IImplementation impl in SafeInterfaceList.GetItems<IImplementation>(implList))
                        {
                            impl.LockDatabaseImplementation();
                        }
                    }
                }
            }

            if (addedCurrentImp)
            {
                RebuildCurrentImplementationsList();
            }
        }

        /// <summary>
        /// Each DisplayModeLibRef/DisplayModeLibName pair loads a symbol and appends its display
        /// modes; a symbol that fails to load is skipped. The display mode selected before the loop
        /// is set again at the end.
        /// </summary>
        private void SetState_FromDisplayModeParameters(Dictionary<string, string> parameters)
        {
            byte currentMode = DataObject.GetDisplayMode();
            for (int i = 0; parameters.TryGetValue($"DisplayModeLibRef{i}", out var libRef); i++)
            {
                if (parameters.TryGetValue($"DisplayModeLibName{i}", out var libName))
                {
                    ISchComponent component =
                        SchLibQuickReader.CreateAndLoadComponentFromLibrary(libRef, libName);

                    if (component != null)
                    {
                        AddDisplayModesFromReference_Symbol(component);
                    }
                }
            }
            DataObject.SetDisplayMode(currentMode);
        }

        /// <summary>
        /// Parameters are read as ParameterName0, ParameterName1 and so on until the first missing
        /// name; an index without a value is skipped. A parameter is visible only when its
        /// ParameterVisible key exists and converts to true.
        /// </summary>
        private void SetState_FromUserParameters(Dictionary<string, string> parameters)
        {
            for (int i = 0; parameters.TryGetValue($"ParameterName{i}", out var parameterName); i++)
            {
                if (parameters.TryGetValue($"ParameterValue{i}", out var parameterValue))
                {
                    bool visible = parameters.TryGetValue($"ParameterVisible{i}", out var v) && DelphiUtils.StrToBool(v);
                    SetState_FromUserParameter(parameterName, parameterValue, visible);
                }
            }
        }

        /// <summary>
        /// The name Comment, in any case, targets the comment field, whose visibility is always
        /// updated. For other names, visibility is set only when the parameter is created; an
        /// existing parameter just receives the new text.
        /// </summary>
        internal void SetState_FromUserParameter(string parameterName, string parameterValue, bool isVisible)
        {
            if (parameterName.Equals("Comment", StringComparison.OrdinalIgnoreCase))
            {
                comment.SetState_IsHidden(!isVisible);
                comment.SetState_Text(parameterValue);
            }
            else
            {
                var param =
                    GetState_ParameterByName(parameterName);
                if (param == null)
                {
                    param = AddParameter(TParameterType.eParameterType_String, parameterName, parameterValue);
                    param.SetState_IsHidden(!isVisible);
                }
                else
                {
                    param.SetState_Text(parameterValue);
                }
            }
        }

        /// <summary>
        /// Same pattern as SetState_FromDatabaseParameters, but with identity and GUID keys and
        /// without display modes. SymbolName maps to the library reference.
        /// </summary>
        public void SetState_FromDesignLibraryParameters(string parametersString)
        {
            var parameters = ParameterUtils.ParseParametersStateString(parametersString ?? string.Empty);
            if (parameters.TryGetValue("DesignItemId", out var v))
            {
                DataObject.SetDesignItemId(v);
            }
            if (parameters.TryGetValue("SymbolName", out v))
            {
                DataObject.SetLibReference(v);
            }
            if (parameters.TryGetValue("Description", out v))
            {
                DataObject.SetComponentDescription(v);
            }
            if (parameters.TryGetValue("VaultGUID", out v))
            {
                DataObject.SetVaultGUID(v);
            }
            if (parameters.TryGetValue("ItemGUID", out v))
            {
                DataObject.SetItemGUID(v);
            }
            if (parameters.TryGetValue("RevisionGUID", out v))
            {
                DataObject.SetRevisionGUID(v);
            }
            if (parameters.TryGetValue("SymbolVaultGUID", out v))
            {
                DataObject.SetSymbolVaultGUID(v);
            }
            if (parameters.TryGetValue("SymbolItemGUID", out v))
            {
                DataObject.SetSymbolItemGUID(v);
            }
            if (parameters.TryGetValue("SymbolRevisionGUID", out v))
            {
                DataObject.SetSymbolRevisionGUID(v);
            }
            if (parameters.TryGetValue("GenericComponentTemplateGuid", out v))
            {
                DataObject.SetGenericComponentTemplateGuid(v);
            }

            SetState_FromModelParameters(parameters);
            SetState_FromUserParameters(parameters);
        }

        public void SetState_DatabaseTableName(string value)
        {
            DataObject.SetDatabaseTableName(value ?? string.Empty);
        }

        public void SetState_SmartUpdateParams(bool value)
        {
            smartUpdateParams = value;
        }

        public byte GetState_DisplayMode()
        {
            return DataObject.GetDisplayMode();
        }

        public int GetState_DisplayModeCount()
        {
            return DataObject.GetDisplayModeCount();
        }

        public bool GetState_ShowHiddenPins()
        {
            return DataObject.GetShowHiddenPins();
        }

        public bool GetState_DisplayFieldNames()
        {
            return DataObject.GetDisplayFieldNames();
        }

        public int GetState_CurrentPartID()
        {
            return DataObject.GetCurrentPartID();
        }

        public int GetState_PartCount()
        {
            return DataObject.GetPartCount();
        }

        /// <summary>
        /// Part count without slot 0, so a single-part component with a count of 2 reports 1.
        /// </summary>
        public int GetState_PartCountNoPart0()
        {
            return DataObject.GetPartCount() - 1;
        }

        public TRotationBy90 GetState_Orientation()
        {
            return DataObject.GetOrientation();
        }

        public bool GetState_DesignatorLocked()
        {
            return DataObject.GetDesignatorLocked();
        }

        public bool GetState_PartIdLocked()
        {
            return DataObject.GetPartIdLocked();
        }

        public bool GetState_PinsMoveable()
        {
            return DataObject.GetPinsMoveable();
        }

        public uint GetState_PinColor()
        {
            return DataObject.GetPinColor();
        }

        public bool GetState_OverideColors()
        {
            return DataObject.GetOverideColors();
        }

        public bool GetState_IsMirrored()
        {
            return DataObject.GetIsMirrored();
        }

        public bool GetState_ShowHiddenFields()
        {
            return DataObject.GetShowHiddenFields();
        }

        public TComponentKind GetState_ComponentKind()
        {
            return DataObject.GetComponentKind();
        }

        public string GetState_LibraryPath()
        {
            return DataObject.GetLibraryPath();
        }

        public string GetState_SourceLibraryName()
        {
            return DataObject.GetSourceLibraryName();
        }

        public string GetState_LibReference()
        {
            return DataObject.GetLibReference();
        }

        public string GetState_SheetPartFileName()
        {
            return DataObject.GetSheetPartFileName();
        }

        public string GetState_TargetFileName()
        {
            return DataObject.GetTargetFileName();
        }

        public string GetState_ComponentDescription()
        {
            return DataObject.GetComponentDescription();
        }

        public string GetState_AliasAsText()
        {
            return DataObject.GetAliasList().GetCommaText();
        }

        public int GetState_AliasCount()
        {
            return DataObject.GetAliasList().GetCount();
        }

        public string GetState_AliasAt(int i)
        {
            return DataObject.GetAliasList().GetValue(i);
        }

        public int GetState_FilePosition()
        {
            return DataObject.GetFilePosition();
        }

        public string GetState_ConfiguratorName()
        {
            string configuratorNameParamName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Configuratorname];
            return GetState_ParameterByName(configuratorNameParamName)?.GetState_Text() ?? string.Empty;
        }

        public ISch_Designator GetState_SchDesignator()
        {
            return designator;
        }

        public ISch_Parameter GetState_SchComment()
        {
            return comment;
        }

        public string GetState_DatabaseLibraryName()
        {
            return DataObject.GetSourceLibraryName();
        }

        public string GetState_DatabaseTableName()
        {
            return DataObject.GetDatabaseTableName();
        }

        /// <summary>
        /// Unmanaged means the item GUID is empty; the vault and revision GUIDs are not consulted.
        /// </summary>
        public bool GetState_IsUnmanaged()
        {
            return string.IsNullOrEmpty(DataObject.GetItemGUID());
        }

        public bool GetState_HasOnlyCurrentPartInfo()
        {
            return DataObject.GetHasOnlyCurrentPartInfo();
        }

        public string GetState_SaveItemGUID()
        {
            return saveItemGuid;
        }

        public string GetState_SaveVaultGUID()
        {
            return saveVaultGuid;
        }

        public bool GetState_SmartUpdateParams()
        {
            return smartUpdateParams;
        }

        public void Alias_Add(string s)
        {
            DataObject.GetAliasList().Add(s ?? string.Empty);
        }

        public void Alias_Remove(string s)
        {
            DataObject.GetAliasList().Remove(s ?? string.Empty);
        }

        public void Alias_Delete(int i)
        {
            DataObject.GetAliasList().Delete(i);
        }

        public void Alias_Clear()
        {
            DataObject.GetAliasList().Clear();
        }

        /// <summary>
        /// A count of 1 is raised straight to 3; any other count grows by one. The new last part
        /// becomes current. Example: count 3 with parts 1 and 2 becomes 4, and part 3 is selected.
        /// </summary>
        public void AddPart()
        {
            if (DataObject.GetPartCount() == 1)
            {
                DataObject.SetPartCount(3);
            }
            else
            {
                DataObject.SetPartCount(DataObject.GetPartCount()+1);
            }
            DataObject.SetCurrentPartID(DataObject.GetPartCount() - 1);
        }

        public void AddDisplayMode()
        {
            DataObject.AddDisplayMode();
        }

        /// <summary>
        /// Primitives of the deleted part are removed, and those of later parts are renumbered down
        /// by one; part 0 primitives are untouched. The current part id drops by one whenever it is
        /// above 1, and the count shrinks by one. Example: deleting part 2 of count 4 moves part 3
        /// primitives to part 2 and a current part 3 to 2.
        /// </summary>
        public void DeletePart(int partId)
        {
            IEnumerable<IGraphicalObject> iterator = SchIterator.GetObjects<IGraphicalObject>(DataObject, TLookupDepth.eLookupFirstLevel, SchDataConsts.SpatialObjectSet);
            foreach (IGraphicalObject primitive in iterator)
            {
                int primitivePartId = primitive.GetState_OwnerPartId();
                if (primitivePartId == partId)
                {
                    RemoveContainedObject(primitive);
                }
                else if (primitivePartId > partId)
                {
                    primitive.SetState_OwnerPartId(primitivePartId - 1);
                }
            }

            if (DataObject.GetCurrentPartID() > 1)
            {
                DataObject.SetCurrentPartID(DataObject.GetCurrentPartID()-1);
            }

            DataObject.SetPartCount(DataObject.GetPartCount()-1);
        }

        /// <summary>
        /// Same renumbering scheme as DeletePart, but by display mode. Parameters and parameter set
        /// variants are excluded from the scan, so they keep their stored mode.
        /// </summary>
        public void DeleteDisplayMode(byte mode)
        {
            var spatialIterator = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel);
            spatialIterator.AddObjectIdFilter(IteratorHelper.SpatialObjectsExcept(TObjectId.eSchParameterSetVariant, TObjectId.eParameter));
            IEnumerable<IGraphicalObject> iterator = spatialIterator.GetObjects<IGraphicalObject>();
            foreach (IGraphicalObject primitive in iterator)
            {
                byte primitiveMode = primitive.GetState_OwnerPartDisplayMode();
                if (primitiveMode == mode)
                {
                    RemoveContainedObject(primitive);
                }
                else if (primitiveMode > mode)
                {
                    primitive.SetState_OwnerPartDisplayMode((byte)(primitiveMode - 1));
                }
            }

            if (DataObject.GetDisplayMode() > 0)
            {
                DataObject.SetDisplayMode((byte)(DataObject.GetDisplayMode()-1));
            }

            DataObject.SetDisplayModeCount((byte)(DataObject.GetDisplayModeCount() - 1));
        }

        /// <summary>
        /// When bits are given, they start all set, and the bit of every original mode that gets
        /// deleted is cleared. The loop stops once one mode is left, so the last mode is never
        /// deleted. After a deletion the next mode slides into the same index, so mode advances
        /// only when a mode is kept, while bitIndex advances every pass and tracks the original
        /// index. Example: three modes with mode 1 empty end as two modes with bits 1, 0, 1.
        /// </summary>
        public void PurgeUnusedDisplayModes(IBits bits)
        {
            int bitIndex = 0;
            if (bits != null)
            {
                var displayModeCount = DataObject.GetDisplayModeCount();
                bits.SetSize(displayModeCount);
                if (displayModeCount > 0)
                {
                    bitIndex = 0;
                    while (bitIndex < displayModeCount)
                    {
                        bits.SetBit(bitIndex, true);
                        bitIndex++;
                    }
                }
            }

            var iterator = GetSpatialIterator(TLookupDepth.eLookupFirstLevel);
            byte mode = 0;
            while ((DataObject.GetDisplayModeCount() > 1) && (mode <= (DataObject.GetDisplayModeCount()-1)))
            {
                int primitiveCount = 0;
                foreach (SchBasicContainer primitive in iterator)
                {
                    if (primitive is IGraphicalObject gfxObject && gfxObject.GetState_OwnerPartDisplayMode() == mode)
                    {
                        primitiveCount++;
                        break;
                    }
                }

                if (primitiveCount == 0)
                {
                    DeleteDisplayMode(mode);
                    bits?.SetBit(bitIndex, false);
                }
                else
                {
                    mode++;
                }

                bitIndex++;
            }
        }

        /// <summary>
        /// Takes the naming method and separator from the global preferences and the suffix
        /// decision from the component's own ShowPartIdSuffix.
        /// </summary>
        public string FullPartDesignator(int partId)
        {
            return CalculatePartDesignator(designator, DataObject.GetPartCount(), partId,
                Preferences.Preferences.Instance.Get_MultiPartNamingMethod(),
                Preferences.Preferences.Instance.Get_MultiPartSeparator(),
                ShowPartIdSuffix());
        }

        /// <summary>
        /// Returns whether or not the desginator part id suffix should be shown.
        /// Should only return true if multipart component that has more than one
        /// implemented subpart in the current display mode.
        /// </summary>
        public virtual bool ShowPartIdSuffix()
        {
            return IsMultiPartComponent() && this.ImplementedSubPartsByDisplayMode.TryGetValue(DataObject.GetDisplayMode(), out HashSet<int> subParts) && subParts.Count > 1;
        }

        /// <summary>
        /// Returns whether or not the subpart is implemented in the component.
        /// </summary>
        /// <param name="subPartId">The subpart id.</param>
        /// <returns>Whether or not the subpart is implemented in the component.</returns>
        public bool GetState_IsSubPartImplemented(int subPartId)
        {
            return GetState_IsSubPartImplementedForDisplayMode(subPartId, DataObject.GetDisplayMode());
        }

        /// <summary>
        /// Single-part components treat every id as implemented. For multi-part components the id
        /// must appear in the cached set for that display mode, so a mode without primitives gives
        /// false.
        /// </summary>
        public bool GetState_IsSubPartImplementedForDisplayMode(int subPartId, int displayMode)
        {
            if (!IsMultiPartComponent())
            {
                return true;
            }

            return this.ImplementedSubPartsByDisplayMode.TryGetValue(displayMode, out HashSet<int> subParts) && subParts.Contains(subPartId);
        }

        /// <summary>
        /// Gets the subparts from the component's primitives and stuffs them into
        /// a dictionary keyed by the display mode.
        /// </summary>
        /// <returns>A dictionary of all of the subparts in the component
        /// keyed by display mode.</returns>
        private Dictionary<int,HashSet<int>> CalculateImplementedSubParts()
        {
            // Collects, per display mode, the owner part ids of first-level graphical data
            // objects, skipping ids that MultiPartUtils.IsSpecialSubPartId marks as special.
            // Example: primitives on part 1 mode 0, part 2 mode 0 and part 1 mode 1 map mode 0 to
            // {1, 2} and mode 1 to {1}. Single-part components get an empty map.
            var subPartsByDisplayMode = new Dictionary<int, HashSet<int>>();

            if (!IsMultiPartComponent())
            {
                return subPartsByDisplayMode;
            }

            var iterator = new SchDataIterator();
            iterator.SetContainer(DataObject);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            IEnumerable<ISchDataGraphicalObject> allPrimitives = iterator.GetObjects<ISchDataGraphicalObject>();
            foreach (ISchDataGraphicalObject graphicalPrimitive in allPrimitives)
            {
                int primitiveOwnerPartId = graphicalPrimitive.GetOwnerPartId();
                if (MultiPartUtils.IsSpecialSubPartId(primitiveOwnerPartId))
                {
                    continue;
                }

                subPartsByDisplayMode.GetOrCreate((int)graphicalPrimitive.GetOwnerPartDisplayMode())
                    .Add(primitiveOwnerPartId);
            }

            return subPartsByDisplayMode;
        }

        /// <summary>
        /// Sets the current part without the range check that SetState_CurrentPartID applies.
        /// </summary>
        public void SetState_CurrentPartID_NoCheck(int value)
        {
            DataObject.SetCurrentPartID(value);
        }

        /// <summary>
        /// There is no upper check, but counts below 2 are raised to 2 so slot 0 plus one part
        /// always exists.
        /// </summary>
        public void SetState_PartCount_NoCheck(int partCount)
        {
            DataObject.SetPartCount(partCount);
            if (DataObject.GetPartCount() < 2)
            {
                DataObject.SetPartCount(2);
            }
        }

        /// <summary>
        /// The value is cast to a byte, then raised to 1 if the result is below that.
        /// </summary>
        public void SetState_DisplayModeCount_NoCheck(int count)
        {
            DataObject.SetDisplayModeCount((byte)count);
            if (DataObject.GetDisplayModeCount() < 1)
            {
                DataObject.SetDisplayModeCount(1);
            }
        }

        /// <summary>
        /// Adds as many display modes as the source has, then copies each of the source's
        /// first-level graphical objects with its display mode shifted past the existing ones.
        /// Example: this component has 2 modes and the source 2, so the count becomes 4 and a
        /// source primitive in mode 1 lands in mode 3.
        /// </summary>
        public void AddDisplayModesFromReference_Symbol(ISchComponent component)
        {
            int displayCount = DataObject.GetDisplayModeCount();
            while (DataObject.GetDisplayModeCount() < displayCount + component.GetState_DisplayModeCount())
            {
                AddDisplayMode();
            }

            var iter = new SchIterator(component, TLookupDepth.eLookupFirstLevel);
            foreach (SchBasicContainer schObj in iter)
            {
                if (schObj.I_Replicate_ForgetOriginal() is IGraphicalObject gfxObject)
                {
                    gfxObject.SetState_OwnerPartDisplayMode((byte)(gfxObject.GetState_OwnerPartDisplayMode() + displayCount));
                    AddContainedObject(gfxObject);
                }
            }
        }

        /// <summary>
        /// Finds the next implemented part after the current one, wrapping from partCount-1 back to
        /// 1. Returns null when the count is 1 or less, or when the search comes back to the
        /// current part. Example: partCount 4, current part 3 and part 1 implemented gives 1.
        /// </summary>
        private int? GetIncrementedPartID()
        {
            int partCount = GetState_PartCount();

            if (partCount <= 1)
            {
                return null;
            }
            int curPartId = GetState_CurrentPartID();
            int maxPartId = curPartId;

            do
            {
                maxPartId = (maxPartId + 1) < partCount ? maxPartId + 1 : 1;
            }
            while (!GetState_IsSubPartImplemented(maxPartId) && maxPartId != curPartId);

            if (maxPartId != curPartId)
            {
                return maxPartId;
            }

            return null;
        }

        public bool GetState_CanIncrementCurrentPartID()
        {
            int? maxPartId = GetIncrementedPartID();
            return maxPartId != null && GetState_IsSubPartImplemented(maxPartId.Value);
        }

        /// <summary>
        /// Begin and end modify messages bracket the change so listeners see it as one edit; the
        /// finally block sends the end message even if the setter throws. The redraw follows after
        /// the end message.
        /// </summary>
        public void IncrementCurrentPartID()
        {   
            int? maxPartId = GetIncrementedPartID();
            if (maxPartId == null)
            {
                return;
            }

            IRobotManager robotManager = IoCProvider.Resolve<IRobotManager>();
            robotManager.BroadcastBeginModifyMessage(this);
            try
            {
                SetState_CurrentPartID(maxPartId.Value);
            }
            finally
            {
                robotManager.BroadcastEndModifyMessage(this);
            }
            GraphicallyInvalidate();
        }

        /// <summary>
        /// Only first-level objects of the component's pin type are counted. Pins matching the
        /// predicate are left in tmpPinList for GetState_Pins_Pin.
        /// </summary>
        private int GetStatePinsFor_Count(Func<ISchPin, bool> predicate)
        {
            tmpPinList.Clear();

            IEnumerable<ISchPin> iterator = SchIterator.GetObjects<ISchPin>(DataObject, TLookupDepth.eLookupFirstLevel, new TObjectSet(GetPinType()));
            foreach (ISchPin pin in iterator)
            {
                if (predicate(pin))
                {
                    tmpPinList.Add(pin);
                }
            }

            return tmpPinList.Count;
        }

        public int GetState_PinsForAllParts_ForCurrentMode_Count()
        {
            return GetStatePinsFor_Count(pin => pin.GetState_OwnerPartDisplayMode() == DataObject.GetDisplayMode());
        }

        public int GetState_PinsForPart_ForCurrentMode_Count(int partId)
        {
            return GetStatePinsFor_Count(pin => pin.GetState_OwnerPartDisplayMode() == DataObject.GetDisplayMode()
                && pin.GetState_OwnerPartId() == partId);
        }

        public int GetState_PinsForPartId_ForMode_Count(int partId, byte mode)
        {
            return GetStatePinsFor_Count(pin => pin.GetState_OwnerPartDisplayMode() == mode
                && pin.GetState_OwnerPartId() == partId);
        }

        public int GetState_PinsByDesignator_ForAllModes_Count(string pinDesignator)
        {
            return GetStatePinsFor_Count(pin => string.Equals(pin.GetState_Designator(), pinDesignator ?? string.Empty, StringComparison.OrdinalIgnoreCase));
        }

        public int GetState_PinsForAllParts_ForMode_Count(byte mode)
        {
            return GetStatePinsFor_Count(pin => pin.GetState_OwnerPartDisplayMode() == mode);
        }

        /// <summary>
        /// Indexes the list from the most recent count call; an index at or beyond that count
        /// throws.
        /// </summary>
        public ISchPin GetState_Pins_Pin(int index)
        {
            return tmpPinList[index];
        }

        /// <summary>
        /// This designator lookup uses the dictionary's default comparer, so it is case-sensitive,
        /// unlike GetState_PinsByDesignator_ForAllModes_Count, which ignores case. A null
        /// designator is looked up as an empty string.
        /// </summary>
        public ISchPin GetState_PinByDesignator_ForCurrentMode(string pinDesignator)
        {
            ISchPin pin = null;
            GetState_PinsForAllParts_ForCurrentMode().TryGetValue(pinDesignator ?? string.Empty, out pin);
            return pin;
        }

        /// <summary>
        /// Keyed by pin designator. When two matching pins share a designator, the later one
        /// replaces the earlier, so the dictionary can hold fewer entries than there are pins.
        /// </summary>
        private Dictionary<string, ISchPin> GetState_PinsForAllParts(Func<ISchPin, bool> predicate)
        {
            var pinsForCurrentMode = new Dictionary<string, ISchPin>();
            var iter = SchIterator.GetObjects<ISchPin>(DataObject, TLookupDepth.eLookupFirstLevel, new TObjectSet(GetPinType()));

            foreach (ISchPin pin in iter)
            {
                if (predicate(pin))
                {
                    pinsForCurrentMode[pin.GetState_Designator()] = pin;
                }
            }
            return pinsForCurrentMode;
        }

        private Dictionary<string, ISchPin> GetState_PinsForAllParts_ForCurrentMode()
        {
            return GetState_PinsForAllParts(pin => pin.GetState_OwnerPartDisplayMode() == DataObject.GetDisplayMode());
        }

        public void SetHiddenNetForHiddenPins()
        {
            DataObject.SetHiddenNetForHiddenPins();
        }

        /// <summary>
        /// Returns, as text, the smallest non-negative integer not used as a designator by a pin of
        /// the current display mode. Example: existing designators 0, 1 and 3 give 2; designators
        /// such as A1 never block a number.
        /// </summary>
        public string GetState_NewPinDesignator()
        {
            GetState_PinsForAllParts_ForCurrentMode_Count(); //recount / refresh temp pin list
            var existingDesignators = new HashSet<string>(this.tmpPinList.Select(p => p.GetState_Designator()));
            int i = 0;

            while (existingDesignators.Contains(i.ToString()))
            {
                i++;
            }

            return i.ToString();
        }

        /// <summary>
        /// The component's own flag is the default. While the component sits in a schematic
        /// library, the library's setting replaces it. The first time the container turns out to be
        /// something else, checkedInLibAndNot is set and later calls skip the container check. A
        /// missing container leaves the component's flag.
        /// </summary>
        public bool GetShowHiddenPins()
        {
            bool CheckLibSettings(bool showHiddenPins)
            {
                if (checkedInLibAndNot || (GetState_Container() == null))
                {
                    return showHiddenPins;
                }

                if (GetState_Container().GetState_ObjectId() != TObjectId.eSchLib)
                {
                    checkedInLibAndNot = true;
                }
                else if (GetState_Container() is ISchLib schLib)
                {
                    showHiddenPins = schLib.GetState_ShowHiddenPins();
                }

                return showHiddenPins;
            }

            bool showHiddenPinsOnComponent = GetState_ShowHiddenPins();

            return CheckLibSettings(showHiddenPinsOnComponent);
        }

        public int ImplementationCount()
        {
            return this.GetAllImplementations().Count();
        }

        /// <summary>
        /// Each new implementation is added as a child, and the current-implementation list is
        /// rebuilt straight away so it includes the new entry.
        /// </summary>
        private IImplementation DoAddImplementation()
        {
            SchImplementation item = SchImplementation.Create(new Melnotro.Sch.DataModel.Objects.SchDataImplementation(null, TObjectId.eImplementation));
            AddContainedObject(item);
            RebuildCurrentImplementationsList();
            return item;
        }

        /// <summary>
        /// Creates an implementation that is not attached to this component;
        /// AddImplementationToComponent attaches one.
        /// </summary>
        public ISch_Implementation GetEmptyImplementation()
        {
            return SchImplementation.Create(new Melnotro.Sch.DataModel.Objects.SchDataImplementation(null, TObjectId.eImplementation));
        }

        public void AddImplementationToComponent(ISch_Implementation implementation)
        {
            AddContainedObject(implementation as IBasicContainer);
            RebuildCurrentImplementationsList();
        }

        public IImplementation AddImplementation()
        {
            return DoAddImplementation();
        }

        public IImplementation AddImplementation(string modelName, string modelType, string description)
        {
            IImplementation item = DoAddImplementation();
            item.SetState_ModelName(modelName ?? string.Empty);
            item.SetState_ModelType(modelType ?? string.Empty);
            item.SetState_Description(description ?? string.Empty);
            return item;
        }

        /// <summary>
        /// Rebuilds the current-implementation list once after all removals rather than once per
        /// item.
        /// </summary>
        public void RemoveAllImplementations()
        {
            foreach (IImplementation imps in GetAllImplementations())
            {
                RemoveContainedObject(imps);
            }

            RebuildCurrentImplementationsList();
        }

        private void DoRemoveImplementation(IImplementation implementation)
        {
            RemoveContainedObject(implementation);
            RebuildCurrentImplementationsList();
        }

        public void RemoveImplementation(IImplementation implementation)
        {
            DoRemoveImplementation(implementation);
        }

        public ISch_Implementation AddSchImplementation()
        {
            return DoAddImplementation() as ISch_Implementation;
        }

        public void RemoveSchImplementation(ISch_Implementation implementation)
        {
            if (implementation is IImplementation impl)
            {
                DoRemoveImplementation(impl);
            }
        }

        /// <summary>
        /// Integrated when the document kind derived from the source library name is IntLibrary,
        /// ignoring case.
        /// </summary>
        public bool IsIntegratedComponent()
        {
            return "IntLibrary".Equals(Melnotro.Sch.Base.Utils.ClientUtils.Instance.GetDocumentKindFromDocumentPath(DataObject.GetSourceLibraryName(), null), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The part count includes slot 0, so more than 2 means at least two real parts.
        /// </summary>
        public bool IsMultiPartComponent()
        {
            return DataObject.GetPartCount() > 2;
        }

        public bool InSheet()
        {
            return this.IsInSheet();
        }

        public bool InLibrary()
        {
            return this.IsInLibrary();
        }

        /// <summary>
        /// During loading, the first comment becomes the component's comment data object. Later
        /// ones are renamed with an underscore and their position, then added as ordinary
        /// parameters. Example: three comments load as Comment, Comment_1 and Comment_2.
        /// </summary>
        public void SetCommentForLoad(ISchParameter comment)
        {
            if ((commentsCountForLoad) == 0)
            {
                DataObject.SetComment(((comment as IDataObjectOwner)?.GetDataObject()) as Melnotro.Sch.Interfaces.Objects.ISchDataParameter);
            }
            else
            {
                comment.SetState_Name(comment.GetState_Name() + '_' + commentsCountForLoad);
                AddContainedObject(comment);
            }

            commentsCountForLoad++;
        }

        /// <summary>
        /// Unlike Mirror, this does not call the base class. The flag is toggled, the reference
        /// location is mirrored about the axis, and each first-level spatial object is mirrored
        /// unless ShouldParamBeMoved excludes it.
        /// </summary>
        public void MirrorDontMoveAutoposParams(TLocation axis, bool skipComplexText = false)
        {
            DataObject.SetIsMirrored(!DataObject.GetIsMirrored());
            TLocation mirroredLocation = GeometryUtils.MirrorCoords(axis, GetState_Location());
            SetState_Location(mirroredLocation);

            var gfxObjects = SchIterator.GetObjects<IGraphicalObject>(DataObject, TLookupDepth.eLookupFirstLevel, SchDataConsts.SpatialObjectSet);
            foreach (IGraphicalObject gfxObject in gfxObjects)
            {
                if (ShouldParamBeMoved(gfxObject, skipComplexText))
                {
                    gfxObject.Mirror(axis);
                }
            }
        }

        public void UpdatePrimitivesAccessibility()
        {
            DataObject.UpdatePrimitivesAccessibility();
        }

        /// <summary>
        /// Returns an empty string at every failed step: no table name, no client, no library
        /// manager, library not found, library not a database kind, document not loadable, or table
        /// missing. The library document is opened when not already open. Key values are taken from
        /// parameters named after each key field and joined in key-field order; one missing
        /// parameter empties the whole result. Example: keys PartNo and Grade with values R100 and
        /// X7 give R100, the delimiter, then X7.
        /// </summary>
        public string GetState_DatabaseLibraryKeys(string delimiter)
        {
            if (string.IsNullOrEmpty(DataObject.GetDatabaseTableName()))
            {
                return string.Empty;
            }

            IClient client = IoCProvider.ResolveOptional<IClient>();
            if (client == null)
            {
                return string.Empty;
            }

            TLibIdentifierKind libIdKind = GetState_DatabaseLibraryName().GetLibIdentifierKindFromIdentifier(DataObject.GetVaultGUID());
            string libIdentifier = RtLibraryExt.CalculateLibraryIdentifier(libIdKind, GetState_DatabaseLibraryName(), DataObject.GetDatabaseTableName(), DataObject.GetVaultGUID());
            IIntegratedLibraryManager manager = EDP.Utils.LoadIntegratedLibraryManager();
            if (manager == null)
            {
                return string.Empty;
            }

            if (!manager.FindLibraryInformation(libIdKind, libIdentifier, string.Empty,
                out string libPath,
                out _))
            {
                return string.Empty;
            }

            string libDocKind = Melnotro.Sch.Base.Utils.ClientUtils.Instance.GetDocumentKindFromDocumentPath(libPath, null);
            if (!"DATABASELIB".Equals(libDocKind, StringComparison.OrdinalIgnoreCase) &&
                !"SVNDATABASELIB".Equals(libDocKind, StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            if (client.GetDocumentByPath(libPath) == null)
            {
                client.OpenDocument("DATABASELIB", libPath);
            }

            if (client.GetDocumentByPath(libPath) is not IDatabaseLibDocument doc)
            {
                return string.Empty;
            }

            int iTable = doc.GetTableIndex(GetState_DatabaseTableName());
            if (iTable == -1)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(delimiter))
            {
                delimiter = DatabaseKeyFieldDelimiter;
            }

            var builder = new StringBuilder();
            int count = doc.GetKeyFieldCount(iTable);
            for (int iKey = 1; iKey <= count; iKey++)
            {
                string key = doc.GetKeyField(true, iTable, iKey);
                ISchParameter param = GetState_ParameterByName(key);
                if (param == null)
                {
                    return string.Empty;
                }

                if (builder.Length > 0)
                {
                    builder.Append(delimiter);
                }
                builder.Append(param.GetState_Text());
            }
            return builder.ToString();
        }

        public ISchParameter GetState_Comment()
        {
            return comment;
        }

        public IVariantOption GetState_VariantOption()
        {
            return variantOption;
        }

        public void SetState_VariantOption(IVariantOption value)
        {
            variantOption = value;
        }

        public bool GetState_UseLibraryName()
        {
            return DataObject.GetUseLibraryName();
        }

        public bool GetState_UseDBTableName()
        {
            return DataObject.GetUseDBTableName();
        }

        /// <summary>
        /// Components that do not use a library name are identified by full path. Otherwise the
        /// kind is derived from the source library name and the vault GUID.
        /// </summary>
        public TLibIdentifierKind GetState_LibIdentifierKind()
        {
            if (!DataObject.GetUseLibraryName())
            {
                return TLibIdentifierKind.eLibIdentifierKind_FullPath;
            }

            return GetState_SourceLibraryName().GetLibIdentifierKindFromIdentifier(DataObject.GetVaultGUID());
        }

        public string GetState_LibraryIdentifier()
        {
            // The table name is part of the identifier only when UseDBTableName is set; otherwise
            // an empty string is passed.
            return GetState_LibIdentifierKind().CalculateLibraryIdentifier(GetState_SourceLibraryName(), DataObject.GetUseDBTableName() ? DataObject.GetDatabaseTableName() : string.Empty, DataObject.GetVaultGUID());
        }

        public string GetState_DesignItemId()
        {
            return DataObject.GetDesignItemId();
        }

        public string GetState_SymbolReference()
        {
            return DataObject.GetLibReference();
        }

        public void SetState_UseLibraryName(bool value)
        {
            DataObject.SetUseLibraryName(value);
        }

        public void SetState_UseDBTableName(bool value)
        {
            DataObject.SetUseDBTableName(value);
        }

        public void SetState_DesignItemId(string value)
        {
            DataObject.SetDesignItemId(value ?? string.Empty);
        }

        public void SetState_SymbolReference(string value)
        {
            DataObject.SetLibReference(value ?? string.Empty);
        }

        /// <summary>
        /// A database component whose key parameters are all present gets the joined key values as
        /// its design item id; any other component gets its library reference.
        /// </summary>
        public void ConvertLibraryData_OldToNew()
        {
            if (!string.IsNullOrEmpty(DataObject.GetDatabaseTableName()))
            {
                var key = GetState_DatabaseLibraryKeys(DatabaseKeyFieldDelimiter);
                if (key.Length != 0)
                {
                    DataObject.SetDesignItemId(key);
                    return;
                }
            }

            DataObject.SetDesignItemId(DataObject.GetLibReference());
        }

        public void SetState_OrientationWithoutRotating(TRotationBy90 value)
        {
            DataObject.SetOrientation(value);
        }

        public ISch_Parameter AddSchParameter()
        {
            return (ISch_Parameter)AddParameter();
        }

        /// <summary>
        /// Supplies values to the keyword builder: Comment gives the comment's display string, Name
        /// the library reference, and Description the component description. Any other name yields
        /// null.
        /// </summary>
        public string SuggestedSearchKeywords()
        {
            return supplierLinksKeywordsImplementation.SuggestSearchKeywords(parameterName =>
            {
                if (parameterName.EqualsIgnoreCase("Comment"))
                {
                    return GetState_Comment()?.GetState_DisplayString();
                }
                else if (parameterName.EqualsIgnoreCase("Name"))
                {
                    return GetState_LibReference();
                }
                else if (parameterName.EqualsIgnoreCase("Description"))
                {
                    return GetState_ComponentDescription();
                }

                return null;
            });
        }

        /// <summary>
        /// Creates the system parameter when it is missing: hidden, at the component location, and
        /// marked so its value is not copied. Then stores True or False.
        /// </summary>
        public void SetState_IsUserConfigurable(bool value)
        {
            string systemParamName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_IsUserConfigurable];
            ISchParameter systemParam = GetState_ParameterByName(systemParamName);
            if (systemParam == null)
            {
                systemParam = DoAddParameter();
                systemParam.SetState_Name(systemParamName);
                systemParam.SetState_Location(GetState_Location());
                systemParam.SetState_ReadOnlyState(TParameter_ReadOnlyState.eREADONLYSTATE_DONT_COPY_PARAMETER_VALUE);
                systemParam.SetState_IsHidden(true);
            }

            systemParam.SetState_Text(value ? "True" : "False");
        }

        /// <summary>
        /// A missing parameter counts as user-configurable; otherwise the text is converted with
        /// StrToBool.
        /// </summary>
        public bool GetState_IsUserConfigurable()
        {
            string systemParamName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_IsUserConfigurable];
            ISchParameter systemParam = GetState_ParameterByName(systemParamName);

            return systemParam == null || DelphiUtils.StrToBool(systemParam.GetState_Text());
        }

        private IEnumerable<IImplementation> GetAllImplementations()
        {
            return SchIterator.GetObjects<IImplementation>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eImplementation);
        }

        /// <summary>
        /// Filters lazily, so the predicate runs while the caller enumerates.
        /// </summary>
        private IEnumerable<IImplementation> GetAllImplementations(Predicate<IImplementation> predicate)
        {
            foreach (IImplementation implementation in GetAllImplementations())
            {
                if (predicate(implementation))
                {
                    yield return implementation;
                }
            }
        }

        /// <summary>
        /// Returns the first implementation whose model name matches, ignoring case and regardless
        /// of model type; null when none does.
        /// </summary>
        public IImplementation GetState_ImplementationByModelName(string modelName)
        {
            return GetAllImplementations(implementation =>
            {
                return string.Equals(modelName ?? string.Empty, implementation.GetState_ModelName(), StringComparison.OrdinalIgnoreCase);
            }).FirstOrDefault();
        }

        public IImplementation GetState_ImplementationByModelNameAndType(string modelName, string modelType)
        {
            return GetAllImplementations(implementation =>
            {
                return string.Equals(modelName ?? string.Empty, implementation.GetState_ModelName(), StringComparison.OrdinalIgnoreCase)
                    && string.Equals(modelType ?? string.Empty, implementation.GetState_ModelType(), StringComparison.OrdinalIgnoreCase);
            }).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first implementation that is current and of the given model type, ignoring
        /// case.
        /// </summary>
        public IImplementation GetState_ImplementationCurrentByModelType(string modelType)
        {
            return GetAllImplementations(implementation =>
            {
                return implementation.GetState_IsCurrent() &&
                       string.Equals(modelType ?? string.Empty, implementation.GetState_ModelType(), StringComparison.OrdinalIgnoreCase);
            }).FirstOrDefault();
        }

        public IDesignator GetState_Designator()
        {
            return designator;
        }

        /// <summary>
        /// The status display is off only for the duration of the save; the finally block turns it
        /// back on even when saving fails.
        /// </summary>
        public void SaveToFile(string vfsAddress)
        {
            try
            {
                SchDataModel.Instance.Helper.SetCommandShowStatus(false);
                SchLibQuickWriter.SaveComponentToLibrary(this, vfsAddress ?? string.Empty);
            }
            finally
            {
                SchDataModel.Instance.Helper.SetCommandShowStatus(true);
            }
        }

        public string GetState_ConfigurationParameters()
        {
            ISchParameter configParam = GetState_ParameterByName(RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_ConfigurableComponent]);
            return configParam != null ? configParam.GetState_Text() : string.Empty;
        }

        public void SetState_ConfigurationParameters(string value)
        {
            GetState_ParameterByName(RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_ConfigurableComponent])?.SetState_Text(value ?? string.Empty);
        }

        public void ResetDesignator()
        {
            designatorOwnerImplementation.ResetDesignator(designator);
        }

        public ISchComponent GetState_VariantComponent()
        {
            return variantComponent;
        }

        /// <summary>
        /// Clears the library's current component, then walks its components and returns the first
        /// match. Vault-linked components match on vault, item and revision GUIDs; others match on
        /// design item id, source library name and table name. All comparisons ignore case and
        /// treat null as empty. Returns null when nothing matches.
        /// </summary>
        private ISchComponent GetSchComponent(ISchLib variantSchLibrary, IComponentLibraryLink libraryLink)
        {
            string vaultGuid = libraryLink.DM_VaultGUID() ?? string.Empty;
            string itemGuid = libraryLink.DM_ItemGUID() ?? string.Empty;
            string revisionGuid = libraryLink.DM_RevisionGUID() ?? string.Empty;

            string designItemId = libraryLink.DM_DesignItemID() ?? string.Empty;
            string sourceLibraryName = libraryLink.DM_SourceLibraryName() ?? string.Empty;
            string dBTableName = libraryLink.DM_DatabaseTableName() ?? string.Empty;

            bool isLinkedToVault = libraryLink.DM_IsLinkedToVault();
            variantSchLibrary.SetState_CurrentSchComponent(null);

            var iterator = new SchDataLibraryIterator(variantSchLibrary);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eSchComponent));
            foreach (RT_SchDataModel.ISchDataObject schDataObject in iterator)
            {
                if (schDataObject.GetOwner() is ISchComponent schComponent)
                {
                    bool found;
                    if (isLinkedToVault)
                    {
                        found = (string.Equals(vaultGuid, schComponent.GetState_VaultGUID() ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
                                     string.Equals(itemGuid, schComponent.GetState_ItemGUID() ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
                                     string.Equals(revisionGuid, schComponent.GetState_RevisionGUID() ?? string.Empty, StringComparison.OrdinalIgnoreCase));
                    }
                    else
                    {
                        found = (string.Equals(designItemId, schComponent.GetState_DesignItemId() ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
                                        string.Equals(sourceLibraryName, schComponent.GetState_SourceLibraryName() ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
                                        string.Equals(dBTableName, schComponent.GetState_DatabaseTableName() ?? string.Empty, StringComparison.OrdinalIgnoreCase));
                    }

                    if (found)
                    {
                        return schComponent;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The variants library is the document at the focused project's full path with Variants
        /// appended. Returns null when there is no workspace, no focused project, the project is
        /// the free-documents project, or the document is missing or not a schematic library.
        /// </summary>
        private ISchComponent LoadComponentFromProjectVariantsLibrary(IComponentLibraryLink libraryLink)
        {
            IWorkspace workspace = IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null)
            {
                return null;
            }
            using (var focusedProject = new ComWrapperExt<IProject>(workspace.DM_FocusedProject(), workspace))
            {
                IProject project = focusedProject.Value;
                if (project == null || project.DM_ObjectKind() == TWorkspaceObjectId.eIdProjectFreeDocuments)
                {
                    return null;
                }

                IClient client = IoCProvider.ResolveOptional<IClient>();
                if (client != null)
                {
                    string docPath = project.DM_ProjectFullPath() + "Variants";
                    using (var genericDoc = new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(docPath), client))
                    {
                        if (genericDoc.Value == null || !(genericDoc.Value is ISCHLibrary_DocumentInterface schLibraryDoc))
                        {
                            return null;
                        }

                        ISchLib variantSchLibrary = schLibraryDoc.GetISchLibrary();
                        if (variantSchLibrary != null)
                        {
                            return GetSchComponent(variantSchLibrary, libraryLink);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Any previous variant is released first. A valid link loads the component from the
        /// project's variants library; an invalid link uses a copy of this component. A result is
        /// then aligned with this component. If that yields nothing, a fresh component is filled
        /// from the link's fields and quietly updated from its library. On success it is aligned;
        /// on failure it is released and the flag cleared. If no fresh component can be created,
        /// the flag stays set with no variant.
        /// </summary>
        public void SetVariantComponentFromLibLink(IComponentLibraryLink libraryLink)
        {
            ReleaseVariantComponent();
            if (libraryLink == null)
            {
                return;
            }
            hasVariantComponent = true;

            if (libraryLink.DM_IsValid())
            {
                variantComponent = LoadComponentFromProjectVariantsLibrary(libraryLink)?.I_Replicate_ForgetOriginal() as ISchComponent;
            }
            else
            {
                variantComponent = I_Replicate_ForgetOriginal() as ISchComponent;
            }

            if (variantComponent != null)
            {
                UpdateVariantComponent(variantComponent);
            }
            else
            {
                variantComponent = ObjectsFactory.Instance.GetGlobalCopy<ISchComponent>(TObjectId.eSchComponent, GetOwnerDocumentExt().GetState_UnitSystem());
                if (variantComponent == null)
                {
                    return;
                }
                variantComponent.SetState_SymbolReference(libraryLink.DM_SymbolReference());
                variantComponent.SetState_DesignItemId(libraryLink.DM_DesignItemID());
                variantComponent.SetState_UseLibraryName(libraryLink.DM_UseLibraryName());
                variantComponent.SetState_SourceLibraryName(libraryLink.DM_SourceLibraryName());
                variantComponent.SetState_UseDBTableName(libraryLink.DM_UseDBTableName());
                variantComponent.SetState_DatabaseTableName(libraryLink.DM_DatabaseTableName());
                variantComponent.SetState_VaultGUID(libraryLink.DM_VaultGUID());
                variantComponent.SetState_ItemGUID(libraryLink.DM_ItemGUID());
                variantComponent.SetState_RevisionGUID(libraryLink.DM_RevisionGUID());

                if (((SchComponent)variantComponent).DoUpdateComponentFromLibrary(variantComponent.GetState_DesignItemId(), true, null))
                {
                    UpdateVariantComponent(variantComponent);
                }
                else
                {
                    ReleaseVariantComponent();
                    hasVariantComponent = false;
                }
            }
        }

        /// <summary>
        /// Copies the current part, display options, display mode, orientation and designator.
        /// Mirrors the variant when its mirrored state differs, moves it to this component's
        /// location, and puts it under the same owner container.
        /// </summary>
        private void UpdateVariantComponent(ISchComponent variantComponent)
        {
            variantComponent.SetState_CurrentPartID(GetState_CurrentPartID());
            variantComponent.SetState_DisplayFieldNames(GetState_DisplayFieldNames());
            variantComponent.SetState_ShowHiddenFields(GetState_ShowHiddenFields());
            variantComponent.SetState_DisplayMode(GetState_DisplayMode());
            variantComponent.SetState_ShowHiddenPins(GetState_ShowHiddenPins());
            variantComponent.SetState_Orientation(GetState_Orientation());
            GetState_Designator().I_CopyTo_KeepOriginal(variantComponent.GetState_Designator());
            if (variantComponent.GetState_IsMirrored() != GetState_IsMirrored())
            {
                variantComponent.Mirror(variantComponent.GetState_Location());
            }
            TLocation location = GetState_Location();
            variantComponent.MoveToXY(location.X, location.Y);
            variantComponent.GetSchDataObject().SetOwnerContainer(DataObject.GetOwnerContainer());
        }

        public bool GetState_HasVariantComponent()
        {
            return hasVariantComponent;
        }

        public string GetState_VaultGUID()
        {
            return DataObject.GetVaultGUID();
        }

        public string GetState_ItemGUID()
        {
            return DataObject.GetItemGUID();
        }

        public string GetState_RevisionGUID()
        {
            return DataObject.GetRevisionGUID();
        }

        public string GetState_SymbolVaultGUID()
        {
            return DataObject.GetSymbolVaultGUID();
        }

        public string GetState_SymbolItemGUID()
        {
            return DataObject.GetSymbolItemGUID();
        }

        public string GetState_SymbolRevisionGUID()
        {
            return DataObject.GetSymbolRevisionGUID();
        }

        public string GetState_CustomDisplayModeName(byte displayMode)
        {
            return DataObject.GetCustomDisplayModeName(displayMode);
        }

        public void SetState_CustomDisplayModeName(byte displayMode, string value)
        {
            DataObject.SetCustomDisplayModeName(displayMode, value ?? string.Empty);
        }

        public void SetState_VaultGUID(string value)
        {
            DataObject.SetVaultGUID(value ?? string.Empty);
        }

        public void SetState_ItemGUID(string value)
        {
            DataObject.SetItemGUID(value ?? string.Empty);
        }

        public void SetState_RevisionGUID(string value)
        {
            DataObject.SetRevisionGUID(value ?? string.Empty);
        }

        public void SetState_SymbolVaultGUID(string value)
        {
            DataObject.SetSymbolVaultGUID(value ?? string.Empty);
        }

        public void SetState_SymbolItemGUID(string value)
        {
            DataObject.SetSymbolItemGUID(value ?? string.Empty);
        }

        public void SetState_SymbolRevisionGUID(string value)
        {
            DataObject.SetSymbolRevisionGUID(value ?? string.Empty);
        }

        /// <summary>
        /// The component is redrawn before the begin message here and after the end message in
        /// UpdatePart_PostProcess, which must follow this call.
        /// </summary>
        public void UpdatePart_PreProcess()
        {
            GraphicallyInvalidate();
            IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(this, IntPtr.Zero, BeginModifyMessage, IntPtr.Zero);
        }

        public void UpdatePart_PostProcess()
        {
            IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(this, IntPtr.Zero, EndModifyMessage, IntPtr.Zero);
            GraphicallyInvalidate();
        }

        public bool GetState_SelectedInLibrary()
        {
            return selectedInLibrary;
        }

        public void SetState_SelectedInLibrary(bool value)
        {
            selectedInLibrary = value;
        }

        /// <summary>
        /// Checks ParameterName0, ParameterName1 and so on until the first missing index, comparing
        /// names while ignoring case.
        /// </summary>
        public bool UserParameterExists(string parameters, string parameterValue)
        {
            var pairs = ParameterUtils.ParseParametersStateString(parameters ?? string.Empty);
            for (int i = 0; pairs.TryGetValue($"ParameterName{i}", out var name); i++)
            {
                if (string.Equals(name, parameterValue ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The count is cached in the data object, where 0 means not counted, so any positive value
        /// is returned unchanged. Counting uses distinct pin designators in the current display
        /// mode, so two pins sharing a designator count once. Init and ClearScrapCompileChanges set
        /// it back to 0.
        /// </summary>
        public void UpdateAllPinCount()
        {
            if (DataObject.GetAllPinCount() > 0)
            {
                return;
            }

            int count = this.GetState_PinsForAllParts_ForCurrentMode().Count;
            DataObject.SetAllPinCount(count);
        }

        /// <summary>
        /// The pin count is taken first, while all parts are still present. Primitives of any part
        /// other than the current one are then removed, but part 0 primitives are kept.
        /// </summary>
        public void DeleteInactivePartPrimitives()
        {
            UpdateAllPinCount();

            IEnumerable<IGraphicalObject> iterator = SchIterator.GetObjects<IGraphicalObject>(DataObject, TLookupDepth.eLookupFirstLevel, SchDataConsts.SpatialObjectSet);

            foreach (IGraphicalObject primitive in iterator)
            {
                if (primitive.GetState_OwnerPartId() > 0 && primitive.GetState_OwnerPartId() != DataObject.GetCurrentPartID())
                {
                    RemoveContainedObject(primitive);
                }
            }
            hasOnlyCurrentPartInfo = true;
            partIdLocked = true;
        }

        public void ValidateImplementationsCurrentState()
        {
            DataObject.ValidateImplementationsCurrentState();
        }

        public void GetState_AllImplementations(ISafeInterfaceList list)
        {
            list.Clear_ISafeInterfaceList();
            foreach (IImplementation item in GetAllImplementations())
            {
                list.Add_ISafeInterfaceList(item);
            }
        }

        public void GetState_ImplementationsByModelType(ISafeInterfaceList list, string modelType)
        {
            list.Clear_ISafeInterfaceList();
            foreach (IImplementation item in GetAllImplementations(implementation =>
            {
                return string.Equals(modelType ?? string.Empty, implementation.GetState_ModelType(), StringComparison.OrdinalIgnoreCase);
            }))
            {
                list.Add_ISafeInterfaceList(item);
            }
        }

        public void GetState_ImplementationsByModelNameAndType(ISafeInterfaceList list, string modelName, string modelType)
        {
            list.Clear_ISafeInterfaceList();
            foreach (IImplementation item in GetAllImplementations(implementation =>
            {
                return string.Equals(modelName ?? string.Empty, implementation.GetState_ModelName(), StringComparison.OrdinalIgnoreCase)
                    && string.Equals(modelType ?? string.Empty, implementation.GetState_ModelType(), StringComparison.OrdinalIgnoreCase);
            }))
            {
                list.Add_ISafeInterfaceList(item);
            }
        }

        public void RemoveAndFreeDefinerFromAllImplementations(string designatorInterface)
        {
            foreach (IImplementation item in GetAllImplementations())
            {
                item.RemoveAndFreeDefiner(designatorInterface ?? string.Empty);
            }
        }

        public void RebuildCurrentImplementationsList()
        {
            DataObject.RebuildCurrentImplementationList();
        }

        public void LockImplementationsIfIntegrated()
        {
            if (!IsIntegratedComponent())
            {
                return;
            }
            foreach (IImplementation item in GetAllImplementations())
            {
                item.LockImplementation();
            }
        }

        public void UnlockAllImplementations()
        {
            foreach (IImplementation item in GetAllImplementations())
            {
                item.UnLockImplementation();
                item.UnLockDatabaseImplementation();
            }
        }

        /// <summary>
        /// The orientation is updated before the base class rotates the geometry.
        /// </summary>
        public override void RotateBy90(TLocation center, TRotationBy90 rotateBy)
        {
            DoRotateBy90(center, rotateBy);
            base.RotateBy90(center, rotateBy);
        }

        /// <summary>
        /// The orientation is a quarter-turn index from 0 to 3. Rotations add to it, or subtract
        /// when the component is mirrored, wrapping modulo 4. Example: orientation 3 plus a
        /// 90-degree step gives 0; when mirrored, orientation 0 minus one step gives 3. The centre
        /// is not used here.
        /// </summary>
        private void DoRotateBy90(TLocation center, TRotationBy90 rotation)
        {
            int rotationSum = (int)DataObject.GetOrientation();

            if (DataObject.GetIsMirrored())
            {
                rotationSum -= (int)rotation;
                if (rotationSum < 0)
                {
                    rotationSum += 4;
                }
            }
            else
            {
                rotationSum += (int)rotation;
                if (rotationSum > 3)
                {
                    rotationSum -= 4;
                }
            }
            DataObject.SetOrientation((TRotationBy90)rotationSum);
        }

        /// <summary>
        /// Updates the orientation and rotates every first-level spatial child except parameters
        /// and parameter set variants; the component's own location is not rotated.
        /// </summary>
        public void RotateBy90DontMoveParams(TLocation center, TRotationBy90 rotation)
        {
            DoRotateBy90(center, rotation);

            var iterator = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(IteratorHelper.SpatialObjectsExcept(TObjectId.eParameter, TObjectId.eSchParameterSetVariant));

            foreach (SchBasicContainer primitive in iterator)
            {
                if (primitive is IGraphicalObject graphicalObject)
                {
                    graphicalObject.RotateBy90(center, rotation);
                }
            }
        }

        /// <summary>
        /// Rotates all spatial children that ShouldParamBeMoved allows, which leaves
        /// auto-positioned parameters in place and, on request, complex text too.
        /// </summary>
        public void RotateBy90DontMoveAutoposParams(TLocation center, TRotationBy90 rotation, bool skipComplexText = false)
        {
            DoRotateBy90(center, rotation);

            var iterator = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(RtSchematicExt.SpatialObjectsSet);

            foreach (SchBasicContainer primitive in iterator)
            {
                if (!(primitive is IGraphicalObject gfxObject))
                {
                    continue;
                }
                if (ShouldParamBeMoved(gfxObject, skipComplexText))
                {
                    gfxObject.RotateBy90(center, rotation);
                }
            }
        }

        /// <summary>
        /// Like MirrorDontMoveAutoposParams, but every parameter and parameter set variant stays
        /// where it is, whether auto-positioned or not.
        /// </summary>
        public void MirrorDontMoveParams(TLocation axis)
        {
            DataObject.SetIsMirrored(!DataObject.GetIsMirrored());
            TLocation mirroredLocation = GeometryUtils.MirrorCoords(axis, GetState_Location());
            SetState_Location(mirroredLocation);

            var iterator = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(IteratorHelper.SpatialObjectsExcept(TObjectId.eParameter, TObjectId.eSchParameterSetVariant));

            foreach (SchBasicContainer primitive in iterator)
            {
                if (primitive is IGraphicalObject gfxObject)
                {
                    gfxObject.Mirror(axis);
                }
            }
        }

        /// <summary>
        /// Hashes of the listed primitive kinds are collected, skipping empty ones, sorted, joined
        /// with a bar and digested with MD5. Sorting makes the result independent of child order.
        /// </summary>
        public string GetGraphicalHash()
        {
            List<string> strings = new List<string>();
            var iterator = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.ePolyline, TObjectId.eArc, TObjectId.eBezier,
                TObjectId.eRectangle, TObjectId.eRoundRectangle, TObjectId.eEllipse,
                TObjectId.eEllipticalArc, TObjectId.eLine,
                TObjectId.ePolygon, TObjectId.eTextFrame, TObjectId.eLabel,
                TObjectId.eImage, TObjectId.eNoERC, TObjectId.eNetLabel, GetPinType(), TObjectId.eWire));

            foreach (SchBasicContainer primitive in iterator)
            {
                if (primitive is IGraphicalObject gfxObject)
                {
                    string hash = gfxObject.GetHash();
                    if (hash.Length != 0)
                    {
                        strings.Add(hash);
                    }
                }
            }

            strings.Sort();
            return string.Join("|", strings).FullStringMD5Digest();
        }

        /// <summary>
        /// Auto-positioned parameters and parameter set variants get bottom-left justification
        /// before OffsetParameters_Default moves them.
        /// </summary>
        private void ResetAllTextJustification()
        {
            IEnumerable<ISchParameter> iterator = SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel,
                new TObjectSet(TObjectId.eParameter, TObjectId.eSchParameterSetVariant));

            foreach (ISchParameter parameter in iterator)
            {
                if (parameter.GetState_Autoposition())
                {
                    parameter.SetState_Justification(TTextJustification.eJustify_BottomLeft);
                }
            }
        }

        /// <summary>
        /// A parameter takes part in auto-placement when it is auto-positioned and is either
        /// visible or the component shows hidden fields.
        /// </summary>
        private bool CanAutoPositionParameter(ISchParameter parameter)
        {
            return (!parameter.GetState_IsHidden() || DataObject.GetShowHiddenFields())
                && parameter.GetState_Autoposition();
        }

        /// <summary>
        /// Selects current-part parameters that are not shadows and are visible, without checking
        /// autoposition; falls back to the designator when none exists.
        /// </summary>
        private ISchParameter GetFirstAutoPositionedVisibleParameter()
        {
            var iterator = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter);
            iterator.AddFilter_CurrentPartPrimitives();
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eIsShadow,
                SchDataIteratorFilterAbstract.BoolToInt(false)));
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eVisible,
                SchDataIteratorFilterAbstract.BoolToInt(true)));

            if (iterator.Any())
            {
                return iterator.First() as ISchParameter;
            }
            else
            {
                return GetState_Designator();
            }
        }

        /// <summary>
        /// Returns the current-part pins of the component's pin type; hidden pins are filtered out
        /// unless the component shows hidden pins.
        /// </summary>
        private IEnumerable<ISchPin> GetNonHiddenPins()
        {
            var nonHiddenPinsIterator = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel);
            var pins = new TObjectSet(GetPinType());
            nonHiddenPinsIterator.AddFilter_ObjectSet(ref pins);
            nonHiddenPinsIterator.AddFilter_CurrentPartPrimitives();

            return DataObject.GetShowHiddenPins() ? nonHiddenPinsIterator.GetObjects<ISchPin>() : nonHiddenPinsIterator
                .GetObjects<ISchPin>().Where(pin => !pin.GetState_IsHidden());
        }

        /// <summary>
        /// A pin's orientation gives the side it sticks out on: 0 right, 90 top, 180 left, 270
        /// bottom. The loop ends early once all four sides are found.
        /// </summary>
        private void GetState_PinsPosition(out bool anyTopPins, out bool anyBottomPins, out bool anyLeftPins, out bool anyRightPins)
        {
            anyTopPins = false;
            anyBottomPins = false;
            anyLeftPins = false;
            anyRightPins = false;

            foreach (ISchPin pin in GetNonHiddenPins())
            {
                switch (pin.GetState_Orientation())
                {
                    case TRotationBy90.eRotate0:
                        anyRightPins = true;
                        break;
                    case TRotationBy90.eRotate90:
                        anyTopPins = true;
                        break;
                    case TRotationBy90.eRotate180:
                        anyLeftPins = true;
                        break;
                    case TRotationBy90.eRotate270:
                        anyBottomPins = true;
                        break;
                }

                if (anyRightPins && anyTopPins && anyLeftPins && anyBottomPins)
                {
                    break;
                }
            }
        }

        private ISchPin GetFirstNonHiddenRightPin()
        {
            return GetNonHiddenPins().FirstOrDefault(pin => pin.GetState_Orientation() == TRotationBy90.eRotate0);
        }

        /// <summary>
        /// Compact placement needs the preference switched on and pins only on the left and right.
        /// </summary>
        private bool CanUseCompactAutoPosition(bool anyTopPins,
            bool anyBottomPins,
            bool anyLeftPins,
            bool anyRightPins)
        {
            return Preferences.Preferences.Instance.Get_DiscretePartsCompactAutoPosition()
                   && !anyTopPins && !anyBottomPins
                   && anyLeftPins && anyRightPins;
        }

        /// <summary>
        /// Moves the designator to (x, designatorY) and the reference parameter to (x,
        /// refParameterBaseY minus its height). Each moves only if auto-positioned, and a null
        /// designator is skipped.
        /// </summary>
        private void MoveDesignatorAndRefParameterTo(SchDesignator designatorToMove,
            int x,
            int designatorY,
            ISchParameter refParameterToMove,
            int refParameterBaseY)
        {
            if (designatorToMove?.GetState_Autoposition() == true)
            {
                designatorToMove.MoveToXY(x, designatorY);
            }

            if (refParameterToMove != null && refParameterToMove.GetState_Autoposition())
            {
                var height = refParameterToMove.GetState_YSize();
                refParameterToMove.MoveToXY(x, refParameterBaseY - height);
            }
        }

        /// <summary>
        /// The component's body without its parameters and hidden objects.
        /// </summary>
        public TCoordRect ComponentRectangle()
        {
            BrNoParameterNoHiddenObject brNoParameterNoHiddenObject = new BrNoParameterNoHiddenObject(this);
            return brNoParameterNoHiddenObject.Calculate();
        }

        /// <summary>
        /// Places the auto-positioned designator and parameters around the body according to which
        /// sides carry pins, with a special layout for two-pin parts.
        /// </summary>
        public override void OffsetParameters_Default()
        {
            // The first rectangle is the body without parameters, pins, parameter set variants and
            // hidden objects. The second excludes parameters, designator, comment and the
            // implementation list, but includes pins.
            var componentBoundingRectangleIterator = new BrExcludeObjectSetAndHiddenObjects(this,
                new TObjectSet(TObjectId.eParameter, GetPinType(), TObjectId.eSchParameterSetVariant));

            TCoordRect componentBoundingRect = componentBoundingRectangleIterator.Calculate();

            var paramSetBoundingRectangleIterator = new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(
                    TObjectId.eImplementationsList, TObjectId.eParameter, TObjectId.eSchParameterSetVariant,
                    TObjectId.eDesignator, TObjectId.eSchComponentComment));

            TCoordRect boundingRect = paramSetBoundingRectangleIterator.Calculate();

            // A body made only of pins or parameters yields the default empty rectangle, so the
            // rectangle that includes pins is used instead.
            if (GeometryUtils.RectangleEqualRectangle(componentBoundingRect, RtSchematicExt.DefaultMaxMinRect))
            {
                componentBoundingRect = boundingRect;
            }

            ResetAllTextJustification();

            // The anchor under which the other parameters are stacked is the comment when it is
            // visible and auto-positioned. Otherwise it is the first visible current-part
            // parameter, or the designator.
            ISchParameter comment = this.comment.GetState_IsHidden() || !this.comment.GetState_Autoposition()
                ? GetFirstAutoPositionedVisibleParameter()
                : this.comment;
            var autoPositionedVisibleParameters = SchIterator
                .GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter)
                .Where(CanAutoPositionParameter)
                .ToList();

            GetState_PinsPosition(out var anyTopPins, out var anyBottomPins, out var anyLeftPins, out var anyRightPins);

            // Discrete means exactly two pins in the current part and display mode.
            bool discretePart = GetState_PinsForPart_ForCurrentMode_Count(GetState_CurrentPartID()) == 2;
            var designatorToMove = designator;
            ISchParameter refParameterToMove = null;

            if (discretePart)
            {
                var canUseCompactAutoPosition = CanUseCompactAutoPosition(anyTopPins,
                    anyBottomPins,
                    anyLeftPins,
                    anyRightPins);

                // For a discrete part, a parameter named Value (ignoring case) replaces the anchor
                // when compact placement is off.
                ISchParameter valueParam = autoPositionedVisibleParameters
                    .FirstOrDefault(p => "Value".EqualsIgnoreCase(p.GetState_Name()));
                if (!canUseCompactAutoPosition)
                {
                    comment = valueParam ?? comment;
                }
                else
                {
                    // A right-side pin exists here because compact placement requires one in the
                    // same pin set. The designator and Value go to the body's right edge, level
                    // with the pin's vertical centre, or further right past the pin designator
                    // text when that text is shown. Example: pin top 1000000 and bottom 800000
                    // give y 900000; body right 2000000 and pin text right 2100000 give x 2300000.
                    ISchPin anchorPin = GetFirstNonHiddenRightPin();
                    var anchorPinRect = anchorPin.GetState_OwnBoundingRectangle();
                    var refDesXAnchor = componentBoundingRect.Right;
                    var yAnchor = (anchorPinRect.Top + anchorPinRect.Bottom) / 2;

                    if (DataObject.GetShowHiddenPins() || anchorPin.GetState_ShowDesignator())
                    {
                        var pinDesignatorRect = BrPainting.GetPinDesignatorBoundingRectangle(anchorPin);
                        if (pinDesignatorRect.Right > refDesXAnchor)
                        {
                            refDesXAnchor = pinDesignatorRect.Right + DiscreteComponentRefDesMargin;
                        }
                    }

                    // Value is taken out of the stack and becomes the reference parameter. The
                    // side placement below no longer moves the designator, and the next
                    // auto-positioned parameter becomes the anchor.
                    autoPositionedVisibleParameters.Remove(valueParam);
                    designatorToMove = null;
                    refParameterToMove = valueParam;
                    comment = autoPositionedVisibleParameters.FirstOrDefault();

                    MoveDesignatorAndRefParameterTo(designator, refDesXAnchor, yAnchor, valueParam, yAnchor);
                }
            }

            // Placement depends on the pin sides. Without top pins, the designator goes to the
            // body's left edge at the full rectangle's top, and the anchor to the full rectangle's
            // bottom less its height. With top but no bottom pins, both use the full rectangle's
            // bottom less the designator height. With top and bottom but no right pins, they go to
            // the full rectangle's right edge at the body top less the designator height.
            // Otherwise they go to that right edge at the body top.
            if (!anyTopPins && !anyBottomPins)
            {
                MoveDesignatorAndRefParameterTo(designatorToMove, componentBoundingRect.Left, boundingRect.Top, comment, boundingRect.Bottom);
            }
            else if (!anyTopPins)
            {
                MoveDesignatorAndRefParameterTo(designatorToMove, componentBoundingRect.Left, boundingRect.Top, comment, boundingRect.Bottom);
            }
            else if (!anyBottomPins)
            {
                int height = boundingRect.Bottom - designator.GetState_YSize();
                MoveDesignatorAndRefParameterTo(designatorToMove, componentBoundingRect.Left, height, comment, height);
            }
            else if (!anyRightPins)
            {
                int height = componentBoundingRect.Top - designator.GetState_YSize();
                MoveDesignatorAndRefParameterTo(designatorToMove, boundingRect.Right, height, comment, height);
            }
            else
            {
                MoveDesignatorAndRefParameterTo(designatorToMove, boundingRect.Right, componentBoundingRect.Top, comment, componentBoundingRect.Top);
            }

            // If the Value parameter overlaps the anchor, the anchor is moved by the distance from
            // Value's bottom to the anchor's top, so the two no longer touch.
            if (refParameterToMove != null && comment != null)
            {
                TCoordRect refParameterRect = refParameterToMove.GetState_OwnBoundingRectangle();
                TCoordRect commentRect = comment.GetState_OwnBoundingRectangle();
                if (GeometryUtils.RectTouchRect(refParameterRect, commentRect))
                {
                    comment.MoveByXY(0, refParameterRect.Bottom - commentRect.Top);
                }
            }

            // The remaining auto-positioned parameters are stacked from the anchor's location:
            // each moves to the same x, with y reduced cumulatively by each parameter's own
            // height. The anchor itself is skipped.
            if (comment != null && autoPositionedVisibleParameters.Any())
            {
                int x = comment.GetState_Location().X;
                int y = comment.GetState_Location().Y;
                foreach (var parameter in autoPositionedVisibleParameters)
                {
                    if (comment == parameter)
                    {
                        continue;
                    }
                    y -= parameter.GetState_YSize();
                    parameter.MoveToXY(x, y);
                }
            }
        }

        public bool EditPins()
        {
            return EditPinsWithSelection(null);
        }

        /// <summary>
        /// Needs both the vault and revision GUIDs; otherwise an info box reports that the
        /// component was not found.
        /// </summary>
        public void ShowInVaultExplorer()
        {
            if (!string.IsNullOrEmpty(DataObject.GetVaultGUID()) && !string.IsNullOrEmpty(DataObject.GetRevisionGUID()))
            {
                IClient client = IoCProvider.ResolveOptional<IClient>();
                if (client == null)
                {
                    return;
                }
                using (var service = new ComWrapperExt<IEDesignDataInterface>(client.GetServerModuleByName("EDesignData") as IEDesignDataInterface, client))
                {
                    IEDesignDataInterface eDesignData = service.Value;
                    if (eDesignData == null)
                    {
                        return;
                    }
                    IEDesignData_ReleaseManager rm = eDesignData.GetState_ReleaseManager();
                    if (rm == null)
                    {
                        return;
                    }

                    rm.ShowInVaultExplorer(DataObject.GetVaultGUID(), string.Empty, DataObject.GetItemGUID(), DataObject.GetRevisionGUID());
                }
            }
            else
            {
                DXP.Utils.ShowInfo("Component not found in libraries", "");
            }
        }

        /// <summary>
        /// Unmanaged components are searched in the installed libraries, and the found path is
        /// shown. Managed ones are looked up in their vault, first by design item id as HRID and
        /// then by item GUID. The outcome is shown in an info box.
        /// </summary>
        public void ValidateLink()
        {
            if (string.IsNullOrEmpty(GetState_VaultGUID()))
            {
                string libPath = string.Empty;
                ILibraryInterface libInterface = EDP.Utils.GetLibraryInterface();
                if (libInterface != null)
                {
                    libPath = libInterface.FindComponentDisplayPath(GetState_LibIdentifierKind(),
                        GetState_LibraryIdentifier(),
                        DataObject.GetDesignItemId());
                }

                if (string.IsNullOrEmpty(libPath))
                {
                    DXP.Utils.ShowInfo("Component not found in libraries", string.Empty);
                    return;
                }

                DXP.Utils.ShowInfo($"Component found in: {libPath}", "");
            }
            else
            {
                IEDMS_VaultManager eDMS_VaultManager = IoCProvider.Resolve<IEDMS_VaultManager>();
                using (var vault = new ComWrapperExt<IEDMS_Vault>(eDMS_VaultManager.GetInstalledVaultByGUID(DataObject.GetVaultGUID()),
                           eDMS_VaultManager))
                {
                    if (vault.Value == null)
                    {
                        DXP.Utils.ShowInfo("Vault not found", string.Empty);
                        return;
                    }

                    IULB_Item item = vault.Value.ItemByHRID(DataObject.GetDesignItemId()) ?? vault.Value.ItemByGUID(DataObject.GetItemGUID());
                    if (item == null)
                    {
                        DXP.Utils.ShowInfo("Component not found", string.Empty);
                        return;
                    }

                    DXP.Utils.ShowInfo("Component found", string.Empty);
                }
            }
        }

        /// <summary>
        /// The feature name ends in .Server for managed components and .Local otherwise.
        /// </summary>
        private static string GetReplaceComponentFeatureName(bool isManaged)
        {
            string offering = isManaged ? "Server" : "Local";
            return "SCH.Component.Replace" + "." + offering;
        }

        private static void TrackReplaceComponentFeatureValue(bool isManaged, int duration)
        {
            PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue(GetReplaceComponentFeatureName(isManaged),
                duration);
        }

        /// <summary>
        /// A non-empty footprint returned by the helper becomes the current PCBLIB implementation
        /// when one of that name exists.
        /// </summary>
        public void ApplyChosenComponent(TComponentSearchResult destComponent)
        {
            string footprint =
                ComponentLibraryUtils.ApplyChosenComponent(destComponent, DataObject, GetState_Comment());

            if (footprint.Length != 0)
            {
                TrySetCurrentFootprint(footprint);
            }
        }

        /// <summary>
        /// Returns Unavailable when the vault is not installed. The revision methods below return
        /// Unavailable, an empty string or Unknown for missing data.
        /// </summary>
        public string GetState_VaultHRID()
        {
            var manager = IoCProvider.Resolve<IEDMS_VaultManager>();
            using (var vault = new ComWrapperExt<IEDMS_Vault>(manager?.GetInstalledVaultByGUID(DataObject.GetVaultGUID()), manager))
            {
                return vault.Value != null ? vault.Value.GetHRID() : "Unavailable";
            }
        }

        public string GetState_RevisionHRID()
        {
            var manager = IoCProvider.Resolve<IEDMS_VaultManager>();
            using (var vault = new ComWrapperExt<IEDMS_Vault>(manager?.GetInstalledVaultByGUID(DataObject.GetVaultGUID()), manager))
            {
                var revision = vault.Value?.ItemRevisionByGUID(DataObject.GetRevisionGUID());
                return revision != null ? revision.GetHRID() : "Unavailable";
            }
        }

        public string GetState_RevisionDetails()
        {
            var manager = IoCProvider.Resolve<IEDMS_VaultManager>();
            using (var vault = new ComWrapperExt<IEDMS_Vault>(manager?.GetInstalledVaultByGUID(DataObject.GetVaultGUID()), manager))
            {
                var revision = vault.Value?.ItemRevisionByGUID(DataObject.GetRevisionGUID());
                return revision != null ? revision.GetName() + " - " + revision.GetDescription() : string.Empty;
            }
        }

        public string GetState_RevisionState()
        {
            var manager = IoCProvider.Resolve<IEDMS_VaultManager>();
            using (var vault = new ComWrapperExt<IEDMS_Vault>(manager?.GetInstalledVaultByGUID(DataObject.GetVaultGUID()), manager))
            {
                IULB_ItemRevision revision = vault.Value?.ItemRevisionByGUID(DataObject.GetRevisionGUID());
                if (revision == null)
                {
                    return "Unknown";
                }
                IULB_LifeCycleState state = vault.Value.LifeCycleStateByGUID(revision.GetLifeCycleStateGUID());
                return state != null ? state.GetHRID() : "Unknown";
            }
        }

        public string GetState_RevisionStatus()
        {
            if (DataObject.GetVaultGUID().Length == 0 || DataObject.GetRevisionGUID().Length == 0)
            {
                return string.Empty;
            }

            return "";
        }

        /// <summary>
        /// Computes the count first if it is still 0; GetAllPinCountRaw returns the stored value as
        /// it is.
        /// </summary>
        public int GetAllPinCount()
        {
            UpdateAllPinCount();
            return DataObject.GetAllPinCount();
        }

        public int GetAllPinCountRaw()
        {
            return DataObject.GetAllPinCount();
        }

        /// <summary>
        /// Picks the first PCBLIB implementation whose model name matches, ignoring case, makes it
        /// current, and clears the current flag on the other PCBLIB implementations.
        /// Implementations of other types are untouched. Returns false and changes nothing when no
        /// name matches.
        /// </summary>
        protected bool TrySetCurrentFootprint(string footprintName)
        {
            var list = new SafeInterfaceList(null);
            GetState_ImplementationsByModelType(list, "PCBLIB");

            int implementationCount = list.GetCount_ISafeInterfaceList();
            int currentImplementationIndex = -1;
            for (int i = 0; i < implementationCount; i++)
            {
                if (string.Equals(footprintName, (list.Get_ISafeInterfaceList(i) as IImplementation)?.GetState_ModelName(), StringComparison.OrdinalIgnoreCase))
                {
                    currentImplementationIndex = i;
                    break;
                }
            }

            if (currentImplementationIndex != -1)
            {
                for (int i = 0; i < implementationCount; i++)
                {
                    (list.Get_ISafeInterfaceList(i) as IImplementation)?.SetState_IsCurrent(i == currentImplementationIndex);
                }
                return true;
            }

            return false;
        }

        public override void ExportToDebug()
        {
            OutputDebug(GetState_ObjectIdString() + " " + GetState_IdentifierString() + " " + DataObject.GetLibReference()
                        + " objectscount: " + ObjectsCount());
        }

        /// <summary>
        /// True only when a CurFootPrint key exists and names an existing PCBLIB implementation.
        /// </summary>
        public bool TrySetCurrentFootprintFromParameters(string parametersString)
        {
            var parameters = ParameterUtils.ParseParametersStateString(parametersString ??string.Empty);

            if (parameters.TryGetValue("CurFootPrint", out string footprintName) && TrySetCurrentFootprint(footprintName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the component before the design library values are applied. All implementations
        /// are removed, hidden parameters are removed, and visible parameters are emptied. The
        /// design library parameters then refill identity, models and user parameter values.
        /// </summary>
        public void PrepareForPlacingFromDesignLibrary(string parameters)
        {
            void ResetParameters()
            {
                var iter = SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter);
                foreach (ISchParameter parameter in iter)
                {
                    if (parameter.GetState_IsHidden())
                    {
                        RemoveParameter(parameter);
                    }
                    else
                    {
                        parameter.SetState_Text(string.Empty);
                    }
                }
            }

            var vars = new TObjectSet(TObjectId.eImplementation);
            RemoveAndFreeChildObjects(ref vars);
            ResetParameters();
            SetState_FromDesignLibraryParameters(parameters ?? string.Empty);
        }

        /// <summary>
        /// Cheap checks run first: parameter count, implementation count, and this object's
        /// exported parameters without OwnerIndex and IndexInSheet, compared ignoring case. Then
        /// children of the listed kinds, gathered at sheet depth, are compared pairwise in
        /// iteration order. The same children in a different order therefore count as different.
        /// </summary>
        public bool IsDifferentFrom(ISchComponent originalComponent)
        {
            string ExportToString(IBasicContainer basicContainer)
            {
                var schContainer = basicContainer as ISch_BasicContainer;
                if (schContainer == null)
                {
                    return string.Empty;
                }

                Dictionary<string, string> clientCommandParameters = ParameterUtils.ParseParametersStateString(schContainer.ExportToParameters());
                clientCommandParameters.Remove("OwnerIndex");
                clientCommandParameters.Remove("IndexInSheet");
                return ParameterUtils.JoinParametersIntoString(clientCommandParameters);
            }

            if (GetState_ParameterCount() != originalComponent.GetState_ParameterCount() ||
                ImplementationCount() != originalComponent.ImplementationCount() ||
                !ExportToString(this).Equals(ExportToString(originalComponent), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            var set = new TObjectSet(TObjectId.eSchParameterSetVariant, TObjectId.eImplementation, TObjectId.eSchModelDatafileLink, TObjectId.eSchImplementationParameters, TObjectId.eMapDefiner, TObjectId.eParameter, TObjectId.eParameterList);
            List<IBasicContainer> gfxObjects = SchIterator.GetObjects<IBasicContainer>(DataObject, TLookupDepth.eLookupSheet, set).ToList();
            List<IBasicContainer> gfxObjectsE10 = SchIterator.GetObjects<IBasicContainer>(originalComponent, TLookupDepth.eLookupSheet, set).ToList();
            if (gfxObjects.Count != gfxObjectsE10.Count)
            {
                return true;
            }

            for (int i = 0; i < gfxObjects.Count; i++)
            {
                string exported = ExportToString(gfxObjects[i]);
                string exportedE10 = ExportToString(gfxObjectsE10[i]);
                if (!string.Equals(exported, exportedE10, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when any implementation maps a pin's designator to a different implementation
        /// designator, compared ignoring case; a pin with no definer counts as unmapped.
        /// </summary>
        public bool HasConfiguredPinMapping()
        {
            IEnumerable<IImplementation> implementations = GetAllImplementations();
            IEnumerable<ISchPin> pins = SchIterator.GetObjects<ISchPin>(DataObject, TLookupDepth.eLookupFirstLevel, GetPinType()).ToList();

            foreach (IImplementation implementation in implementations)
            {
                foreach (ISchPin pin in pins)
                {
                    IMapDefiner definer =
                        implementation.GetState_DefinerByInterfaceDesignator(pin.GetState_Designator());

                    if (definer != null && !definer.GetState_Designator_Interface().Equals(
                           definer.GetState_Designators_Implementation_AsString(),
                           StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the suffix for a part of this component, using the naming method from the
        /// preferences; empty for single-part components.
        /// </summary>
        public string PartIdString(int partId)
        {
            return PartIdString(DataObject.GetPartCount(), partId, Preferences.Preferences.Instance.Get_MultiPartNamingMethod());
        }

        /// <summary>
        /// Replaces the target's implementations with copies of this component's, then lets the
        /// target revalidate which ones are current.
        /// </summary>
        public void CopyTo_ImplementationsOnly(ISchComponent component)
        {
            component.RemoveAllImplementations();
            foreach (IImplementation implementations in this.GetAllImplementations())
            {
                component.AddContainedObject(implementations.I_Replicate_ForgetOriginal());
            }
            component.ValidateImplementationsCurrentState();
        }

        /// <summary>
        /// Removes the target's spatial primitives, except parameters and parameter set variants,
        /// for one display mode or for all. Then adds copies of this component's matching
        /// primitives and moves those kinds to the front of the target's child order. Part and mode
        /// counts are copied; an out-of-range current part is reset to 1 and an out-of-range
        /// display mode to 0. Only non-empty custom display mode names are copied.
        /// </summary>
        private void CopyTo_PrimitivesOnly(ISchComponent component, int displayMode, bool allModes)
        {
            var targetData = (component as SchComponent).DataObject;
            var spatialObjectSet = IteratorHelper.SpatialObjectsExcept(TObjectId.eParameter, TObjectId.eSchParameterSetVariant);

            var pinIter = new SchIterator(targetData, TLookupDepth.eLookupFirstLevel);
            pinIter.AddObjectIdFilter(spatialObjectSet);
            foreach (SchBasicContainer primitive in pinIter)
            {
                if (primitive is IGraphicalObject gfxPri)
                {
                    if (allModes || gfxPri.GetState_OwnerPartDisplayMode() == displayMode)
                    {
                        component.RemoveContainedObject(gfxPri);
                    }
                }
            }

            var iter = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel);
            iter.AddObjectIdFilter(spatialObjectSet);
            foreach (SchBasicContainer schObj in iter)
            {
                if (schObj is SchGraphicalObject primitive)
                {
                    if (allModes || primitive.GetState_OwnerPartDisplayMode() == displayMode)
                    {
                        component.AddContainedObject(primitive.Replicate_ForgetOriginal(component));
                    }
                }
            }
            targetData.MoveObjectsOfTypesToFront(spatialObjectSet);

            component.SetState_PartCount_NoCheck(DataObject.GetPartCount());
            if (component.GetState_CurrentPartID() > (component.GetState_PartCount() - 1))
            {
                component.SetState_CurrentPartID(1);
            }

            component.SetState_DisplayModeCount_NoCheck(DataObject.GetDisplayModeCount());
            if (component.GetState_DisplayMode() > (component.GetState_DisplayModeCount() - 1))
            {
                component.SetState_DisplayMode(0);
            }

            for (byte mode = 0; mode < GetState_DisplayModeCount(); mode++)
            {
                string customName = GetState_CustomDisplayModeName(mode);
                if (!string.IsNullOrEmpty(customName))
                {
                    component.SetState_CustomDisplayModeName(mode, customName);
                }
            }
        }
        
        public void CopyTo_PrimitivesOnly(ISchComponent component)
        {
            CopyTo_PrimitivesOnly(component, 0, true);
        }

        /// <summary>
        /// Designator and Comment are never added. Another parameter is added only when it is
        /// listed in the options, missing from the sheet list, and allowed to synchronise. Even
        /// then, the add option must be set, or the remove option set with a non-empty name.
        /// </summary>
        private bool NeedAddParameterInLibrary(ISchParameter param, List<ISchParameter> sheetParameters,
            IUpdateParameterOptions updateParameterOptions,
            bool parameterOptionAdd, bool parameterOptionRemove)
        {
            if (param == null)
            {
                return false;
            }

            string paramName = param.GetState_Name();

            if (string.Equals(paramName, "Designator", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(paramName, "Comment", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (updateParameterOptions.IsParameterExist(paramName) &&
                GetParameterByName(paramName, sheetParameters) == null && param.GetState_AllowLibrarySynchronize())
            {
                return parameterOptionAdd || (parameterOptionRemove && !string.IsNullOrEmpty(paramName));
            }
            return false;
        }

        /// <summary>
        /// This component is the library source and component is the target. cParam starts as the
        /// target's parameters. In the non-update branch, CopyParameter removes every target
        /// parameter it matches from cParam, so what remains are target parameters with no source
        /// counterpart. Those allowed to synchronise, or all of them for a vault component, are
        /// deleted unless all parameters are preserved. With no options, both preserve flags come
        /// from smartUpdateParams.
        /// </summary>
        public void CopyTo_ParametersOnlyForLibUpdate(ISchComponent component, IUpdateParameterOptions updateParameterOptions)
        {
            bool isComponentFromVault = !string.IsNullOrEmpty(GetState_VaultGUID());

            bool preserveParameterLocation = this.smartUpdateParams;
            bool preserveParameterVisibility = this.smartUpdateParams;
            bool preserveAllParameters = false;
            bool updateParameterMode = false;
            if (updateParameterOptions != null)
            {
                preserveParameterLocation = updateParameterOptions.GetPreserveParameterLocations();
                preserveParameterVisibility = updateParameterOptions.GetPreserveParameterVisibility();
                preserveAllParameters = updateParameterOptions.GetPreserveAllParameters();
                updateParameterMode = updateParameterOptions.GetUpdateParameterMode();
            }

            var cParam = new List<ISchParameter>();
            var cParamNew = new List<ISchParameter>();
            LoadParameters(this, new[] { TObjectId.eParameter, TObjectId.eSchParameterSetVariant }, cParamNew);

            if (updateParameterMode)
            {
                LoadParameters(component, new[] { TObjectId.eSchParameterSetVariant, TObjectId.eParameter }, cParam);

                // Update-parameter mode works by name lists. Source parameters missing in the
                // target are added when NeedAddParameterInLibrary allows it. Target parameters
                // listed in the options are updated from the same-named source parameter; when the
                // source lacks one and the remove option is set, it is removed, except Comment.
                bool parameterOptionAdd = updateParameterOptions.GetAddParameters() == TAddRemoveParameterOption.aroReplaceValue;
                bool parameterOptionRemove = updateParameterOptions.GetRemoveParameters() == TAddRemoveParameterOption.aroDontReplaceValue;

                
                foreach (ISchParameter parameter in cParamNew.Where(p => NeedAddParameterInLibrary(p, cParam, updateParameterOptions, parameterOptionAdd, parameterOptionRemove)))
                {
                    component.AddContainedObject(parameter.I_Replicate_ForgetOriginal());
                }

                foreach (ISchParameter parameter in cParam.Where(p => p != null && !string.Equals(p.GetState_Name(), "Designator", StringComparison.OrdinalIgnoreCase) && p.GetState_AllowLibrarySynchronize() && updateParameterOptions.IsParameterExist(p.GetState_Name())))
                {
                    string parameterName = parameter.GetState_Name();
                    ISchParameter sheetParam = GetParameterByName(parameterName, cParamNew);
                    if (sheetParam == null)
                    {
                        if (!string.Equals(parameterName, "Comment", StringComparison.OrdinalIgnoreCase) && (parameterOptionRemove || (parameterOptionRemove && string.IsNullOrEmpty(parameterName))))
                        {
                            component.RemoveContainedObject(parameter);
                        }
                    }
                    else
                    {
                        UpdateParamBetweenSheetAndLibrary(preserveParameterLocation, parameter, preserveParameterVisibility,
                            sheetParam);
                    }
                }
            }
            else
            {
                LoadParameters(component, new[] { TObjectId.eParameter }, cParam);
                foreach (ISchParameter param in cParamNew.Where(p => p != null))
                {
                    CopyParameter(param, component, cParam, isComponentFromVault, preserveParameterLocation, preserveParameterVisibility);
                }

                if (!preserveAllParameters)
                {
                    foreach (ISchParameter param in cParam.Where(p => p != null && (p.GetState_AllowLibrarySynchronize() || isComponentFromVault)))
                    {
                        component.RemoveContainedObject(param);
                    }
                }
            }
        }

        /// <summary>
        /// Existing parameters are matched to revision parameters by exact, case-sensitive name,
        /// and only in update-parameter mode; a match takes the revision value and is consumed.
        /// Other existing parameters are removed unless parameters are preserved. Every revision
        /// parameter left over is added as a new hidden string parameter at the component location;
        /// in non-update mode that means all of them.
        /// </summary>
        public void UpdateParametersFromLibraryRevision(IULB_ItemRevision revision, IUpdateParameterOptions updateParameterOptions)
        {
            List<IEDM_Parameter> GetParametersFromRevision()
            {
                var paramsInReference = revision.GetParameterCount();

                var paramEDms = new List<IEDM_Parameter>();
                for (int i = 0; i < paramsInReference; i++)
                {
                    paramEDms.Add(revision.GetParameter(i));
                }

                return paramEDms;
            }
            bool preserveAllParameters = false;
            bool updateParameterMode = false;
            if (updateParameterOptions != null)
            {
                preserveAllParameters = updateParameterOptions.GetPreserveAllParameters() ||
                                        updateParameterOptions.GetOverridePreserveParameters();
                updateParameterMode = updateParameterOptions.GetUpdateParameterMode();
            }  
            var cParam = new List<ISchParameter>();
            List<IEDM_Parameter> paramEDms = GetParametersFromRevision();
            LoadParameters(this, new[] { TObjectId.eParameter, TObjectId.eSchParameterSetVariant }, cParam);

            foreach (ISchParameter param in cParam)
            {
                var paramName = param.GetState_Name();

                if (updateParameterMode)
                {
                    IEDM_Parameter edmsParam = paramEDms.FirstOrDefault(param => param.GetParameterName().Equals(paramName));
                    if (edmsParam != null)
                    {
                        paramEDms.Remove(edmsParam);
                        param.SetState_Text(edmsParam.GetParameterValue());
                        continue;
                    }
                }
                if (!preserveAllParameters)
                {
                    RemoveContainedObject(param);
                }
            }

            foreach (IEDM_Parameter edmsParam in paramEDms)
            {
                var param = AddParameter(TParameterType.eParameterType_String, edmsParam.GetParameterName(), edmsParam.GetParameterValue());
                param.SetState_IsHidden(true);
                param.SetState_Location(GetState_Location());
            }
        }

        /// <summary>
        /// Returns the value of the RULEKIND entry in the parameter text, or an empty string when
        /// it is missing.
        /// </summary>
        private string ExtractRuleKindFromText(string text)
        {
            return ParameterUtils.GetParamValueString(text, "RULEKIND") ?? string.Empty;
        }

        private IEnumerable<ISchParameter> GetParametersByName(string name)
        {
            return DataObject.GetParametersByName(name)
                .Select(param => ((RT_SchDataModel.ISchDataObject)param).GetOwner() as ISchParameter);
        }

        /// <summary>
        /// Finds the target counterpart of a source parameter. Rule parameters match on their
        /// RULEKIND value, ClassName parameters on their text, Designator maps to the designator,
        /// and all others match by name. The matched counterpart is removed from sheetParams, so
        /// the caller will not delete it.
        /// </summary>
        private void CopyParameter(ISchParameter param, ISchComponent component, List<ISchParameter> sheetParams,
            bool isComponentFromVault, bool preserveParameterLocation, bool preserveParameterVisibility)
        {
            var paramName = param.GetState_Name();
            ISchParameter componentParam;
            if (paramName.Equals("Rule", StringComparison.OrdinalIgnoreCase))
            {
                componentParam = null;
                var componentRuleParams = (component as SchComponent)?.GetParametersByName("Rule");
                if (componentRuleParams != null)
                {
                    var paramRuleKind = ExtractRuleKindFromText(param.GetState_Text());
                    foreach (ISchParameter ruleParam in componentRuleParams)
                    {
                        var ruleParamRuleKind = ExtractRuleKindFromText(ruleParam.GetState_Text());

                        if (ruleParamRuleKind.Equals(paramRuleKind, StringComparison.OrdinalIgnoreCase))
                        {
                            componentParam = ruleParam;
                            break;
                        }
                    }
                }
            }
            else if (paramName.Equals("ClassName", StringComparison.OrdinalIgnoreCase))
            {
                componentParam = null;
                var componentRuleParams = (component as SchComponent)?.GetParametersByName("ClassName");
                if (componentRuleParams != null)
                {
                    var paramClassName = param.GetState_Text();
                    foreach (ISchParameter ruleParam in componentRuleParams)
                    {
                        var ruleParamClassName = ruleParam.GetState_Text();

                        if (ruleParamClassName.Equals(paramClassName, StringComparison.OrdinalIgnoreCase))
                        {
                            componentParam = ruleParam;
                            break;
                        }
                    }
                }
            }
            else if (paramName.Equals("Designator", StringComparison.OrdinalIgnoreCase))
            {
                componentParam = component.GetState_Designator();
            }
            else
            {
                componentParam = component.GetState_ParameterByName(paramName);
            }
            // When the source may synchronise, or the component comes from a vault, a missing
            // counterpart is added as a copy with fresh unique ids. An existing counterpart is
            // overwritten when the target may synchronise (or is from a vault) and any of these
            // holds: the name is neither Comment nor Designator; the target text is empty or *; it
            // is Comment and the source text differs from the library reference; or the source is
            // not auto-positioned or its autoposition differs from the target's.
            if (param.GetState_AllowLibrarySynchronize() || isComponentFromVault)
            {
                if (componentParam == null)
                {
                    IBasicContainer copy = param.I_Replicate_ForgetOriginal();
                    copy.ResetUniqueIds();
                    component.AddContainedObject(copy);
                }
                else if ((componentParam.GetState_AllowLibrarySynchronize() || isComponentFromVault) &&
                    (!string.Equals(param.GetState_Name(), "Comment", StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(param.GetState_Name(), "Designator", StringComparison.OrdinalIgnoreCase) ||
                    string.IsNullOrEmpty(componentParam.GetState_Text()) ||
                    string.Equals(componentParam.GetState_Text(), "*", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(param.GetState_Name(), "Comment", StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(param.GetState_Text(), DataObject.GetLibReference(), StringComparison.OrdinalIgnoreCase)
                    || !param.GetState_Autoposition() || param.GetState_Autoposition() != componentParam.GetState_Autoposition()))
                {
                    // Saves from the target its layout, read-only state and unique id, plus
                    // visibility if requested. The source is copied over and the saved values are
                    // written back. A designator keeps its own text, and the font follows the
                    // restored orientation.
                    if (preserveParameterLocation)
                    {
                        TLocation position = componentParam.GetState_Location();
                        TRotationBy90 rotation = componentParam.GetState_Orientation();
                        bool isMirrored = componentParam.GetState_IsMirrored(); 
                        TTextJustification justification = componentParam.GetState_Justification();
                        bool showName = false;
                        bool isHidden = false;
                        if (preserveParameterVisibility)
                        {
                            showName = componentParam.GetState_ShowName();
                            isHidden = componentParam.GetState_IsHidden();
                        }
                        string componentParamText = componentParam.GetState_Text();
                        bool autoposition = componentParam.GetState_Autoposition();
                        var uniqueId = componentParam.GetState_UniqueId();
                        TParameter_ReadOnlyState readOnlyState = componentParam.GetState_ReadOnlyState();
                        param.I_CopyTo_KeepOriginal(componentParam);

                        componentParam.SetState_Location(position);
                        componentParam.SetState_Orientation(rotation);
                        componentParam.SetState_IsMirrored(isMirrored);
                        componentParam.SetState_Justification(justification);
                        componentParam.SetState_ReadOnlyState(readOnlyState);
                        componentParam.SetState_UniqueId(uniqueId);
                        if (preserveParameterVisibility)
                        {
                            componentParam.SetState_ShowName(showName);
                            componentParam.SetState_IsHidden(isHidden);
                        }
                        if (string.Equals(param.GetState_Name(), "Designator", StringComparison.OrdinalIgnoreCase))
                        {
                            componentParam.SetState_Text(componentParamText);
                        }
                        componentParam.SetState_Autoposition(autoposition);
                        componentParam.UpDateFontFromOrientation();
                    }

                    else
                    if (preserveParameterVisibility)
                    {
                        // Only visibility and the unique id are kept, plus the text when the
                        // parameter is the designator.
                        bool showName = componentParam.GetState_ShowName();
                        bool isHidden = componentParam.GetState_IsHidden();
                        var uniqueId = componentParam.GetState_UniqueId();
                        string componentParamText = componentParam.GetState_Text();
                        param.I_CopyTo_KeepOriginal(componentParam);

                        componentParam.SetState_ShowName(showName);
                        componentParam.SetState_IsHidden(isHidden);
                        componentParam.SetState_UniqueId(uniqueId);
                        if (string.Equals(param.GetState_Name(), "Designator", StringComparison.OrdinalIgnoreCase))
                        {
                            componentParam.SetState_Text(componentParamText);
                        }
                    }
                    else if (string.Equals(param.GetState_Name(), "Designator"))
                    {
                        // Without preservation, a designator still keeps its text and unique id;
                        // this name check is case-sensitive, unlike the others.
                        var uniqueId = componentParam.GetState_UniqueId();
                        string componentParamText = componentParam.GetState_Text();
                        param.I_CopyTo_KeepOriginal(componentParam);

                        componentParam.SetState_UniqueId(uniqueId);
                        componentParam.SetState_Text(componentParamText);
                    }
                    else
                    {
                        var uniqueId = componentParam.GetState_UniqueId();
                        param.I_CopyTo_KeepOriginal(componentParam);

                        componentParam.SetState_UniqueId(uniqueId);
                    }

                    sheetParams.Remove(componentParam);
                }
            }
            else if (componentParam != null)
            {
                // A non-synchronising source parameter leaves its counterpart untouched, but the
                // counterpart is still removed from sheetParams so the caller keeps it.
                sheetParams.Remove(componentParam);
            }
        }

        /// <summary>
        /// Returns the first parameter in the list whose name matches, ignoring case; null
        /// otherwise.
        /// </summary>
        private ISchParameter GetParameterByName(string paramName, List<ISchParameter> paramList)
        {
            foreach (ISchParameter p in paramList)
            {
                if (string.Equals(paramName, p.GetState_Name(), StringComparison.OrdinalIgnoreCase))
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// When the requested kinds include parameter set variants, every object found is kept.
        /// Otherwise the comment and configurable parameters are left out.
        /// </summary>
        private void LoadParameters(ISchComponent component, TObjectId[] objectIds, List<ISchParameter> paramList)
        {
            var iter = new SchIterator(component, TLookupDepth.eLookupFirstLevel);
            var set = new TObjectSet(objectIds);
            iter.AddFilter_ObjectSet(ref set);
            foreach (SchParameter param in iter.GetObjects<SchParameter>())
            {
                if (objectIds.Contains(TObjectId.eSchParameterSetVariant) || !string.Equals(param.GetState_Name(), "Comment", StringComparison.OrdinalIgnoreCase) &&
                    !param.GetState_IsConfigurable())
                {
                    paramList.Add(param);
                }
            }
        }

        /// <summary>
        /// The current implementation is identified by its model vault GUID followed by its model
        /// item GUID. When that text is non-empty, each implementation of the new component becomes
        /// current exactly when its own combination is equal, so none ends up current if nothing
        /// matches.
        /// </summary>
        private void KeepCurrentImplementationIfPossible(ISchComponent newComponent)
        {
            if (newComponent == null)
            {
                return;
            }

            var currentImplementation = GetAllImplementations().FirstOrDefault(i => i.GetState_IsCurrent());
            if (currentImplementation == null)
            {
                return;
            }

            var currentModelIdentifier = currentImplementation.GetState_ModelVaultGUID()
                + currentImplementation.GetState_ModelItemGUID();

            if (string.IsNullOrEmpty(currentModelIdentifier))
            {
                return;
            }

            foreach (var implementation in (newComponent as SchComponent).GetAllImplementations())
            {
                implementation.SetState_IsCurrent(
                    currentModelIdentifier.Equals(implementation.GetState_ModelVaultGUID()
                        + implementation.GetState_ModelItemGUID()));
            }
        }

        /// <summary>
        /// Managed components, which have vault and revision GUIDs, load the exact revision and
        /// take the new comment; if no schematic component can be built, the library component
        /// object is loaded instead. Unmanaged ones load by library identifier and design item id,
        /// and the comment takes the new library reference only if it currently equals the old one.
        /// When nothing is found, a warning is queued unless quiet, and the design item id is set
        /// back to saveDesignItemId.
        /// </summary>
        private bool DoUpdateComponentFromLibrary(string saveDesignItemId, bool quiet, IUpdateParameterOptions updateParameterOptions)
        {
            UpdateComment updateComment;
            ISchComponent foundComponent = null;
            IULB_Component libComp = null;
            if (!string.IsNullOrEmpty(DataObject.GetVaultGUID()) && !string.IsNullOrEmpty(DataObject.GetRevisionGUID()))
            {
                updateComment = UpdateComment.CopyNewComment;
                foundComponent = SchLibQuickReader.CreateAndLoadComponent(TLibIdentifierKind.eIdentifierKindRevisionGUID, DataObject.GetVaultGUID(), DataObject.GetRevisionGUID(), DataObject.GetDesignItemId());
                if (foundComponent == null)
                {
                    libComp = SchLibQuickReader.LoadLibraryComponent(DataObject.GetVaultGUID(), DataObject.GetRevisionGUID());
                }
            }
            else
            {
                updateComment = string.Equals(GetState_Comment().GetState_Text(), DataObject.GetLibReference()) ? UpdateComment.CopyLibraryReference : UpdateComment.RemainUnchanged;
                foundComponent = SchLibQuickReader.CreateAndLoadComponent(GetState_LibIdentifierKind(), GetState_LibraryIdentifier(), DataObject.GetDesignItemId(), string.Empty);
            }

            if (foundComponent != null)
            {
                KeepCurrentImplementationIfPossible(foundComponent);
                ComponentUtils.UpdatePartFromReference_Full(this, foundComponent as SchComponent, updateParameterOptions,
                    updateComment, null);
                return true;
            }
            else if (libComp != null)
            {
                ComponentUtils.UpdatePartFromLibrary(this, libComp, updateParameterOptions);
                return true;
            }
            else
            {
                if (!quiet)
                {
                    (IoCProvider.Resolve<IServerModule>().GetProcessControl() as IProcessControlEx)?.AddPostProcessMessage(TMessageKind.mkWarning, Strings.CannotFindComponentInLibrary, true);
                }
                SetState_DesignItemId(saveDesignItemId ?? string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Creates one sheet entry for a pin. The name comes from the transformer when given,
        /// otherwise from the pin. The I/O type comes from the pin, and the arrow style and side
        /// from the pin orientation. The distance is measured from the sheet symbol location along
        /// y for left and right pins and along x for top and bottom pins. Example: a right pin at y
        /// 500000 with the symbol at y 900000 gives 400000. Nothing happens without an owner
        /// document.
        /// </summary>
        private void CallMethod(SchPin pin, ISchDocument ownerDocument, ITransformPinNameToPortName transformPinNameToPortName, ISchSheetSymbol sheetSymbol)
        {
            if (ownerDocument == null)
            {
                return;
            }
            ISchSheetEntry sheetEntry = ObjectsFactory.Instance.GetGlobalCopy<ISchSheetEntry>(TObjectId.eSheetEntry, ownerDocument.GetState_UnitSystem());
            if (sheetEntry == null)
            {
                return;
            }
            sheetEntry.SetState_Name(transformPinNameToPortName == null ? pin.GetState_Name() : transformPinNameToPortName.GetPortNameForPin(pin));
            sheetEntry.SetState_IOType(pin.PinToPortIo());

            switch (pin.GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    sheetEntry.SetState_Style(TPortArrowStyle.ePortRight);
                    sheetEntry.SetState_Side(TLeftRightSide.eRightSide);
                    sheetEntry.SetState_DistanceFromTop(Math.Abs(pin.GetState_Location().Y - sheetSymbol.GetState_Location().Y));
                    break;
                case TRotationBy90.eRotate90:
                    sheetEntry.SetState_Style(TPortArrowStyle.ePortTop);
                    sheetEntry.SetState_Side(TLeftRightSide.eTopSide);
                    sheetEntry.SetState_DistanceFromTop(Math.Abs(pin.GetState_Location().X - sheetSymbol.GetState_Location().X));
                    break;
                case TRotationBy90.eRotate180:
                    sheetEntry.SetState_Style(TPortArrowStyle.ePortLeft);
                    sheetEntry.SetState_Side(TLeftRightSide.eLeftSide);
                    sheetEntry.SetState_DistanceFromTop(Math.Abs(pin.GetState_Location().Y - sheetSymbol.GetState_Location().Y));
                    break;
                case TRotationBy90.eRotate270:
                    sheetEntry.SetState_Style(TPortArrowStyle.ePortBottom);
                    sheetEntry.SetState_Side(TLeftRightSide.eBottomSide);
                    sheetEntry.SetState_DistanceFromTop(Math.Abs(pin.GetState_Location().X - sheetSymbol.GetState_Location().X));
                    break;
            }
            sheetSymbol.AddContainedObject(sheetEntry);
        }

        /// <summary>
        /// Sizes the sheet symbol from the rectangle and places it at (x1, y2). The sheet name is
        /// the designator text. The file name is the sheet part file name unless that is empty or
        /// *, in which case the comment's calculated value is used. The file name is placed below
        /// y1 by the default offset of the document's unit system, or of the imperial system when
        /// there is no document. One entry is added for each current-part pin found at sheet depth.
        /// </summary>
        private void UpdateSheetSymbol(ISchSheetSymbol sheetSymbol, TCoordRect boundingRect, ITransformPinNameToPortName transformPinNameToPortName)
        {
            ISchDocument ownerDocument = GetOwnerDocumentExt();

            sheetSymbol.SetState_XSize(Math.Abs(boundingRect.x2 - boundingRect.x1));
            sheetSymbol.SetState_YSize(Math.Abs(boundingRect.y2 - boundingRect.y1));
            TLocation sheetSymbolLocation = new TLocation { X = boundingRect.x1, Y = boundingRect.y2 };
            sheetSymbol.SetState_Location(sheetSymbolLocation);
            ISheetName sheetName = sheetSymbol.GetState_SheetName();
            sheetName.SetState_Text(designator.GetState_Text());
            sheetName.SetState_Location(sheetSymbolLocation);
            ISheetFileName sheetFileName = sheetSymbol.GetState_SheetFileName();
            string partFileName = DataObject.GetSheetPartFileName();
            sheetFileName.SetState_Text((!string.IsNullOrEmpty(partFileName) && !partFileName.Equals("*")) ? partFileName : comment.GetState_CalculatedValueString());
            sheetSymbolLocation.Y = boundingRect.y1 - (ownerDocument == null ? Rt_Schematic.Consts.cDefaultSheetFileNamePosition[TUnitSystem.eImperial] : Rt_Schematic.Consts.cDefaultSheetFileNamePosition[ownerDocument.GetState_UnitSystem()]);
            sheetFileName.SetState_Location(sheetSymbolLocation);

            var iterator = new SchIterator(DataObject, TLookupDepth.eLookupSheet);
            iterator.AddObjectIdFilter(new TObjectSet(GetPinType()));
            iterator.AddFilter_CurrentPartPrimitives();

            foreach (SchBasicContainer primitive in iterator)
            {
                if (primitive is SchPin pin)
                {
                    CallMethod(pin, ownerDocument, transformPinNameToPortName, sheetSymbol);
                }
            }

            sheetSymbol.SetState_xSizeySize();
        }

        public void UpdateComponentFromLibrary(string saveDesignItemID, bool quiet, IUpdateParameterOptions updateParameterOptions)
        {
            DoUpdateComponentFromLibrary(saveDesignItemID ?? string.Empty, quiet, updateParameterOptions);
        }

        public bool UpdatePartFromReferenceFull(ISchComponent referencePart, IUpdateParameterOptions updateParameterOptions, ISchCommandManagerExt cmdManager)
        {
            UpdateComment updateComment = UpdateComment.RemainUnchanged;
            if (string.Equals(GetState_SchComment().GetState_Text(), GetState_LibReference()))
            {
                updateComment = UpdateComment.CopyLibraryReference;
            }
            return ComponentUtils.UpdatePartFromReference_Full(this, referencePart as SchComponent, updateParameterOptions, updateComment, cmdManager);
        }

        public bool UpdatePartFromReferenceSymbol(ISchComponent referencePart, bool updateComponentKind, IUpdateParameterOptions updateParameterOptions)
        {
            return ComponentUtils.UpdatePartFromReference_Symbol(this, referencePart as SchComponent, updateComponentKind, updateParameterOptions);
        }

        public ISchSheetSymbol CopyAsSheetSymbol()
        {
            ISchDocument ownerDocument = GetOwnerDocumentExt();
            if (ownerDocument == null)
            {
                return null;
            }

            ISchSheetSymbol sheetSymbol = ObjectsFactory.Instance.GetGlobalCopy<ISchSheetSymbol>(TObjectId.eSheetSymbol, ownerDocument.GetState_UnitSystem());

            if (sheetSymbol == null)
            {
                return null;
            }

            // The bounding rectangle of visible children is widened to the grid: x1 and y1 are
            // rounded down, while x2 and y2 are rounded down and then moved one step further.
            // Example: with grid 100000, x1 150000 and x2 430000 become 100000 and 500000, and x2
            // 400000 also becomes 500000. A zero grid leaves the rectangle unchanged.
            var boundBrExcludeHiddenObject = new BrAllVisibleChildren(this);
            TCoordRect boundRtSym = boundBrExcludeHiddenObject.Calculate();
            var gridSize = ownerDocument.GetState_SnapGridOn() ? ownerDocument.GetState_SnapGridSize() : ownerDocument.GetState_VisibleGridSize();

            if (gridSize != 0)
            {
                boundRtSym.x1 = boundRtSym.x1 / gridSize * gridSize;
                boundRtSym.x2 = (boundRtSym.x2 / gridSize + 1) * gridSize;
                boundRtSym.y1 = boundRtSym.y1 / gridSize * gridSize;
                boundRtSym.y2 = (boundRtSym.y2 / gridSize + 1) * gridSize;
            }

            UpdateSheetSymbol(sheetSymbol, boundRtSym, null);
            sheetSymbol.SetState_xSizeySize();
            return sheetSymbol;
        }

        /// <summary>
        /// Starts from the rectangle of visible children without parameters and pulls each side
        /// inward once, for the first pin whose edge lies on that side. The pull is 200000, plus
        /// the pin length when the pin runs along that side. Pin length is the bus line width entry
        /// for bus pins and 100000 otherwise. Only plain pins are checked. Example: left edge 0
        /// with a horizontal pin there gives a left edge of 200000.
        /// </summary>
        public ISchSheetSymbol ConvertToSheetSymbol(ITransformPinNameToPortName transformPinNameToPortName)
        {
            var boundBrExcludeHiddenParams = new BrVisibleChildrenNoParameter(this);
            TCoordRect boundRect = boundBrExcludeHiddenParams.Calculate();
            var pinsInNeededSide = new[] { false, false, false, false };

            foreach (ISchPin pinPrimitive in SchIterator.GetObjects<ISchPin>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.ePin))
            {
                TCoordRect pinRect = pinPrimitive.GetState_OwnBoundingRectangle();
                TRotationBy90 pinRotation = pinPrimitive.GetState_Orientation();
                int pinLength = pinPrimitive.IsBusPin() ? RtSchematicExt.BusLineWidthArray[1] : 100000;

                if (!pinsInNeededSide[0] && boundRect.Left == pinRect.Left)
                {
                    pinsInNeededSide[0] = true;
                    boundRect.Left += 200000;
                    if ((pinRotation == TRotationBy90.eRotate90) || (pinRotation == TRotationBy90.eRotate270))
                    {
                        boundRect.Left += pinLength;
                    }
                }
                if (!pinsInNeededSide[1] && boundRect.Right == pinRect.Right)
                {
                    pinsInNeededSide[1] = true;
                    boundRect.Right -= 200000;
                    if ((pinRotation == TRotationBy90.eRotate90) || (pinRotation == TRotationBy90.eRotate270))
                    {
                        boundRect.Right -= pinLength;
                    }
                }
                if (!pinsInNeededSide[2] && boundRect.Top == pinRect.Top)
                {
                    pinsInNeededSide[2] = true;
                    boundRect.Top -= 200000;
                    if ((pinRotation == TRotationBy90.eRotate0) || (pinRotation == TRotationBy90.eRotate180))
                    {
                        boundRect.Top -= pinLength;
                    }
                }
                if (!pinsInNeededSide[3] && boundRect.Bottom == pinRect.Bottom)
                {
                    pinsInNeededSide[3] = true;
                    boundRect.Bottom += 200000;
                    if ((pinRotation == TRotationBy90.eRotate0) || (pinRotation == TRotationBy90.eRotate180))
                    {
                        boundRect.Bottom += pinLength;
                    }
                }
            }

            ISchSheetSymbol sheetSymbol = ObjectsFactory.Instance.CreateObjectById(TObjectId.eSheetSymbol) as ISchSheetSymbol;
            UpdateSheetSymbol(sheetSymbol, boundRect, transformPinNameToPortName);
            return sheetSymbol;
        }

        /// <summary>
        /// Swapping needs a different part with the same non-zero number of distinct pin
        /// designators in the current display mode. Every pin in both parts must also share the
        /// swap id of the first pin of the current part, ignoring case.
        /// </summary>
        public bool Allow_SwapToPart(int partId)
        {
            if (partId == DataObject.GetCurrentPartID())
            {
                return false;
            }

            Dictionary<string, ISchPin> pinDesignatorPinFromCurrentPartDict = GetState_PinsForPart_ForCurrentMode(DataObject.GetCurrentPartID());
            Dictionary<string, ISchPin> pinDesignatorPinFromPartDict = GetState_PinsForPart_ForCurrentMode(partId);

            if (pinDesignatorPinFromCurrentPartDict.Count == pinDesignatorPinFromPartDict.Count && pinDesignatorPinFromCurrentPartDict.Count > 0)
            {
                string firstParentIdPart = pinDesignatorPinFromCurrentPartDict.First().Value.GetState_SwapIdPart();
                foreach (var entry in pinDesignatorPinFromCurrentPartDict)
                {
                    if (!string.Equals(firstParentIdPart, entry.Value.GetState_SwapIdPart(), StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
                foreach (var entry in pinDesignatorPinFromPartDict)
                {
                    if (!string.Equals(firstParentIdPart, entry.Value.GetState_SwapIdPart(), StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        private Dictionary<string, ISchPin> GetState_PinsForPart_ForCurrentMode(int partId)
        {
            return GetState_PinsForAllParts(pin => pin.GetState_OwnerPartDisplayMode() == DataObject.GetDisplayMode()
                && pin.GetState_OwnerPartId() == partId);
        }

        /// <summary>
        /// An empty comment, or one equal to *, is replaced by the library reference.
        /// </summary>
        public void SetCommentToLibRefIfNecessary()
        {
            string commentStr = GetState_Comment().GetState_Text();
            if (string.IsNullOrEmpty(commentStr) || "*".Equals(commentStr))
            {
                GetState_Comment().SetState_Text(DataObject.GetLibReference());
            }
        }

        public void ResetReferenceLocation()
        {
            SetState_Location(new TLocation { X = 0, Y = 0 });
        }

        public void ResetOrientation()
        {
            SetState_OrientationWithoutRotating(TRotationBy90.eRotate0);
        }

        private ISchParameter CreateConfiguratorNameParameter()
        {
            ISchParameter param = DoAddParameter();
            param.SetState_Name(RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Configuratorname]);
            param.SetState_Location(GetState_Location());
            param.SetState_ReadOnlyState(TParameter_ReadOnlyState.eREADONLYSTATE_DONT_COPY_PARAMETER_VALUE);
            param.SetState_IsHidden(true);
            return param;
        }

        /// <summary>
        /// Only components that lack the configurator-name parameter and whose library reference is
        /// in the fixed list get one. TSK3000A and PPC405A map to FPGA_MCU32, WB_MEM_CTRL and
        /// MEM_CTRL map to WB_MEM_CTRL, and every other listed reference maps to itself.
        /// </summary>
        public void AddConfiguratorNameIfNecessary()
        {
            string configuratorNameParamName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Configuratorname];
            ISchParameter configuratorNameParam = GetState_ParameterByName(configuratorNameParamName);
            if (configuratorNameParam == null)
            {
                var exceptionLibRef = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                {
                    "AND000S", "SINE000W_000H", "J000S_000B", "J000B_000S", "WB_MEM_CTRL", "MEM_CTRL", "TSK3000A", "PPC405A",
                    "WB_INTERCON", "WB_DUALMASTER", "WB_PRTIO", "FIR_FILTER", "TSK165"
                };
                string libraryReference = DataObject.GetLibReference();
                if (exceptionLibRef.Contains(libraryReference))
                {
                    configuratorNameParam = CreateConfiguratorNameParameter();
                    if ("TSK3000A".Equals(libraryReference, StringComparison.OrdinalIgnoreCase) || "PPC405A".Equals(libraryReference, StringComparison.OrdinalIgnoreCase))
                    {
                        configuratorNameParam.SetState_Text("FPGA_MCU32");
                    }
                    else if ("WB_MEM_CTRL".Equals(libraryReference, StringComparison.OrdinalIgnoreCase) || "MEM_CTRL".Equals(libraryReference, StringComparison.OrdinalIgnoreCase))
                    {
                        configuratorNameParam.SetState_Text("WB_MEM_CTRL");
                    }
                    else
                    {
                        configuratorNameParam.SetState_Text(libraryReference);

                    }
                }
            }
        }

        /// <summary>
        /// Builds the command text ObjectKind=DocumentList|Document1= followed by the encoded
        /// library path, and sends it to the workspace manager with the current view. Nothing is
        /// sent when no client exists.
        /// </summary>
        public void ShowLibraryInExplorer()
        {
            string libPath = string.Empty;
            ILibraryInterface libInterface = EDP.Utils.GetLibraryInterface();
            if (libInterface != null)
            {
                libPath = libInterface.FindComponentDisplayPath(GetState_LibIdentifierKind(),
                    GetState_LibraryIdentifier(),
                    DataObject.GetDesignItemId());
            }

            if (string.IsNullOrEmpty(libPath))
            {
                DXP.Utils.ShowInfo("Component not found in libraries", string.Empty);
                return;
            }
            var uiScript = new StringBuilder("ObjectKind=DocumentList|Document1=");
            uiScript.Append(DXP.Parameter.EncodeValue(libPath));
            IClient apiClient = IoCProvider.ResolveOptional<IClient>();
            if (apiClient == null)
            {
                return;
            }
            using (var view = new ComWrapperExt<IServerDocumentView>(apiClient.GetCurrentView(), apiClient))
            {
                DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:ExploreTo", uiScript, view.Value);
            }
        }

        /// <summary>
        /// Both wrappers pass a single-item list to the batch helpers.
        /// </summary>
        public TSourceChangeAction ChangeComponentLibraryToVault(string vaultGuid, bool allowSelectNew, TSourceChangeAction action)
        {
            return ComponentLibraryUtils.ChangeComponentsToVault(new List<SchComponent> { this }, vaultGuid, allowSelectNew, action);
        }

        public TSourceChangeAction ChangeComponentLibraryToLibrary(string libraryName, string tableName, bool allowSelectNew, TSourceChangeAction action)
        {
            return ComponentLibraryUtils.ChangeComponentsToLibrary(new List<SchComponent> { this }, libraryName, tableName, allowSelectNew, action);
        }

        /// <summary>
        /// The pin-change notification and post-processing run only when the helper reports that
        /// pins were edited; the owner document must exist at that point.
        /// </summary>
        public bool EditPinsWithSelection(ISafeInterfaceList selectedPins)
        {
            if (SchDataModel.Instance.Helper.Component_EditPinsWithSelection(this, selectedPins))
            {
                GetOwnerDocumentExt().GetState_ViewNotifier().Notify_PinChange();
                UpdatePart_PostProcess();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a pin of the component's pin type from the global template with a new unique id
        /// and the smallest free numeric designator. It takes the current part and display mode,
        /// and its accessibility from PinsMoveable. The pin is moved to the right-bottom corner of
        /// the body rectangle, or to the origin when the body is empty, and the alternate-function
        /// hover cache is cleared. Returns null without an owner document or for another pin type.
        /// </summary>
        public Rt_Schematic.ISch_Pin AddPin()
        {
            ISchDocument ownerDocument = GetOwnerDocumentExt();
            if (ownerDocument == null)
            {
                return null;
            }

            ISchPin pin = null;

            switch (GetPinType())
            {
                case TObjectId.ePin:
                    pin = ObjectsFactory.Instance.GetGlobalCopy<ISchPin>(TObjectId.ePin, ownerDocument.GetState_UnitSystem());
                    break;
                case TObjectId.eHarnessPin:
                    pin = ObjectsFactory.Instance.GetGlobalCopy<ISchHarnessPin>(TObjectId.eHarnessPin, ownerDocument.GetState_UnitSystem());
                    break;
            }

            if (pin == null)
            {
                return null;
            }

            pin.SetState_UniqueId(ownerDocument.GenerateUniqueID());
            pin.SetState_Designator(GetState_NewPinDesignator());
            pin.SetState_OwnerPartId(GetState_CurrentPartID());
            pin.SetState_OwnerPartDisplayMode(GetState_DisplayMode());
            pin.SetState_IsAccessible(GetState_PinsMoveable());

            var boundRect = new BrNoParameterNoHiddenObject(this);
            TCoordRect rect = boundRect.Calculate();
            var startPoint = new TLocation();

            if (!GeometryUtils.RectangleEqualRectangle(rect, RtSchematicExt.DefaultMaxMinRect))
            {
                startPoint.X = rect.Right;
                startPoint.Y = rect.Bottom;
            }

            pin.MoveByXY(startPoint.X - pin.GetState_Location().X, startPoint.Y - pin.GetState_Location().Y);
            AddContainedObject(pin);
            pin.GraphicallyInvalidate();
            alternatePinFunctionHover.ClearHoverCache();
            return pin as ISch_Pin;
        }

        /// <summary>
        /// Entries that are not SchPin are skipped; the hover cache is cleared once after all
        /// removals.
        /// </summary>
        public void RemovePins(ISafeInterfaceList pins)
        {
            if (pins == null)
            {
                return;
            }

            int count = pins.GetCount_ISafeInterfaceList();
            for (int i = 0; i < count; i++)
            {
                if (pins.Get_ISafeInterfaceList(i) is SchPin pin)
                {
                    RemoveContainedObject(pin);
                    pin.GraphicallyInvalidate();
                }
            }
            alternatePinFunctionHover.ClearHoverCache();
        }

        /// <summary>
        /// In a library editor, the primitives are handed back from the editor, the current
        /// component switches to the pin's part, and the primitives go back to the editor. This
        /// ensures the pin is present before the view zooms to it.
        /// </summary>
        public void JumpTo(ISch_Pin pin)
        {
            ISchDocument ownerDocument = GetOwnerDocumentExt();
            if (ownerDocument == null)
            {
                return;
            }

            if (pin is ISchPin schPin)
            {
                if (ownerDocument is ISchLib schLib)
                {
                    schLib.TransferComponentsPrimitivesBackFromEditor();
                    schLib.GetState_CurrentSchComponent().SetState_CurrentPartID(schPin.GetState_OwnerPartId());
                    schLib.TransferComponentsPrimitivesToEditor();
                }
                ownerDocument.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(schPin);
            }
        }

        /// <summary>
        /// Question marks are stripped from the designator so U? and U hash alike. Name and
        /// description are included only when requested, and the items are sorted before joining.
        /// </summary>
        public string GetFullHash(bool includeName, bool includeDescription)
        {
            var items = new List<string>
            {
                "GraphicalHash=" + GetGraphicalHash()
            };
            if (designator != null)
            {
                string designatorWithoutQuestionMarks = designator.GetState_Text().Replace("?", "");
                items.Add("Designator=" + designatorWithoutQuestionMarks);
            }
            if (includeName)
            {
                items.Add("Name=" + GetState_LibReference());
            }
            if (includeDescription)
            {
                items.Add("Description=" + GetState_ComponentDescription());
            }

            items.Sort();
            return string.Join("|", items).FullStringMD5Digest();
        }

        /// <summary>
        /// Clears the flag and destroys the variant object if it is a SchComponent.
        /// </summary>
        private void ReleaseVariantComponent()
        {
            hasVariantComponent = false;
            if (variantComponent != null)
            {
                (variantComponent as SchComponent)?.DestroySchObject();
                variantComponent = null;
            }
        }
        #region IReleasable Members

        public string Name()
        {
            return DataObject.GetLibReference();
        }

        public bool GetEnabledForRelease()
        {
            return enabledForRelease;
        }

        public void SetEnabledForRelease(bool value)
        {
            enabledForRelease = value;
        }

        public string GetExistingItemGUID()
        {
            return DataObject.GetSymbolItemGUID();
        }

        /// <summary>
        /// Null becomes empty. The value is stored, and the owner document marked modified, only
        /// when it differs from the stored symbol item GUID, ignoring case. SetExistingRevisionGUID
        /// below follows the same pattern.
        /// </summary>
        public void SetExistingItemGUID(string value)
        {
            value = value ?? string.Empty;
            if (!string.Equals(value, DataObject.GetSymbolItemGUID(), StringComparison.OrdinalIgnoreCase))
            {
                DataObject.SetSymbolItemGUID(value);
                var ownerDocument = GetOwnerDocumentExt();
                if (ownerDocument?.ServerDocumentBasic() != null)
                {
                    ownerDocument.ServerDocumentBasic().SetModified(true);
                }
            }
        }

        public string GetExistingRevisionGUID()
        {
            return DataObject.GetSymbolRevisionGUID();
        }

        public void SetExistingRevisionGUID(string value)
        {
            value = value ?? string.Empty;
            if (!string.Equals(value, DataObject.GetSymbolRevisionGUID(), StringComparison.OrdinalIgnoreCase))
            {
                DataObject.SetSymbolRevisionGUID(value);
                var ownerDocument = GetOwnerDocumentExt();
                if (ownerDocument?.ServerDocumentBasic() != null)
                {
                    ownerDocument.ServerDocumentBasic().SetModified(true);
                }
            }
        }

        /// <summary>
        /// Fixed identifier; PrepareItem writes the same value into new items.
        /// </summary>
        public string GetContentTypeGUID()
        {
            return "CB22DA24-E317-11DF-B822-12313F0024A2";
        }

        public bool NeedsReleasedFolder()
        {
            return true;
        }

        /// <summary>
        /// Works only for components in a schematic library that have no symbol item GUID yet.
        /// Creates an item in the library's release vault with an empty HRID and the component
        /// description. Folder, life cycle definition and revision naming scheme come from the
        /// library document. Returns null when the vault is not installed.
        /// </summary>
        public IULB_Item PrepareItem()
        {
            var ownerDocument = GetOwnerDocumentExt() as ISchLib;
            if (ownerDocument == null)
            {
                return null;
            }
            if (!string.IsNullOrEmpty(DataObject.GetSymbolItemGUID()))
            {
                return null;
            }

            var manager = IoCProvider.Resolve<IEDMS_VaultManager>();
            using (var vault = new ComWrapperExt<IEDMS_Vault>(manager?.GetInstalledVaultByGUID(ownerDocument.GetState_ReleasevaultGUID()), manager))
            {
                if (vault.Value != null)
                {
                    IULB_Item item = vault.Value.CreateItem();
                    item.SetHRID(string.Empty);
                    item.SetDescription(DataObject.GetComponentDescription());
                    item.SetFolderGUID(ownerDocument.GetState_FolderGUID());
                    item.SetLifeCycleDefinitionGUID(ownerDocument.GetState_LifeCycleDefinitionGUID());
                    item.SetRevisionNamingSchemeGUID(ownerDocument.GetState_RevisionNamingSchemeGUID());
                    item.SetContentTypeGUID("CB22DA24-E317-11DF-B822-12313F0024A2");
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// A referenced revision still in its planned state is returned for reuse. Otherwise a new
        /// revision is built after it: the next revision id from the item's naming scheme, ancestor
        /// set to the old revision, name from the comment, and HRID as item HRID, dash, revision
        /// id. The release date is now as an OLE Automation date, plus the initial life cycle state
        /// when one exists. Returns null when the library, vault, referenced revision or item is
        /// missing.
        /// </summary>
        public IULB_ItemRevision PrepareItemRevision()
        {
            var ownerDocument = GetOwnerDocumentExt() as ISchLib;
            if (ownerDocument == null)
            {
                return null;
            }

            var manager = IoCProvider.Resolve<IEDMS_VaultManager>();
            using (var vault = new ComWrapperExt<IEDMS_Vault>(manager?.GetInstalledVaultByGUID(ownerDocument.GetState_ReleasevaultGUID()), manager))
            {
                if (vault.Value != null)
                {
                    IULB_ItemRevision revisionInReference = vault.Value.ItemRevisionByGUID(DataObject.GetSymbolRevisionGUID());
                    if (revisionInReference == null)
                    {
                        return null;
                    }
                    if (RT_EDMSUtils.ItemRevisionInPlannedState(vault.Value, revisionInReference))
                    {
                        return revisionInReference;
                    }

                    IULB_Item item = vault.Value.ItemByGUID(DataObject.GetSymbolItemGUID());
                    if (item == null)
                    {
                        return null;
                    }

                    IULB_ItemRevision revision = vault.Value.CreateItemRevision();
                    IULB_RevisionNamingScheme scheme = vault.Value.RevisionNamingSchemeByGUID(item.GetRevisionNamingSchemeGUID());
                    RT_EDMSUtils.SetNextRevisionId(revision, revisionInReference, scheme);
                    revision.SetAncestorRevisionGUID(revisionInReference.GetGUID());
                    revision.SetName(GetState_Comment().GetState_Text());
                    revision.SetContentTypeGUID("CB09A478-E317-11DF-B822-12313F0024A2");
                    revision.SetDescription(DataObject.GetComponentDescription());
                    revision.SetFolderGUID(revisionInReference.GetFolderGUID());
                    revision.SetHRID(revisionInReference.GetItemHRID() + "-" + revision.GetRevisionId());
                    revision.SetItemGUID(revisionInReference.GetItemGUID());
                    revision.SetItemHRID(revisionInReference.GetItemHRID());
                    revision.SetReleaseDate(DateTime.Now.ToOADate());

                    IULB_LifeCycleState lifeCycleState = RT_EDMSUtils.GetInitialLifeCycleState(vault.Value, item.GetLifeCycleDefinitionGUID());

                    if (lifeCycleState != null)
                    {
                        revision.SetLifeCycleStateGUID(lifeCycleState.GetGUID());
                    }

                    return revision;
                }
            }

            return null;
        }

        public rt_basic.IInterfaceList PrepareItemRevisionLinks()
        {
            return null;
        }

        /// <summary>
        /// Returns the warning as soon as any implementation, or any parameter other than the
        /// comment, is found at the first level.
        /// </summary>
        public string PrepareMessage()
        {
            var iter = new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel, new TObjectSet(TObjectId.eImplementation, TObjectId.eParameter));
            foreach (SchBasicContainer schObj in iter)
            {
                if (comment != schObj)
                {
                    return "Warning: Models and Parameters will not be released with this symbol.  Models and Parameters can be released using a Component Library.";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Inside a library, the symbol vault GUID is first set to the library's release vault. The
        /// symbol is then saved in the folder as the cleaned library reference plus .SchLib. The
        /// original library reference is restored in the finally block even if the save fails.
        /// </summary>
        public void PrepareReleasedFolder(string folderPath)
        {
            folderPath = folderPath ?? string.Empty;
            var ownerDocument = GetOwnerDocumentExt() as ISchLib;
            if (ownerDocument != null)
            {
                DataObject.SetSymbolVaultGUID(ownerDocument.GetState_ReleasevaultGUID());
            }

            string oldComponentName = DataObject.GetLibReference();
            string cleanComponentName = FileUtils.RemoveBadCharactersFromFileName(DataObject.GetLibReference());
            DataObject.SetLibReference(cleanComponentName);
            try
            {
                SaveToFile(FileUtils.PathAddBackslash(folderPath) + cleanComponentName + ".SchLib");
            }
            finally
            {
                DataObject.SetLibReference(oldComponentName);
            }
        }

        public bool IsGenericComponent()
        {
            return DataObject.IsGenericComponent();
        }

        public string GetState_GenericComponentTemplateGuid()
        {
            return DataObject.GetGenericComponentTemplateGuid();
        }

        public void SetState_GenericComponentTemplateGuid(string argValue)
        {
            DataObject.SetGenericComponentTemplateGuid(argValue ?? string.Empty);
        }

        #endregion

        public void AddOrModifyVirtualParameter(ISch_BasicContainer container, string text, uint color, bool isHidden)
        {
            virtualParameterImplementation.AddOrModifyVirtualParameter(container, text, color, isHidden);
        }

        public void ClearVirtualParameter()
        {
            virtualParameterImplementation.ClearVirtualParameter();
        }

        public ISchVirtualParameter GetVirtualParameter()
        {
            return virtualParameterImplementation.GetVirtualParameter();
        }

        public IAlternatePinFunctionHover GetState_AlternatePinFunctionHover()
        {
            return alternatePinFunctionHover;
        }

        public int GetState_MatchingSubcircuitsCount()
        {
            return matchingSubcircuitsCount;
        }

        public void SetState_MatchingSubcircuitsCount(int value)
        {
            matchingSubcircuitsCount = value;
        }

        public bool GetState_PlacementMode()
        {
            return placementMode;
        }

        public void SetState_PlacementMode(bool value)
        {
            placementMode = value;
        }

        /// <summary>
        /// Sets the stored pin count back to 0 so the next GetAllPinCount recounts.
        /// </summary>
        public override void ClearScrapCompileChanges()
        {
            DataObject.SetAllPinCount(0);
            base.ClearScrapCompileChanges();
        }

        /// <summary>
        /// Subclasses may return another pin kind; AddPin handles ePin and eHarnessPin.
        /// </summary>
        public virtual TObjectId GetPinType()
        {
            return TObjectId.ePin;
        }

        protected override IEnumerable<ISchControl> GetControls()
        {
            if (subcircuitIndicatorControl != null)
            {
                yield return subcircuitIndicatorControl;
            }
        }

        /// <summary>
        /// Returns null when smart component placement is disabled or the data object is not
        /// subcircuit-capable; otherwise the same control instance is reused.
        /// </summary>
        public ISchControl GetSubcircuitControl()
        {
            if (!IsSubcircuitCapable())
            {
                return null;
            }

            if (subcircuitIndicatorControl == null)
            {
                subcircuitIndicatorControl = new SchSubcircuitIndicatorControl(this);
            }

            return subcircuitIndicatorControl;
        }

        public void Placed()
        {
            var tracker = IoCProvider.Resolve<IComponentSourceTracker>();
            tracker.ComponentPlaced(DataObject);
        }

        public string GetState_AssignedKeyComponent()
        {
            return DataObject.KeyComponentUniqueId;
        }

        public void SetState_AssignedKeyComponent(string keyComponentUniqueId)
        {
            DataObject.KeyComponentUniqueId = keyComponentUniqueId;
        }

        public bool IsConnectedToAnyWire()
        {
            return DataObject.IsConnectedToAnyWire();
        }

        /// <summary>
        /// Enabled only when the component is capable and not connected to any wire.
        /// </summary>
        public bool IsSubcircuitEnabled()
        {
            return IsSubcircuitCapable() && !IsConnectedToAnyWire();
        }

        public bool IsSubcircuitCapable()
        {
            ISchematicFeatures schematicFeatures = IoCProvider.Resolve<ISchematicFeatures>();

            if (!schematicFeatures.EnableSmartComponentPlacement())
            {
                return false;
            }

            return DataObject.IsSubcircuitCapable();
        }

        /// <summary>
        /// Recalculated on every access as the bounding rectangle without pins and parameters.
        /// </summary>
        public TCoordRect GraphicalBoundingBox => new BrNoPinNoParameter(this).Calculate();

        /// <summary>
        /// For every pin, computes the rectangle of its alternate-function name text using the
        /// pin's name position settings, default or custom. Top-aligned text is registered at the
        /// start of the grid row through its centre, with its right edge, and the pin is marked to
        /// move left. Bottom-aligned text is registered at the end with its left edge, and the pin
        /// moves right. The largest overlap then sets how much wider the component becomes. Pin
        /// unique ids must be distinct, since Dictionary.Add throws on a repeat.
        /// </summary>
        public void AdjustSizeForPinFunctions()
        {
            var document = GetOwnerDocumentExt();
            int gridSize = (document.GetState_SnapGridOn()
                ? document.GetState_SnapGridSize()
                : document.GetState_VisibleGridSize());
            var pinMoveDirection = new Dictionary<string, Direction>();

            //put top and bottom rectangle borders on a grid line, and register X coordinates
            //to calculate left and right rectangle borders
            var overlaps = new OverlapChecker();
            foreach (ISchPin schPin in SchIterator.GetObjects<ISchPin>(DataObject, TLookupDepth.eLookupFirstLevel, new TObjectSet(GetPinType())))
            {
                int pinFontId = schPin.GetState_Name_CustomFontID();
                int horizontalMargin = 0, verticalMargin = 0;
                TRotationBy90 rotation = TRotationBy90.eRotate0;
                TPinTextRotationAnchor rotationAnchor = TPinTextRotationAnchor.eFixed;
                switch (schPin.GetState_Name_PositionMode())
                {
                    case TPinItemMode.ePinItemMode_Default:
                        horizontalMargin = Preferences.Preferences.Instance.Get_PinNameHorizontalMargin();
                        verticalMargin = Preferences.Preferences.Instance.Get_PinNameVerticalMargin();
                        rotation = TRotationBy90.eRotate0;
                        rotationAnchor = TPinTextRotationAnchor.eFixed;
                        break;
                    case TPinItemMode.ePinItemMode_Custom:
                        horizontalMargin = schPin.GetState_Name_CustomPosition_HorizontalMargin();
                        verticalMargin = schPin.GetState_Name_CustomPosition_VerticalMargin();
                        rotation = schPin.GetState_Name_CustomPosition_RotationRelative();
                        rotationAnchor = schPin.GetState_Name_CustomPosition_RotationAnchor();
                        break;
                }

                var alternatePinName = schPin.GetAlternatePinFunctionsName();

                var obRect = schPin.GetState_OwnBoundingRectangle().ToRectangle();
                int fontSize = FontManager.SchDataFontManager.Instance.GetFontSize(pinFontId) * FontSizeToCoord;
                PinNameUtils.CalculatePinNamePosition(schPin, pinFontId, fontSize, horizontalMargin, verticalMargin,
                    rotation, rotationAnchor, obRect, out Point textPos, out var textOrientation, out PinNameUtils.TextAlignment textAlignment);
                Basic.TCoordRect textRect =
                                    GetPinNameRect(textPos, alternatePinName, pinFontId, textOrientation, textAlignment);

                // Row key: the text rectangle's bottom plus half its height, rounded down to the
                // grid. Example: with grid 100000, bottom 120000 and height 80000 give 160000,
                // which rounds to 100000.
                var y = (textRect.Bottom + textRect.Height() / 2) / gridSize * gridSize;
                if (textAlignment.HasFlag(PinNameUtils.TextAlignment.Top))
                {
                    overlaps.PutAtStart(y, textRect.Right);
                    pinMoveDirection.Add(schPin.GetState_UniqueId(), Direction.Left);
                }
                else if (textAlignment.HasFlag(PinNameUtils.TextAlignment.Bottom))
                {
                    overlaps.PutAtEnd(y, textRect.Left);
                    pinMoveDirection.Add(schPin.GetState_UniqueId(), Direction.Right);
                }
            }

            int horizontalOffset = overlaps.MaxOverlap();
            AdjustComponentSize(horizontalOffset, gridSize, pinMoveDirection);
        }

        /// <summary>
        /// Which way AdjustComponentSize moves a pin whose name text overlapped.
        /// </summary>
        private enum Direction
        {
            Left,
            Right
        }

        /// <summary>
        /// The overlap is rounded up to whole grid steps and one more step is added; half goes to
        /// the right and the rest to the left. Example: grid 100000 and overlap 150000 give an
        /// offset of 300000, with halfOffset and remainder 150000 each. Left-moving pins, rectangle
        /// left edges and parameters shift left by remainder; right-moving pins and rectangle
        /// corners shift right by halfOffset, each snapped down to the grid. The component location
        /// also moves left by remainder and is snapped.
        /// </summary>
        private void AdjustComponentSize(int horizontalOffset, int gridSize, IDictionary<string, Direction> pinsMoveDirections)
        {
            var offset = (horizontalOffset + gridSize - 1) / gridSize * gridSize + gridSize;
            var halfOffset = offset / 2;
            var remainder = offset - halfOffset;
            //snap component origin point
            TLocation componentLocation = GetState_Location();
            componentLocation.X = ((componentLocation.X - remainder) / gridSize) * gridSize;

            var feature = new SchDataIterator(this);
            feature.SetDepth(TLookupDepth.eLookupFirstLevel);
            foreach (var obj in feature)
            {
                switch (obj)
                {
                    case ISchDataPin pin:
                        {
                            if (!pinsMoveDirections.TryGetValue(pin.GetUniqueId(), out Direction direction))
                            {
                                continue;
                            }

                            TLocation pinLocation = pin.GetLocation();

                            switch (direction)
                            {
                                case Direction.Left:
                                    pinLocation.X = ((pinLocation.X - remainder) / gridSize) * gridSize;
                                    pin.SetLocation(pinLocation);
                                    break;
                                case Direction.Right:
                                    pinLocation.X = ((pinLocation.X + halfOffset) / gridSize) * gridSize;
                                    pin.SetLocation(pinLocation);
                                    break;
                            }

                            break;
                        }
                    case ISchDataRectangle rectangle:
                        {
                            TLocation location = rectangle.GetLocation();
                            TLocation corner = rectangle.GetCorner();

                            int startX = ((location.X - remainder) / gridSize) * gridSize;
                            int endX = ((corner.X + halfOffset) / gridSize) * gridSize;

                            location.X = startX;
                            corner.X = endX;

                            rectangle.SetLocation(location);
                            rectangle.SetCorner(corner);
                            break;
                        }
                    case ISchDataParameter parameter:
                        {
                            TLocation parameterPosition = parameter.GetLocation();
                            int parameterX = ((parameterPosition.X - remainder) / gridSize) * gridSize;
                            parameter.MoveByXY(parameterX - parameterPosition.X, 0);
                            break;
                        }
                }

                SetState_Location(componentLocation);
            }
        }

        /// <summary>
        /// Backslashes are removed before measuring, so the width covers only the characters that
        /// remain.
        /// </summary>
        private static TCoordRect GetPinNameRect(
            Point textPos,
            string text,
            int fontId,
            TRotationBy90 textOrientation,
            PinNameUtils.TextAlignment alignment)
        {
            string textStr = text.Replace("\\", string.Empty);
            var textWidth = 0;
            var textHeight = 0;
            PainterFactory.Instance.GetPainter().GetStringWidthAndHeight(ref textWidth, ref textHeight, textStr, fontId, true, false, false);

            return PinNameUtils.GetPinNameRect(textPos, textWidth, textHeight, textOrientation, alignment);
        }

        /// <summary>
        /// Check if the parameter can be moved when operations: mirror and rotate are done
        /// </summary>
        private static bool ShouldParamBeMoved(IGraphicalObject gfxObject, bool skipComplexText)
        {
            // Non-parameter objects always qualify, and parameters qualify when not
            // auto-positioned. Complex text is excluded when skipComplexText is set.
            ISchParameter parameter = gfxObject as ISchParameter;
            return (parameter == null || !parameter.GetState_Autoposition())
                && (!skipComplexText || !(gfxObject is ISch_ComplexText));
        }

        /// <summary>
        /// Comment handling during an update from a library: CopyNewComment is chosen for vault
        /// components, CopyLibraryReference when the comment equals the library reference, and
        /// RemainUnchanged otherwise.
        /// </summary>
        public enum UpdateComment
        {
            CopyNewComment,
            CopyLibraryReference,
            RemainUnchanged
        }
    }
}
