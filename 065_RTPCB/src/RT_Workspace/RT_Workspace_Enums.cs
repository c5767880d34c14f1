/*
 * Declares the workspace's enumerations: modification kinds and statuses, navigation, net scope,
 * outputs, releases, parameters, pins, project panel options, sorting, templates and variants,
 * plus one interop structure for a 3D view. Each enumeration is followed by a static class of the
 * same name plus Consts, whose First and Last constants name its lowest and highest members. In
 * each enumeration here the distinct numbers start at 0 and run without gaps. So a raw integer v
 * names a defined member exactly when First <= v <= Last, a check C# never makes itself, because
 * any int casts to an enum type. Some enumerations also declare alias names set equal to other
 * members; an alias adds a name but no number, so it changes neither the range nor the count.
 */
namespace RT_Workspace
{
	/// <summary>
	/// Members carry no explicit values, so each value is its position: eModification_Unknown is 0
	/// and eModification_ChangeHarnessConnectorClassName is 172, with 173 members in all. Inserting or
	/// reordering a member shifts the number of every member after it, so add new kinds only at the
	/// end.
	/// </summary>
	public enum TModificationKind
	{
		/// <summary>
		/// eModification_Unknown is 0 and therefore default(TModificationKind), so a new field,
		/// array element or zeroed record reads as this kind until it is assigned.
		/// </summary>
		eModification_Unknown,
		eModification_RemoveNode,
		eModification_RemoveComponentClassMember,
		eModification_RemoveNetClassMember,
		eModification_RemoveChannelClassMember,
		eModification_RemoveRule,
		eModification_RemoveNet,
		eModification_RemoveComponent,
		eModification_ChangeComponentFootPrint,
		eModification_ChangeComponentComment,
		eModification_ChangeComponentDesignator,
		eModification_ChangeComponentKind,
		/// <summary>
		/// Counting from eModification_Unknown at 0, eModification_AnnotateComponent is 12,
		/// eModification_FullPartUpdate is 43 and eModification_UpdatePartSymbol is 44. The aliases
		/// at the end of the enumeration inherit these numbers.
		/// </summary>
		eModification_AnnotateComponent,
		eModification_AddComponent,
		eModification_ChangeNetName,
		eModification_AddNet,
		eModification_AddNode,
		eModification_RemoveComponentClass,
		eModification_RemoveNetClass,
		eModification_RemoveDifferentialPair,
		eModification_RemoveChannelClass,
		eModification_ChangeComponentClassName,
		eModification_ChangeNetClassName,
		eModification_ChangeDifferentialPairPositiveNetName,
		eModification_ChangeDifferentialPairNegativeNetName,
		eModification_ChangeChannelClassName,
		eModification_AddComponentClass,
		eModification_AddNetClass,
		eModification_AddDifferentialPair,
		eModification_AddChannelClass,
		eModification_AddComponentClassMember,
		eModification_AddNetClassMember,
		eModification_AddChannelClassMember,
		eModification_RemoveRoom,
		eModification_ChangeRoom,
		eModification_AddRoom,
		eModification_AddParameter,
		eModification_RemoveParameter,
		/// <summary>
		/// eModification_ChangeParameterName is 38 and eModification_ChangeParameterValue is 39.
		/// The eModificationKind_Parameter_ aliases at the end share exactly these two numbers.
		/// </summary>
		eModification_ChangeParameterName,
		eModification_ChangeParameterValue,
		eModification_ChangeParameterType,
		eModification_AddRule,
		eModification_ChangeRule,
		eModification_FullPartUpdate,
		eModification_UpdatePartSymbol,
		eModification_UpdateImplementationValues,
		eModification_AddImplementation,
		eModification_RemoveImplementation,
		eModification_UpdateCurrentImplementation,
		eModification_ChangePinName,
		eModification_ChangePinElectrical,
		eModification_ChangePortElectrical,
		eModification_SwapPin,
		eModification_ChangePinSwapId_Pin,
		eModification_AddConstraintGroup,
		eModification_RemoveConstraintGroup,
		eModification_AddPort,
		eModification_RemovePort,
		eModification_ChangePortName,
		/// <summary>
		/// eModification_ChangeComponentLibRef is 59, the number
		/// eModificationKind_Parameter_ChangeLibRef also carries.
		/// </summary>
		eModification_ChangeComponentLibRef,
		eModification_ChangePin,
		eModification_ChangePhysicalFootPrint,
		eModification_ChangeSubPartID,
		eModification_ChangeLibraryReference,
		eModification_AnnotatePhysicalComponent,
		eModification_FullDeviceSheetUpdate,
		eModification_ChangeComponentDescription,
		eModification_ChangeComponentLibrary,
		eModification_AddClusterClass,
		eModification_AddClusterClassMember,
		eModification_RemoveClusterClass,
		eModification_RemoveClusterClassMember,
		eModification_ChangeClassClusterClassName,
		eModification_ChangeComponentConfigurableParameters,
		eModification_ChangeNoERC,
		eModification_ChangeComponentVaultGUID,
		eModification_ChangeComponentItemGUID,
		eModification_ChangeComponentRevisionGUID,
		eModification_ChangeNetColor,
		eModification_ChangePinPackageLength,
		eModification_AddFunctionalBlock,
		eModification_RemoveFunctionalBlock,
		eModification_ChangeFunctionalBlock,
		eModification_AddDiagramPin,
		eModification_RemoveDiagramPin,
		eModification_ChangeDiagramPin,
		eModification_AddMBAEmbeddedDocument,
		eModification_RemoveMBAEmbeddedDocument,
		eModification_ChangeMBAEmbeddedDocument,
		/// <summary>
		/// eModification_ChangeComponentParameters is 89, the number mk_ChangeParameters also
		/// carries.
		/// </summary>
		eModification_ChangeComponentParameters,
		eModification_AddSystemDesignModule,
		eModification_RemoveSystemDesignModule,
		eModification_ChangeSystemDesignModuleProperties,
		eModification_AddSystemDesignModuleConnector,
		eModification_RemoveSystemDesignModuleConnector,
		eModification_ChangeSystemDesignModuleConnector,
		eModification_AddSystemDesignConnection,
		eModification_RemoveSystemDesignConnection,
		eModification_ChangeSystemDesignConnection,
		eModification_ChangeSystemDesignModuleFileName,
		eModification_ChangeSystemDesignFunctionalBlock,
		eModification_AddPin,
		eModification_RemovePin,
		eModification_AddSystemDesignPinToNet,
		eModification_RemoveSystemDesignPinFromNet,
		eModification_ChangeSystemDesignPinNetName,
		eModification_SystemDesignPinSwap,
		eModification_ChangeSystemDesignPhysicalConnection,
		eModification_AddSystemDesignPhysicalConnection,
		eModification_RemoveSystemDesignPhysicalConnection,
		eModification_ChangeSystemDesignPin,
		eModification_DifferentialPairClassAdd,
		eModification_DifferentialPairClassRemove,
		eModification_DifferentialPairClassChangeName,
		eModification_DifferentialPairClassMemberAdd,
		eModification_DifferentialPairClassMemberRemove,
		eModification_ChangeComponentLocation,
		eModification_ChangeManagedComponentLibraryLink,
		eModification_ChangePinPropagationDelay,
		eModification_ChangeFootprintParameters,
		eModification_ChangeComponentSimulationModel,
		eModification_ClearancesMatrix,
		eModification_AddPinPair,
		eModification_RemovePinPair,
		eModification_ChangePinPairName,
		eModification_AddPrimitive,
		eModification_RemovePrimitive,
		eModification_AddxSignalClass,
		eModification_RemovexSignalClass,
		eModification_ChangexSignalClassName,
		eModification_AnnotateHarnessWire,
		eModification_AnnotateHarnessCable,
		eModification_AnnotateHarnessSplice,
		eModification_AnnotateHarnessNoConnect,
		eModification_AnnotateHarnessConnectionPoint,
		eModification_AnnotateHarnessLayoutLabel,
		eModification_AnnotateHarnessShield,
		eModification_AnnotateHarnessTwist,
		eModification_AddxNet,
		eModification_RemovexNet,
		eModification_ChangexNetName,
		eModification_AddxNetClass,
		eModification_RemovexNetClass,
		eModification_ChangexNetClassName,
		eModification_AddxSignalClassMember,
		eModification_RemovexSignalClassMember,
		eModification_AddxNetMember,
		eModification_RemovexNetMember,
		eModification_AddxNetClassMember,
		eModification_RemovexNetClassMember,
		eModification_PinFunctions,
		eModification_AnnotateHarnessLayoutCovering,
		eModification_AddReuseBlock,
		eModification_RemoveReuseBlock,
		eModification_ReuseBlockDissolved,
		eModification_AddConstraintManagerData,
		eModification_ChangeConstraintManagerData,
		eModification_RemoveConstraintManagerData,
		eModification_ReuseBlockItemRevisionId,
		eModification_AddNoConnect,
		eModification_RemoveNoConnect,
		eModification_AddSystemDesignEntryDefinition,
		eModification_ChangeSystemDesignEntryDefinition,
		eModification_RemoveSystemDesignEntryDefinition,
		eModification_AddSystemDesignComponentDefinition,
		eModification_ChangeSystemDesignComponentDefinition,
		eModification_RemoveSystemDesignComponentDefinition,
		eModification_AddSystemDesignConnectionDefinition,
		eModification_ChangeSystemDesignConnectionDefinition,
		eModification_RemoveSystemDesignConnectionDefinition,
		eModification_ChangeHarnessComponent,
		eModification_ChangePinClassName,
		eModification_ChangeHarnessConnectorClassName,
		// The kinds the workspace manager's change manager (164) names and no member above means.
		ADD_FOOTPRINT,
		/// <summary>
		/// Numbering continues without a break past the harness connector kind: ADD_FOOTPRINT is
		/// 173, this member is 174, and each further name adds one, up to ecoChangeComponentLinks
		/// at 299. These names follow several spelling schemes, but only their positions decide
		/// their numbers.
		/// </summary>
		ADD_GENERIC_COMPONENT_MODEL_FILE,
		AUTOMATION_DESIGN_COMPONENT_LINK_ADD,
		AUTOMATION_DESIGN_NET_LINK_ADD,
		AUTOMATION_DESIGN_PIN_LINK_ADD,
		AUTOMATION_DESIGN_SUPPLY_NET_LINK_ADD,
		COE_COMPDEF_ADD,
		COMPONENT_TYPE_ADD,
		CONNECTION_DEFINITION_ADD,
		DESIGNATESPACE_PATH_ADD,
		DMMK_CLASS,
		DMMK_CONSTRAINTRETURN,
		DMMK_CONSTRAINTSET,
		DMMK_DATA_SHEET_LINK,
		DMMK_SUPLLIER_LINK,
		DMMK_USERSIGNAL,
		DM_BoardStrategy_Remove,
		DM_Class_RemoveClass,
		DM_Class_RemoveModule,
		DM_Class_RemoveNet,
		DM_CustomECO_Remove,
		DM_DirectedSameSheetConnection,
		DM_DuplicatedLibraryPackage_Remove,
		DM_EngineeringChangeOrder_Remove,
		DM_InformationCategory_Remove,
		DM_Information_Remove,
		DM_LayerStack_Remove,
		DM_Library_Symbol_Remove,
		DM_ManufacturerPartOrder_Remove,
		DM_ModuleClass_RemoveEntry,
		DM_ModuleClass_RemoveItem,
		DM_ModuleDefinition_RemoveConnection,
		DM_ModuleDefinition_RemoveEntry,
		DM_MovePin,
		DM_Net,
		DM_NetScopeClass_Remove,
		DM_NetScopeClass_RemoveFromParent,
		DM_ParameterVariation_Change_Name,
		DM_ParameterVariation_Change_Value,
		DM_PlacementSet_Remove,
		DM_RS_StackupObject_Remove,
		DM_Release_Remove,
		DM_RemoveClass,
		DM_Remove_TopicDocument,
		DM_RuleSupportObject_Remove,
		DM_SCH_Remove_Sheet,
		DM_SplitPlane_Remove,
		DM_SplitPlane_RemoveFromParent,
		DM_Strategy_Remove,
		DM_SystemDesignOption_Remove,
		DM_Template_Remove,
		DM_ViaStyle_Remove,
		FOOTPRINT_COMPONENT_LINK_ADD,
		GENERIC_COMPONENT_ADD,
		ITEM_REVISION_HISTORY_CHANGE_ADD,
		PARAMETER_FLAVOUR_ADD,
		SUPPLY_PIN_LINK_ADD,
		VARIATION_PARAMETER_ADD,
		/// <summary>
		/// Worked positions inside this block: cModificationKind_Annotation_PhysicalDesignator is
		/// 231, and eModificationKindEditPinAttributes further down is 264.
		/// </summary>
		cModificationKind_Annotation_PhysicalDesignator,
		cModificationKind_Annotation_PhysicalDesignatorAndMove,
		cModificationKind_Annotation_PhysicalDesignatorAndMoveAndReorigin,
		cModificationKind_Annotation_PhysicalDesignatorAndReorigin,
		cModificationKind_Annotation_PhysicalDesignatorOnly,
		cModificationKind_Annotation_PhysicalDesignatorOnlyAndMove,
		cModificationKind_Annotation_PhysicalPinDesignator,
		cModificationKind_Annotation_PhysicalPinDesignatorAndMove,
		cModificationKind_Annotation_PhysicalPinDesignatorOnly,
		cModificationKind_Annotation_PhysicalPinDesignatorOnlyAndMove,
		cModificationKind_Fabrication_Rotation,
		cModificationKind_PhysicalDesignator,
		cModificationKind_Rule_AddRoom,
		cModificationKind_Rule_DefinedByLogicalDocumentChange,
		cModificationKind_SchDoc_AddSdPin,
		cModificationKind_SchDoc_ChangeComponentDefinition,
		cModificationKind_SchDoc_ChangeConnectionDefinition,
		cModificationKind_SchDoc_ChangeEntryDefinition,
		cModificationKind_SchDoc_ChangeFunctionUnitReference,
		cModificationKind_SchDoc_CompParameterSetVariant,
		cModificationKind_SchDoc_CompRenameDisplayMode,
		cModificationKind_SchDoc_DifferentialPairChange,
		cModificationKind_SchDoc_MoveSdPin,
		cModificationKind_SchDoc_NetSetNetClass,
		cModificationKind_SchDoc_NetSetSignalClass,
		cModificationKind_SchDoc_PinChangeDesignator,
		cModificationKind_SchDoc_PinChangeNet,
		cModificationKind_SchDoc_PinChangePhysicalPartDesignator,
		cModificationKind_SchDoc_RemoveSdPin,
		cModificationKind_SchDoc_RenameSdPin,
		cModificationKind_SchDoc_SignalClass,
		cModificationKind_SchDoc_SwapSdPins,
		cModificationKind_Sch_ChangeCompDescription,
		eModificationKindEditPinAttributes,
		eModificationKind_AddComponentDesignItemID,
		eModificationKind_AddConnection,
		eModificationKind_AddMember,
		eModificationKind_AddPartForCreateDesignItemMode,
		eModificationKind_AddXSignals,
		eModificationKind_ChangeComponentDesignator,
		eModificationKind_ChangeConfigurableFootprint,
		eModificationKind_ChangeConnection,
		eModificationKind_ChangeDesignItemID,
		eModificationKind_ChangePartDesignItemID,
		eModificationKind_ChangeReferenceDesignator,
		eModificationKind_ChangeSystemParameter,
		eModificationKind_ChangeXSignalName,
		eModificationKind_DocPartChanged,
		eModificationKind_MovePinsToDifferentNets,
		eModificationKind_RemoveComponentDesignItemID,
		eModificationKind_RemoveConnection,
		eModificationKind_RemoveMember,
		eModificationKind_RemoveObject,
		eModificationKind_RemoveXSignals,
		eModificationKind_ReplaceManagedSheet,
		eModificationKind_ReplacePart,
		eModificationKind_SwapPinsAndParts,
		eModificationKind_UpdateComponentDesignItemID,
		eModificationKind_UpdateMultiBoardModules,
		eModificationKind_UpdatePartMappings,
		/// <summary>
		/// eModification_AddGlobalPower is 291. It shares the eModification_ prefix of the first
		/// block but not that block's range, so a test such as v &lt;=
		/// eModification_ChangeHarnessConnectorClassName (172) excludes it and the eight members
		/// that follow it through ecoChangeComponentLinks.
		/// </summary>
		eModification_AddGlobalPower,
		eModification_AddLabelToSch,
		eModification_AddModuleMemberComp,
		eModification_AddModuleMemberNetClass,
		eModification_AddRoomMember,
		eModification_AddVariationComp,
		eModification_ChangeConstraintSet,
		eModification_MemberOfNetClass,
		/// <summary>
		/// ecoChangeComponentLinks, 299, is the last member numbered by position. Every member
		/// below it has an explicit value, so none of them takes a number from where it stands.
		/// </summary>
		ecoChangeComponentLinks,
		// Another version's names (part 085's harness ECOs), read as the kind of the same meaning.
		MODIFICATION_KIND_ANNOTATE = eModification_AnnotateComponent,
		/// <summary>
		/// Each alias is written as the member it stands for, not as a number, so it follows that
		/// member if positions shift. Today MODIFICATION_KIND_FPUPDATE is 8,
		/// MODIFICATION_KIND_UPDATE_CURRENT_IMPLEMENTATION is 48 and MODIFICATION_KIND_REPLACE_PART
		/// is 43.
		/// </summary>
		MODIFICATION_KIND_FPUPDATE = eModification_ChangeComponentFootPrint,
		MODIFICATION_KIND_SYMBOLUPDATE = eModification_UpdatePartSymbol,
		MODIFICATION_KIND_UPDATE_CURRENT_IMPLEMENTATION = eModification_UpdateCurrentImplementation,
		MODIFICATION_KIND_REPLACE_PART = eModification_FullPartUpdate,
		/// <summary>
		/// An alias and its member share a value, so ToString, Enum.GetName or a debugger may show
		/// either name for 38, and which one is not specified. Compare kinds by value, not by their
		/// printed text. A switch can hold only one case label per number.
		/// </summary>
		eModificationKind_Parameter_ChangeParameterName = eModification_ChangeParameterName,
		eModificationKind_Parameter_ChangeParameterValue = eModification_ChangeParameterValue,
		eModificationKind_Parameter_ChangeLibRef = eModification_ChangeComponentLibRef,
		/// <summary>
		/// The two members after mk_ChangeParameters are pinned to ecoChangeComponentLinks + 1 and
		/// + 2, that is 300 and 301. They stay directly after the positional block only as long as
		/// ecoChangeComponentLinks remains its final member.
		/// </summary>
		mk_ChangeParameters = eModification_ChangeComponentParameters,
		// Another version's kind with no declared kind of the same meaning (part 085): a harness
		// component imported from the system design.
		MODIFICATION_KIND_IMPORT_FROM_SYSTEM_DESIGN = ecoChangeComponentLinks + 1,
		// Part 090's kind with no declared kind of the same meaning: a harness component's new system design id.
		MK_NewSystemDesignId = ecoChangeComponentLinks + 2,
	}
	/// <summary>
	/// Both constants are const, so their values are compiled into each caller, and a moved Last
	/// reaches other assemblies only once they are rebuilt. Here First is 0 and Last is 301, so the
	/// defined kinds are the 302 numbers 0..301. Enum.GetValues returns more entries than that,
	/// because each alias adds a duplicate value.
	/// </summary>
	public static class TModificationKindConsts
	{
		public const TModificationKind First = TModificationKind.eModification_Unknown;
		/// <summary>
		/// Last names the final member and does not follow new ones. A kind appended after
		/// eModification_ChangeHarnessConnectorClassName stays outside First..Last until this line is moved
		/// to it.
		/// </summary>
		public const TModificationKind Last = TModificationKind.MK_NewSystemDesignId;
	}
	/// <summary>
	/// Statuses are numbered by position, from eStatusNone at 0 through eStatusFailedExecution at
	/// 6. Verification's pass and fail sit at 3 and 4, and execution's at 5 and 6. Inserting a
	/// member renumbers every member after it.
	/// </summary>
	public enum TModificationStatus
	{
		eStatusNone,
		eStatusIsSupported,
		eStatusIsNotSupported,
		eStatusPassedVerification,
		eStatusFailedVerification,
		eStatusPassedExecution,
		eStatusFailedExecution
	}
	public static class TModificationStatusConsts
	{
		/// <summary>
		/// First..Last is 0..6, seven statuses. eStatusNone is also the zero value a new status
		/// field holds.
		/// </summary>
		public const TModificationStatus First = TModificationStatus.eStatusNone;
		public const TModificationStatus Last = TModificationStatus.eStatusFailedExecution;
	}
	/// <summary>
	/// Each action has its number written out, so inserting a member doesn't shift its neighbours.
	/// A new action needs an unused number, and Last must move if that number is higher.
	/// </summary>
	public enum TNavigationAction : int
	{
		eNA_None = 0,
		eNA_Highlight = 1,
		eNA_Navigate = 2,
		eNA_Browse = 3
	}
	public static class TNavigationActionConsts
	{
		/// <summary>
		/// The four actions fill 0..3. eNA_None, the zero value, is what an unset action holds.
		/// </summary>
		public const TNavigationAction First = TNavigationAction.eNA_None;
		public const TNavigationAction Last = TNavigationAction.eNA_Browse;
	}
	public enum TNetScope : int
	{
		eScopeLocal = 0,
		eScopeInterface = 1,
		eScopeGlobal = 2
	}
	public static class TNetScopeConsts
	{
		/// <summary>
		/// A cast such as (TNetScope)5 compiles and runs yet names no scope. Testing First &lt;= v
		/// &lt;= Last, here 0..2, is what rejects it.
		/// </summary>
		public const TNetScope First = TNetScope.eScopeLocal;
		public const TNetScope Last = TNetScope.eScopeGlobal;
	}
	public enum TOption_OverwriteFile : int
	{
		/// <summary>
		/// eOverwriteFile_Overwrite is 0, so default(TOption_OverwriteFile) and any zeroed setting
		/// choose overwriting over incrementing.
		/// </summary>
		eOverwriteFile_Overwrite = 0,
		eOverwriteFile_Increment = 1
	}
	public static class TOption_OverwriteFileConsts
	{
		public const TOption_OverwriteFile First = TOption_OverwriteFile.eOverwriteFile_Overwrite;
		public const TOption_OverwriteFile Last = TOption_OverwriteFile.eOverwriteFile_Increment;
	}
	public enum TOutputCategory : int
	{
		eOutput_Netlist = 0,
		eOutput_Simulator = 1,
		eOutput_Documentation = 2,
		eOutput_Assembly = 3,
		eOutput_Fabrication = 4,
		eOutput_Report = 5,
		eOutput_Other = 6,
		eOutput_Validation = 7,
		eOutput_Export = 8,
		eOutput_PostProcess = 9
	}
	public static class TOutputCategoryConsts
	{
		/// <summary>
		/// Ten categories, 0 through 9, so Last - First + 1 = 10. A category cast to int indexes an
		/// array of that length without an offset.
		/// </summary>
		public const TOutputCategory First = TOutputCategory.eOutput_Netlist;
		public const TOutputCategory Last = TOutputCategory.eOutput_PostProcess;
	}
	public enum TOutputJobVariantScope : int
	{
		eVariantScope_DefinedForEachOutput = 0,
		eVariantScope_DefinedForWholeOutputJob = 1,
		eVariantScope_DefinedFromConfiguration = 2
	}
	public static class TOutputJobVariantScopeConsts
	{
		/// <summary>
		/// The three scopes fill 0..2, and the zero value is eVariantScope_DefinedForEachOutput.
		/// </summary>
		public const TOutputJobVariantScope First = TOutputJobVariantScope.eVariantScope_DefinedForEachOutput;
		public const TOutputJobVariantScope Last = TOutputJobVariantScope.eVariantScope_DefinedFromConfiguration;
	}
	public enum TOutputResult : int
	{
		/// <summary>
		/// eOutputResult_DidNotRun is 0, so a result that is never assigned reads as did-not-run
		/// rather than as failure or success.
		/// </summary>
		eOutputResult_DidNotRun = 0,
		eOutputResult_Cancelled = 1,
		eOutputResult_Failure = 2,
		eOutputResult_Success = 3
	}
	public static class TOutputResultConsts
	{
		public const TOutputResult First = TOutputResult.eOutputResult_DidNotRun;
		public const TOutputResult Last = TOutputResult.eOutputResult_Success;
	}
	public enum TPCBClassMemberKind : int
	{
		eClassMemberKind_Net = 0,
		eClassMemberKind_Component = 1,
		eClassMemberKind_FromTo = 2,
		eClassMemberKind_Pad = 3,
		eClassMemberKind_Layer = 4,
		eClassMemberKind_DesignChannel = 5,
		eClassMemberKind_DifferentialPair = 6,
		eClassMemberKind_Polygon = 7,
		eClassMemberKind_SplitPlane = 8,
		eClassMemberKind_ObjectClass = 9
	}
	public static class TPCBClassMemberKindConsts
	{
		/// <summary>
		/// Ten member kinds fill 0..9; a value outside that range names no member kind.
		/// </summary>
		public const TPCBClassMemberKind First = TPCBClassMemberKind.eClassMemberKind_Net;
		public const TPCBClassMemberKind Last = TPCBClassMemberKind.eClassMemberKind_ObjectClass;
	}
	/// <summary>
	/// Completion levels 0 to 2 run from none through sheet to project; 3 is the external
	/// completion part 140 names.
	/// </summary>
	public enum TPackageCompletion : int
	{
		ePackageCompletion_None = 0,
		ePackageCompletion_Sheet = 1,
		ePackageCompletion_Project = 2,
		CompleteExternal = 3
	}
	public static class TPackageCompletionConsts
	{
		public const TPackageCompletion First = TPackageCompletion.ePackageCompletion_None;
		public const TPackageCompletion Last = TPackageCompletion.CompleteExternal;
	}
	public enum TParameterAddMode : int
	{
		/// <summary>
		/// eParameterAdd_Default is 0 and so also default(TParameterAddMode). The add, remove and
		/// update modes all put _Default at 0 and _Never at 1, but only add and update have
		/// _Always, at 2.
		/// </summary>
		eParameterAdd_Default = 0,
		eParameterAdd_Never = 1,
		eParameterAdd_Always = 2,
		eParameterAdd_IfNotBlankInLibrary = 3
	}
	public static class TParameterAddModeConsts
	{
		/// <summary>
		/// Add modes fill 0..3, four in all.
		/// </summary>
		public const TParameterAddMode First = TParameterAddMode.eParameterAdd_Default;
		public const TParameterAddMode Last = TParameterAddMode.eParameterAdd_IfNotBlankInLibrary;
	}
	public enum TParameterKind : int
	{
		eParameterKind_String = 0,
		eParameterKind_Boolean = 1,
		eParameterKind_Integer = 2,
		eParameterKind_Float = 3,
		UserDefined = 4,
		Template = 5,
		Device = 6,
		Component = 7,
		// Another version's date and time kind (139 converts parameter types to kinds).
		eDateTime = 8
	}
	public static class TParameterKindConsts
	{
		/// <summary>
		/// Parameter kinds fill 0..8, nine in all. Last is eDateTime, not one of the string,
		/// boolean, integer and float kinds at 0..3.
		/// </summary>
		public const TParameterKind First = TParameterKind.eParameterKind_String;
		public const TParameterKind Last = TParameterKind.eDateTime;
	}
	public enum TParameterRemoveMode : int
	{
		eParameterRemove_Default = 0,
		eParameterRemove_Never = 1,
		eParameterRemove_IfBlankInLibrary = 2
	}
	public static class TParameterRemoveModeConsts
	{
		/// <summary>
		/// Remove modes fill 0..2. eParameterRemove_IfBlankInLibrary at 2 has no counterpart among
		/// the update modes, whose 2 is _Always.
		/// </summary>
		public const TParameterRemoveMode First = TParameterRemoveMode.eParameterRemove_Default;
		public const TParameterRemoveMode Last = TParameterRemoveMode.eParameterRemove_IfBlankInLibrary;
	}
	public enum TParameterUpdateMode : int
	{
		eParameterUpdate_Default = 0,
		eParameterUpdate_Never = 1,
		eParameterUpdate_Always = 2
	}
	public static class TParameterUpdateModeConsts
	{
		/// <summary>
		/// The three update modes fill 0..2.
		/// </summary>
		public const TParameterUpdateMode First = TParameterUpdateMode.eParameterUpdate_Default;
		public const TParameterUpdateMode Last = TParameterUpdateMode.eParameterUpdate_Always;
	}
	public enum TPathMode : int
	{
		ePathAbsolute = 0,
		ePathRelative = 1
	}
	public static class TPathModeConsts
	{
		/// <summary>
		/// With two path modes, the only valid values are 0 for absolute and 1 for relative.
		/// </summary>
		public const TPathMode First = TPathMode.ePathAbsolute;
		public const TPathMode Last = TPathMode.ePathRelative;
	}
	public enum TPinElectrical : int
	{
		eElectricInput = 0,
		eElectricIO = 1,
		eElectricOutput = 2,
		eElectricOpenCollector = 3,
		eElectricPassive = 4,
		eElectricHiZ = 5,
		eElectricOpenEmitter = 6,
		eElectricPower = 7,
		/// <summary>
		/// ePinElectrical_Not_Connected has no written number, so it takes one more than
		/// eElectricPower, which gives 8. The member after it likewise takes 9.
		/// </summary>
		ePinElectrical_Not_Connected,
		// Another version's emitter pin, beside the open emitter (139 reads both).
		eEmitter,
	}
	public static class TPinElectricalConsts
	{
		/// <summary>
		/// With eEmitter at 9, pin kinds fill 0..9, ten values, including the not-connected kind at
		/// 8.
		/// </summary>
		public const TPinElectrical First = TPinElectrical.eElectricInput;
		public const TPinElectrical Last = TPinElectrical.eEmitter;
	}
	public enum TProjectPanelClickAction : int
	{
		ppcaNone = 0,
		ppcaOpen = 1,
		ppcaActivate = 2,
		cpPreviewDoc = 3
	}
	public static class TProjectPanelClickActionConsts
	{
		/// <summary>
		/// Click actions fill 0..3; ppcaNone at 0 is the zero value.
		/// </summary>
		public const TProjectPanelClickAction First = TProjectPanelClickAction.ppcaNone;
		public const TProjectPanelClickAction Last = TProjectPanelClickAction.cpPreviewDoc;
	}
	public enum TProjectPanelComponentsGrouping : int
	{
		ppcgNone = 0,
		ppcgByDesignator = 1,
		ppcgByComment = 2,
		ppcgBySheet = 3
	}
	public static class TProjectPanelComponentsGroupingConsts
	{
		/// <summary>
		/// The four groupings fill 0..3.
		/// </summary>
		public const TProjectPanelComponentsGrouping First = TProjectPanelComponentsGrouping.ppcgNone;
		public const TProjectPanelComponentsGrouping Last = TProjectPanelComponentsGrouping.ppcgBySheet;
	}
	public enum TProjectPanelExpanding : int
	{
		ppxNone = 0,
		ppxOneLevel = 1,
		ppxSource = 2,
		ppxAll = 3
	}
	public static class TProjectPanelExpandingConsts
	{
		/// <summary>
		/// The four expansion levels fill 0..3, and ppxNone is the zero value.
		/// </summary>
		public const TProjectPanelExpanding First = TProjectPanelExpanding.ppxNone;
		public const TProjectPanelExpanding Last = TProjectPanelExpanding.ppxAll;
	}
	public enum TProjectPanelGrouping : int
	{
		ppgNone = 0,
		ppgByType = 1,
		ppgByClass = 2
	}
	public static class TProjectPanelGroupingConsts
	{
		/// <summary>
		/// The three groupings fill 0..2.
		/// </summary>
		public const TProjectPanelGrouping First = TProjectPanelGrouping.ppgNone;
		public const TProjectPanelGrouping Last = TProjectPanelGrouping.ppgByClass;
	}
	/// <summary>
	/// These values run 0..5 one after another and are not powers of two, so OR-ing two of them
	/// gives another member rather than a set. For example, ppsfVCSStatus | ppsfPosition is 3,
	/// which is ppsfGrid. Holding several at once takes bit positions such as 1 &lt;&lt;
	/// (int)value.
	/// </summary>
	public enum TProjectPanelShowFlagsValues : int
	{
		ppsfStatus = 0,
		ppsfVCSStatus = 1,
		ppsfPosition = 2,
		ppsfGrid = 3,
		ppsfSheetNumbers = 4,
		ppsfComponentsAndNets = 5
	}
	public static class TProjectPanelShowFlagsValuesConsts
	{
		/// <summary>
		/// Six values, 0..5.
		/// </summary>
		public const TProjectPanelShowFlagsValues First = TProjectPanelShowFlagsValues.ppsfStatus;
		public const TProjectPanelShowFlagsValues Last = TProjectPanelShowFlagsValues.ppsfComponentsAndNets;
	}
	public enum TProjectPanelShowStructureValues : int
	{
		ppssProject = 0,
		ppssDocument = 1,
		ppssSchDocument = 2,
		ppssSymbol = 3,
		ppssComponent = 4
	}
	public static class TProjectPanelShowStructureValuesConsts
	{
		/// <summary>
		/// Structure levels fill 0..4, five in all.
		/// </summary>
		public const TProjectPanelShowStructureValues First = TProjectPanelShowStructureValues.ppssProject;
		public const TProjectPanelShowStructureValues Last = TProjectPanelShowStructureValues.ppssComponent;
	}
	public enum TProjectPanelSorting : int
	{
		ppsByName = 0,
		ppsByOrder = 1,
		ppsByStatus = 2,
		ppsByVCSStatus = 3
	}
	public static class TProjectPanelSortingConsts
	{
		/// <summary>
		/// The four sort keys fill 0..3.
		/// </summary>
		public const TProjectPanelSorting First = TProjectPanelSorting.ppsByName;
		public const TProjectPanelSorting Last = TProjectPanelSorting.ppsByVCSStatus;
	}
	public enum TPublisherPageFlag : int
	{
		ePublisherPageFlag_SceneChange = 0
	}
	public static class TPublisherPageFlagConsts
	{
		/// <summary>
		/// First and Last are both ePublisherPageFlag_SceneChange, 0, so the range admits a single
		/// value and Last - First + 1 is 1.
		/// </summary>
		public const TPublisherPageFlag First = TPublisherPageFlag.ePublisherPageFlag_SceneChange;
		public const TPublisherPageFlag Last = TPublisherPageFlag.ePublisherPageFlag_SceneChange;
	}
	public enum TReleaseDistributionPart : int
	{
		eReleaseDistributionPart_SourceDocuments = 0,
		eReleaseDistributionPart_BillOfMaterials = 1,
		eReleaseDistributionPart_AssemblyOutputs = 2,
		eReleaseDistributionPart_FabricationOutputs = 3
	}
	public static class TReleaseDistributionPartConsts
	{
		/// <summary>
		/// The four distribution parts fill 0..3.
		/// </summary>
		public const TReleaseDistributionPart First = TReleaseDistributionPart.eReleaseDistributionPart_SourceDocuments;
		public const TReleaseDistributionPart Last = TReleaseDistributionPart.eReleaseDistributionPart_FabricationOutputs;
	}
	public enum TReleaseLocation : int
	{
		eReleaseLocation_ProjectFolder = 0,
		eReleaseLocation_GlobalRepository = 1,
		eReleaseLocation_VersionControlRepository = 2
	}
	public static class TReleaseLocationConsts
	{
		/// <summary>
		/// The three locations fill 0..2, and eReleaseLocation_ProjectFolder is the zero value.
		/// </summary>
		public const TReleaseLocation First = TReleaseLocation.eReleaseLocation_ProjectFolder;
		public const TReleaseLocation Last = TReleaseLocation.eReleaseLocation_VersionControlRepository;
	}
	public enum TReleaseManagerKind : int
	{
		rmPCB = 0,
		rmFPGA = 1
	}
	public static class TReleaseManagerKindConsts
	{
		/// <summary>
		/// There are two kinds; rmPCB at 0 is the zero value.
		/// </summary>
		public const TReleaseManagerKind First = TReleaseManagerKind.rmPCB;
		public const TReleaseManagerKind Last = TReleaseManagerKind.rmFPGA;
	}
	public enum TReplaceSubparts : int
	{
		/// <summary>
		/// eReplaceSubparts_Off is 0, so an unset option reads as off.
		/// </summary>
		eReplaceSubparts_Off = 0,
		eReplaceSubparts_On = 1
	}
	public static class TReplaceSubpartsConsts
	{
		public const TReplaceSubparts First = TReplaceSubparts.eReplaceSubparts_Off;
		public const TReplaceSubparts Last = TReplaceSubparts.eReplaceSubparts_On;
	}
	public enum TSchematicNetlister : int
	{
		eSchematicNetlister_VHDL = 0,
		eSchematicNetlister_Verilog = 1
	}
	public static class TSchematicNetlisterConsts
	{
		/// <summary>
		/// The two netlisters are 0 and 1.
		/// </summary>
		public const TSchematicNetlister First = TSchematicNetlister.eSchematicNetlister_VHDL;
		public const TSchematicNetlister Last = TSchematicNetlister.eSchematicNetlister_Verilog;
	}
	public enum TSearchMode : int
	{
		eSearchModeCurrentDatabase = 0,
		eSearchModeSpecifiedDatabase = 1,
		eSearchModeMultipleDatabases = 2,
		eSearchModeWindowsFileSystem = 3
	}
	public static class TSearchModeConsts
	{
		/// <summary>
		/// The four search modes fill 0..3, and eSearchModeCurrentDatabase is the zero value.
		/// </summary>
		public const TSearchMode First = TSearchMode.eSearchModeCurrentDatabase;
		public const TSearchMode Last = TSearchMode.eSearchModeWindowsFileSystem;
	}
	public enum TSheetNumberMethod : int
	{
		eSheetNumberMethod_Increase = 0,
		eSheetNumberMethod_Decrease = 1
	}
	public static class TSheetNumberMethodConsts
	{
		/// <summary>
		/// There are two methods; eSheetNumberMethod_Increase at 0 is the zero value.
		/// </summary>
		public const TSheetNumberMethod First = TSheetNumberMethod.eSheetNumberMethod_Increase;
		public const TSheetNumberMethod Last = TSheetNumberMethod.eSheetNumberMethod_Decrease;
	}
	public enum TSheetNumberOrder : int
	{
		eSheetNumberOrder_Display = 0,
		eSheetNumberOrder_DepthFirst = 1,
		eSheetNumberOrder_BreadthFirst = 2
	}
	public static class TSheetNumberOrderConsts
	{
		/// <summary>
		/// The three orders fill 0..2.
		/// </summary>
		public const TSheetNumberOrder First = TSheetNumberOrder.eSheetNumberOrder_Display;
		public const TSheetNumberOrder Last = TSheetNumberOrder.eSheetNumberOrder_BreadthFirst;
	}
	public enum TSignalDirection : int
	{
		/// <summary>
		/// eSignalUndefined is 0, so an unset direction reads as undefined rather than as input.
		/// </summary>
		eSignalUndefined = 0,
		eSignalInput = 1,
		eSignalOutput = 2,
		eSignalInOut = 3
	}
	public static class TSignalDirectionConsts
	{
		public const TSignalDirection First = TSignalDirection.eSignalUndefined;
		public const TSignalDirection Last = TSignalDirection.eSignalInOut;
	}
	public enum TSortLocation : int
	{
		aslDesignator = 0,
		aslPart = 1,
		Left = 2,
		TSL_INDOCUMENT = 3
	}
	public static class TSortLocationConsts
	{
		/// <summary>
		/// The four locations fill 0..3.
		/// </summary>
		public const TSortLocation First = TSortLocation.aslDesignator;
		public const TSortLocation Last = TSortLocation.TSL_INDOCUMENT;
	}
	/// <summary>
	/// Four scan orders, 0 to 3, then the orders part 140 names that none of them means (4, 5).
	/// default(TSortOrder) is eUpThenAcross.
	/// </summary>
	public enum TSortOrder : int
	{
		eUpThenAcross = 0,
		eDownThenAcross = 1,
		eAcrossThenUp = 2,
		eAcrossThenDown = 3,
		Default = 4,
		TSO_ACROSS = 5
	}
	public static class TSortOrderConsts
	{
		/// <summary>
		/// First..Last spans 0..5, six values, so the range test accepts the members named Default
		/// (4) and TSO_ACROSS (5) as well as the four scan orders.
		/// </summary>
		public const TSortOrder First = TSortOrder.eUpThenAcross;
		public const TSortOrder Last = TSortOrder.TSO_ACROSS;
	}
	/// <summary>
	/// Explicit numbers run without gaps from 0 to 58, 59 kinds in all, so a value v is a defined
	/// kind exactly when First &lt;= v &lt;= Last. Keep new numbers contiguous, or that range test
	/// admits undefined values.
	/// </summary>
	public enum TSystemParameterKind : int
	{
		eSystemParameter_UserDefined = 0,
		eSystemParameter_CurrentTime = 1,
		eSystemParameter_CurrentDate = 2,
		eSystemParameter_Time = 3,
		eSystemParameter_Date = 4,
		eSystemParameter_DocFullPath = 5,
		eSystemParameter_DocName = 6,
		eSystemParameter_ModifiedDate = 7,
		eSystemParameter_ApprovedBy = 8,
		eSystemParameter_CheckedBy = 9,
		eSystemParameter_Author = 10,
		eSystemParameter_CompanyName = 11,
		eSystemParameter_DrawnBy = 12,
		eSystemParameter_Engineer = 13,
		eSystemParameter_Organization = 14,
		eSystemParameter_Address1 = 15,
		eSystemParameter_Address2 = 16,
		eSystemParameter_Address3 = 17,
		eSystemParameter_Address4 = 18,
		eSystemParameter_Title = 19,
		eSystemParameter_DocNum = 20,
		eSystemParameter_Revision = 21,
		eSystemParameter_SheetNum = 22,
		eSystemParameter_SheetCount = 23,
		eSystemParameter_Rule = 24,
		eSystemParameter_ImagePath = 25,
		eSystemParameter_ConfigurableComponent = 26,
		eSystemParameter_Configuratorname = 27,
		eSystemParameter_VcsRevision = 28,
		eSystemParameter_IsUserConfigurable = 29,
		eSystemParameter_ProjectName = 30,
		eSystemParameter_Application_BuildNumber = 31,
		eSystemParameter_PrjFolderVcsRevision = 32,
		eSystemParameter_SimulationModelCache = 33,
		eSystemParameter_SheetSymbolDesignator = 34,
		eSystemParameter_VcsRevisionShort = 35,
		eSystemParameter_ProjFolderVcsRevisionShort = 36,
		eSystemParameter_SystemDesignComponentTerminationType = 37,
		ParmComponentName = 38,
		ParmCRCValue = 39,
		ParmCurrentDateAndTime = 40,
		ParmDocumentCreateDate = 41,
		ParmDocumentCreateDateAndTime = 42,
		ParmDocumentCreateTime = 43,
		ParmDocumentLastPrintDate = 44,
		ParmDocumentLastPrintDateAndTime = 45,
		ParmDocumentLastPrintTime = 46,
		ParmDocumentModifiedDateAndTime = 47,
		ParmDocumentModifiedTime = 48,
		ParmModifiedDateAndTime = 49,
		ParmModifiedTime = 50,
		ParmPrintDate = 51,
		ParmPrintDateAndTime = 52,
		ParmPrintTime = 53,
		ParmDocumentLocalPath = 54,
		ParmSheetName = 55,
		SCH_DETAILED = 56,
		SCH_SUMMARY = 57,
		SCH_CONFIG_PREFIX = 58,
		// Another version's kinds that the workspace manager's comparators (165) skip or read.
		eSP_ProjectVersion = 59,
		eSP_BOM_ProjectVersion = 60,
		spkCurrentPartID = 61,
		spkPartCount = 62,
		spkDisplayMode = 63,
		spkDisplayModeCount = 64
	}
	public static class TSystemParameterKindConsts
	{
		/// <summary>
		/// First is eSystemParameter_UserDefined, 0, which is also the zero value of the type.
		/// </summary>
		public const TSystemParameterKind First = TSystemParameterKind.eSystemParameter_UserDefined;
		/// <summary>
		/// Last is the highest number, 64. Range and count calculations give Last - First + 1 = 65.
		/// </summary>
		public const TSystemParameterKind Last = TSystemParameterKind.spkDisplayModeCount;
	}
	public enum TTemplateKind : int
	{
		tkBOM = 0,
		tkSchematic = 1,
		tkDraftsmanSheet = 2,
		tkDraftsmanDocument = 3,
		tkProject = 4,
		tkFootprint = 5,
		tkSymbol = 6,
		tkPCB = 7,
		tkActiveBOM = 8,
		tkOutputJob = 9,
		tkMultiBoardSchematic = 10,
		tkMultiBoardAssembly = 11,
		tkLayerStack = 12,
		tkCAMTastic = 13,
		tkDatabaseLib = 14,
		tkDatabaseLink = 15,
		tkPcb3DLib = 16,
		tkScriptDSUnit = 17,
		tkScriptDSForm = 18,
		tkScriptVBSUnit = 19,
		tkScriptVBSForm = 20,
		tkScriptJSUnit = 21,
		tkScriptJSForm = 22,
		tkScriptTclUnit = 23,
		tkScriptBasUnit = 24,
		tkHarnessWiring = 25,
		tkHarnessLayout = 26,
		tkElectronicsSystemDesignDocument = 27,
		// Another version's netlist templates (the template manager's); TTemplateKindSet's 4 bytes hold it.
		tkNetlist = 28
	}
	public static class TTemplateKindConsts
	{
		/// <summary>
		/// First is tkBOM, 0, so the kinds fill 0..28, 29 in all.
		/// </summary>
		public const TTemplateKind First = TTemplateKind.tkBOM;
		/// <summary>
		/// Last is tkNetlist = 28. A kind numbered above it falls outside First..Last.
		/// </summary>
		public const TTemplateKind Last = TTemplateKind.tkNetlist;
	}
	public enum TTemplateSource : int
	{
		/// <summary>
		/// tsAny is 0, so an unset source reads as any.
		/// </summary>
		tsAny = 0,
		tsLocal = 1,
		tsServer = 2,
		eUseTemplateFilePath = 3,
		// Another version's name of the client's (local) templates.
		tsClient = tsLocal
	}
	public static class TTemplateSourceConsts
	{
		/// <summary>
		/// Last is eUseTemplateFilePath, 3, not tsClient, whose value is 1. The range 0..3 holds
		/// four sources.
		/// </summary>
		public const TTemplateSource First = TTemplateSource.tsAny;
		public const TTemplateSource Last = TTemplateSource.eUseTemplateFilePath;
	}
	public enum TU3DFlag : int
	{
		U3D_Activate = 0,
		U3D_Toolbar = 1,
		U3D_Navigation = 2
	}
	public static class TU3DFlagConsts
	{
		/// <summary>
		/// The three flags fill 0..2.
		/// </summary>
		public const TU3DFlag First = TU3DFlag.U3D_Activate;
		public const TU3DFlag Last = TU3DFlag.U3D_Navigation;
	}
	/// <summary>
	/// Sequential layout with Pack=8 keeps the fields in declared order with natural alignment of
	/// up to 8 bytes. On 64-bit, Name's pointer sits at 0 (8 bytes), Color at 8, Light at 12, Dist
	/// at 16, and Matrix's floats run from 20 through 83, padded to 88. On 32-bit the pointer takes
	/// 4 bytes, so Matrix starts at 16 and the struct is 80 bytes.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	public struct TU3DView
	{
		/// <summary>
		/// Name crosses to native code as a BSTR, so native code receives a pointer to a
		/// length-prefixed wide string rather than inline characters. That pointer is why the
		/// struct's size depends on process bitness.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public string Name;

		public uint Color;

		public int Light;

		public float Dist;

		/// <summary>
		/// ByValArray with SizeConst 16 places 16 floats, 64 bytes, inside the native struct
		/// instead of a pointer to them. The managed field is still a reference, which is null in
		/// default(TU3DView).
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=16)]
		public float[] Matrix;
	}
	public enum TUdmClient : int
	{
		eUdmDisabled = 0,
		eUdmNetColors = 1,
		eUdmNavigator = 2,
		eUdmProjectView = 3
	}
	public static class TUdmClientConsts
	{
		/// <summary>
		/// Clients fill 0..3; eUdmDisabled is the zero value, so an unset client is disabled.
		/// </summary>
		public const TUdmClient First = TUdmClient.eUdmDisabled;
		public const TUdmClient Last = TUdmClient.eUdmProjectView;
	}
	public enum TVaraintGroupSource : int
	{
		vgsDocument = 0,
		vgsSheetSymbol = 1,
		vgsComponentClass = 2,
		// The variant manager's (156) names of the same source, and the sources it names that have
		// none of the same meaning here (a channel, a parameter).
		vgsClass = vgsComponentClass,
		eVarGroupSourceCompClass = vgsComponentClass,
		eVarGroupSourceChannel = 3,
		eVarGroupSourceParameter = 4
	}
	public static class TVaraintGroupSourceConsts
	{
		/// <summary>
		/// Last is eVarGroupSourceParameter, 4. vgsClass and eVarGroupSourceCompClass are both 2,
		/// so there are only the five numbers 0..4, however many names there are.
		/// </summary>
		public const TVaraintGroupSource First = TVaraintGroupSource.vgsDocument;
		public const TVaraintGroupSource Last = TVaraintGroupSource.eVarGroupSourceParameter;
	}
	public enum TVariantGraphics : int
	{
		eVariantGraphics_Cross = 0,
		eVariantGraphics_MeshBox = 1
	}
	public static class TVariantGraphicsConsts
	{
		/// <summary>
		/// The two graphics styles are 0 and 1, and eVariantGraphics_Cross is the zero value.
		/// </summary>
		public const TVariantGraphics First = TVariantGraphics.eVariantGraphics_Cross;
		public const TVariantGraphics Last = TVariantGraphics.eVariantGraphics_MeshBox;
	}
	public enum TVariationKind : int
	{
		eVariation_None = 0,
		eVariation_NotFitted = 1,
		eVariation_Alternate = 2,
		// The BOM-only replacement that the BOM repository (022) tells apart.
		eTVK_BOM_Replacement = 3,
		/// <summary>
		/// Each member from here down is an alias of one of the numbers 0..2. A C# switch can't
		/// carry two case labels with the same value, so it can use only one name per number, for
		/// example vkAlternate or eAlternatePart but not both.
		/// </summary>
		eVariationKind_None = eVariation_None,
		eVariationKind_AlternateComponent = eVariation_Alternate,
		eAlternatePart = eVariation_Alternate,
		eVariationKind_NotFitted = eVariation_NotFitted,
		eVariationKind_AlternatePart = eVariation_Alternate,
		// Part 137's name: a component removed from a variant is not fitted.
		eVariationRemove = eVariation_NotFitted,
		// The variant manager's (156) names of the same kinds.
		eVariation_NoVariation = eVariation_None,
		eVariation_AlternateFitted = eVariation_Alternate,
		vkNormal = eVariation_None,
		vkNotFitted = eVariation_NotFitted,
		vkAlternate = eVariation_Alternate,
		// The simulation dashboard's (152) name.
		eVarNotFitted = eVariation_NotFitted,
		// The netlist generator's (289) name of a component fitted with an alternate part.
		eVariationKind_Fitted_to_Alt = eVariation_Alternate
	}
	public static class TVariationKindConsts
	{
		/// <summary>
		/// Last is eTVK_BOM_Replacement, 3, which has no alias. The four kinds 0..3 carry seventeen
		/// names between them, seven of them for 2 alone.
		/// </summary>
		public const TVariationKind First = TVariationKind.eVariation_None;
		public const TVariationKind Last = TVariationKind.eTVK_BOM_Replacement;
	}
}
