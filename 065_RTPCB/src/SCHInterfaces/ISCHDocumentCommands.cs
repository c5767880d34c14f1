/*
 * Declares the COM contract through which a schematic editor's commands are called. Each command
 * method takes the document view it acts on and a wide-character parameter buffer. Each GetState
 * method fills caller-owned flags and text buffers that describe how a command should be
 * presented. The interface is exported as an IUnknown-based vtable under a fixed interface
 * identifier, so callers bind to methods by slot position and the declaration order below is part
 * of the binary contract. The StringBuilder arguments cross as writable null-terminated UTF-16
 * buffers, and the bool arguments cross by reference as 4-byte values, so a GetState call sees the
 * caller's current flags and may overwrite them. PlaceIntegratedComponent is the only method with
 * a non-void result.
 */
using System.Runtime.InteropServices;
using System.Text;
using RT_ClientServerInterface;
using ReferenceName = SCHInterfaces.IGraphicalObject;

namespace SCHInterfaces;

/// <summary>
/// The Guid is the interface identifier that native callers pass to QueryInterface to reach this
/// vtable, and ComVisible(true) exposes the interface to COM whatever the assembly-wide default is.
/// InterfaceIsIUnknown derives the vtable from IUnknown alone. Slots 0 to 2 are therefore
/// QueryInterface, AddRef and Release, and the first member below is slot 3. With no IDispatch,
/// late-bound callers cannot reach members by name. Reordering, removing or re-typing members while
/// keeping this Guid makes existing clients call the wrong slots. New members belong at the end.
/// </summary>
[ComVisible(true), Guid("58747364-FFBF-4FC2-B290-26AD7EDF6E2F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISCHDocumentCommands
{
    /// <summary>
    /// Occupies slot 3, the first after the three IUnknown entries. That is 24 bytes into the
    /// vtable in a 64-bit process and 12 bytes in a 32-bit one. Its shape is shared by every
    /// command method. argView is an interface pointer passed in only. argParameters is a
    /// StringBuilder, which the marshaler treats as in/out by default: its text is copied into a
    /// native wide-character buffer before the call and copied back afterwards. An implementation
    /// can therefore both read settings from it and leave text in it.
    /// </summary>
    void AddComponentPart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 4. The interface itself does not tie this method to GetState_ManageUnions at slot 204.
	/// Asking for state and then running the command are two separate calls through two different
	/// slots, and each call receives its own view and parameter buffer.
	/// </summary>
	void ManageUnions([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 5. Because the method is void, it is exported with an HRESULT result. An exception
	/// thrown by a managed implementation reaches a native caller as a failure code, and a failure
	/// code from a native implementation reaches a managed caller as an exception. Errors therefore
	/// travel outside the parameter buffer.
	/// </summary>
	void AddRemoveLibraryInSchEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 6. Its state routine, GetState_CreateLibraryFromProject, sits much later at slot 278.
	/// Pairs are not kept adjacent, so a change to one member of a pair must not move the other.
	/// </summary>
	void CreateLibraryFromProject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);


        /// <summary>
        /// Slot 7. The blank lines around this group only affect layout: slot numbers follow
        /// declaration order alone, so the next member, AskForXYLocation, is slot 8.
        /// GetState_AlignObjects is slot 179.
        /// </summary>
        void AlignObjects([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 8. The signature has no out parameter and no return value. Anything this command
	/// produces for its caller can only come back through argParameters, which is copied back after
	/// the call, or as a failure HRESULT.
	/// </summary>
	void AskForXYLocation([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 9.
	/// </summary>
	void BringObjectToFront([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 10. The signature is identical to BringObjectToFront's, so the two differ only in slot
	/// and name. Any extra input this variant uses has to arrive through the view or the parameter
	/// text.
	/// </summary>
	void BringObjectToFrontOf([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 11. Its state routine is GetState_ChangeComponentName at slot 281.
	/// </summary>
	void ChangeComponentName([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 12, with GetState_ChangeCurrentTemplate at slot 186. Other members whose names mention
	/// templates sit apart in slot order: RemoveTemplate at 121, UpdateCurrentTemplate at 152 and
	/// SetTemplateFromVault at 153. Their state routines are at 258 and 259.
	/// </summary>
	void ChangeCurrentTemplate([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 13, with GetState_ChangeObject at slot 187.
	/// </summary>
	void ChangeObject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 14. This method and the next one, slot 15, share one signature and differ only in name
	/// and position.
	/// </summary>
	void ChangeObjectGraphically([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ChangeObjectGraphicallyOrSetFocus([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 16, with GetState_ChangeSingleObject at slot 188. ChangeSingleObjectUsingInspector
	/// follows at slot 17 with the same parameters.
	/// </summary>
	void ChangeSingleObject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ChangeSingleObjectUsingInspector([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 18. The blank line above does not consume a slot. GetState_ChooseComponentAlternatePart
	/// is slot 189.
	/// </summary>
	void ChooseComponentAlternatePart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 19, with GetState_Clear at slot 180. The name is a plain verb and could clash with
	/// other interfaces on an implementing class. A class implementing several such interfaces can
	/// use explicit interface implementation to keep the COM slot bound to the right body.
	/// </summary>
	void Clear([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ClearLocationMark([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 21, with GetState_CollapseRTFLink at slot 190.
	/// </summary>
	void CollapseRTFLink([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 22, with GetState_RefreshRTFLink at slot 191. Its name places it beside CollapseRTFLink
	/// in declaration order, while PlaceRTFLink, which shares the suffix, is slot 107.
	/// </summary>
	void RefreshRTFLink([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ComponentRuleCheck([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ComponentVariant([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 25, with GetState_Copy at slot 181. Copy, CopyWithoutReference and
	/// CopyComponentToLibrary take consecutive slots 25, 26 and 27.
	/// </summary>
	void Copy([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 26. Its parameters are the same as Copy's, so any difference between the two lies
	/// entirely in the implementations behind the two slots.
	/// </summary>
	void CopyWithoutReference([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void CopyComponentToLibrary([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 28, with GetState_CreateComponent at slot 277.
	/// </summary>
	void CreateComponent([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void CreateSheetFromSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void CreateSheetSymbolFromSheet([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void CrossProbeChoose([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void CrossProbeNetOnSch([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void CrossProbeNotify([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 34, with GetState_Cut at slot 183. Clipboard-style members are spread out by
	/// declaration order: Copy at 25, Cut at 34 and Paste at 67.
	/// </summary>
	void Cut([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void DeleteComponentFromLibrary([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 36. DeleteComponentFromLibrary is slot 35. Its state routine is at slot 279.
	/// </summary>
	void DeleteObjects([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 37. Its state routine is declared as GetState_Deselect at slot 184, with a lower-case
	/// s. A case-sensitive lookup that matched command names to state routines by suffix would not
	/// pair the two.
	/// </summary>
	void DeSelect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void DocumentPreferences([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void DownHierarchy([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 40, with GetState_Drag at slot 200. The blank lines on either side leave the numbering
	/// unchanged, so ExportLibraryToDatabase is slot 41.
	/// </summary>
	void Drag([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 41, reached as index 38 after the three IUnknown slots. Every member from here down to
	/// Zoom is declared on consecutive lines without gaps, so in that stretch each next member is
	/// exactly one slot further.
	/// </summary>
	void ExportLibraryToDatabase([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void FilterSelect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 43. FindAndReplaceText, FindNextText and FindText take slots 43, 44 and 45. Only the
	/// last has a declared state routine, GetState_FindText at slot 202.
	/// </summary>
	void FindAndReplaceText([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void FindNextText([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void FindText([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void FirstComponentLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 47, with GetState_IncrementComponentPartNumber at slot 203.
	/// </summary>
	void IncrementComponentPartNumber([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 48. Jump and JumpComponent, slot 49, share a signature, so any target location or
	/// component can only be named through argParameters.
	/// </summary>
	void Jump([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void JumpComponent([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void LastComponentLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void LibraryDocumentDescription([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ListAllSelectedPins([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 53. As with every command here, a measured result cannot be returned through the
	/// signature. If it reaches the caller at all, it does so as text in argParameters.
	/// </summary>
	void MeasureDistance([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void MirrorSelectedSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ModelManager([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void MoveComponentToLibrary([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void MoveCursor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 58. MoveObject, MoveObjectToFront, MoveSelectedObjects, MoveSelectedObjectsByIncrement
	/// and MoveSingleObject take slots 58 to 62.
	/// </summary>
	void MoveObject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void MoveObjectToFront([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 60, with GetState_MoveSelectedObjects at slot 206.
	/// </summary>
	void MoveSelectedObjects([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void MoveSelectedObjectsByIncrement([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void MoveSingleObject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 63. It is declared between the Move members and NextComponentLibraryEditor, so its slot
	/// follows that position, not alphabetical order. GetState_RotateSelectedObjects is slot 232.
	/// </summary>
	void RotateSelectedObjects([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void NextComponentLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 65, with GetState_NextComponentPart at slot 207. PreviousComponentPart is slot 114, and
	/// its state routine is at 226.
	/// </summary>
	void NextComponentPart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 66, with GetState_OpenURL at slot 208. Any address the command uses has to arrive in
	/// argParameters, because that is its only text input.
	/// </summary>
	void OpenURL([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 67, with GetState_Paste at slot 209. PasteWithShift follows at slot 68 and has no
	/// distinct parameters of its own.
	/// </summary>
	void Paste([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PasteWithShift([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 69. The Place members run in one contiguous block from slot 69 (PlaceAnnotation) to
	/// slot 112 (PlaceWire). Inside that block, PlaceArc is 70, PlaceArray 71 and PlaceBezier 72.
	/// </summary>
	void PlaceAnnotation([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceArc([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceArray([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceBezier([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
    /// <summary>
    /// Slot 73, with GetState_PlaceBlanket at slot 210. This line uses spaces rather than a tab for
    /// indentation, which has no effect on the contract.
    /// </summary>
    void PlaceBlanket([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceBus([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceBusEntry([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceCompileMask([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceComponentFromLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceCrossSheetConnector([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 79, with GetState_PlaceDifferentialPair at slot 214.
	/// </summary>
	void PlaceDifferentialPair([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceEllipse([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceEllipticalArc([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceGraphicImage([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 83. GetState_PlaceHarnessConnector is at slot 212. PlaceHarnessEntry, slot 84, has its
	/// state routine at slot 249.
	/// </summary>
	void PlaceHarnessConnector([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceHarnessEntry([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceHyperlink([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceIEEESymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceJunction([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceLine([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceNetLabel([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceNoERC([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceNote([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceParameterSet([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 93, with GetState_PlacePart at slot 219. PlacePartFromLibraryEditor and
	/// PlacePartFromSchEditorPanel follow at slots 94 and 95 with the same parameters.
	/// </summary>
	void PlacePart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlacePartFromLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlacePartFromSchEditorPanel([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlacePieChart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlacePin([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlacePolygon([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlacePort([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlacePowerPort([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 101, with GetState_PlaceHarnessSplice at slot 222. It appears after PlacePowerPort and
	/// before PlacePredefinedHarnessConnector, slot 102, whose state routine is at slot 254.
	/// </summary>
	void PlaceHarnessSplice([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlacePredefinedHarnessConnector([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceProbe([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceRectangle([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceRichTextDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceRoundRectangle([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 107. Three members whose names mention RTF links sit at slots 21, 22 and 107. A change
	/// to one should be checked against the other two.
	/// </summary>
	void PlaceRTFLink([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceSheetEntry([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceSignalHarness([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PlaceTextFrame([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 112, the last member of the Place block. GetState_PlaceWire is slot 225.
	/// </summary>
	void PlaceWire([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PreviousComponentLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PreviousComponentPart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void PrintDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 116, with GetState_Redo at slot 227. Undo is slot 150.
	/// </summary>
	void Redo([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void RefactorSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void RefactorSubcircuit([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void RemoveComponentPart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 120, with GetState_RemoveDuplicateComponentNames at slot 280.
	/// </summary>
	void RemoveDuplicateComponentNames([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void RemoveTemplate([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void RenameObjectText([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void RenameSheetSymbolFileName([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ReportComponent([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ReportComponentLibrary([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 126. The method takes only the view and the parameter text, so anything that limits
	/// which objects are affected must be read from those two arguments.
	/// </summary>
	void ResetUniqueIds([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ReverseSelectedSheetEntryOrder([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ScanComponent([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 129, with GetState_Select at slot 234. SelectionMemory is slot 130. SelectionFilter,
	/// declared near the end, is slot 285.
	/// </summary>
	void Select([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SelectionMemory([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SendObjectToBack([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SendObjectToBackOf([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 133. Any channel value this command uses can only be passed as text in argParameters.
	/// </summary>
	void SetChannel([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SetLocationMark([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SetupArrayPlacement([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SetupPreferences([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SetupPrinter([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SwapSelectedSheetEntrySide([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SynchronizeHierarchy([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 140, with GetState_ToggleComponentDisplayMode at slot 237. For toggle commands, the
	/// argChecked flag of the matching state routine is the only place in this interface where a
	/// checked state can be reported.
	/// </summary>
	void ToggleComponentDisplayMode([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ToggleComponentFittedInPhysicalSheet([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ToggleElectricalGrid([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ToggleHiddenPins([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ToggleIOTypeInSelectedSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ToggleSelectedSheetEntryIO([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 146. ToggleSelection and ToggleSingleObjectSelection, slot 147, share one signature.
	/// </summary>
	void ToggleSelection([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ToggleSingleObjectSelection([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ToggleSnapGrid([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ToggleVisibleGrid([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 150, with GetState_Undo at slot 242.
	/// </summary>
	void Undo([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void UpdateComponentsFromLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void UpdateCurrentTemplate([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 153. It is declared between UpdateCurrentTemplate and UpdatePartDatabaseLinks, so those
	/// are slots 152 and 154.
	/// </summary>
	void SetTemplateFromVault([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void UpdatePartDatabaseLinks([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void UpdatePartFromLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void UpdatePartsFromLibraryList([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void CrossReference([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 158, the last member of the contiguous block that began at ExportLibraryToDatabase.
	/// GetState_Zoom is slot 243.
	/// </summary>
	void Zoom([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 159. The return attribute marshals the result as a COM interface pointer. A native
	/// caller sees it as an out-pointer parameter placed after argParameters, with the function
	/// itself returning an HRESULT. ReferenceName is a compile-time alias for IGraphicalObject, so
	/// metadata and COM clients see IGraphicalObject.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ReferenceName PlaceIntegratedComponent([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 160. Unlike PlaceIntegratedComponent at 159, this variant is void. If an object is
	/// placed, no reference to it comes back through the signature.
	/// </summary>
	void PlaceIntegratedComponentFromDB([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 161, also void. Only argParameters can carry text back to the caller.
	/// </summary>
	void PlaceIntegratedComponentFromVault([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	// Text related commands
	void SelectColor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 163. Its state routine is GetAreaColorSelectState at slot 176. SelectColor, slot 162,
	/// pairs with GetColorSelectState at 175.
	/// </summary>
	void SelectAreaColor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void SelectFontName([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 165. SelectFontName and SelectFontSize are slots 164 and 165. Their state routines,
	/// GetFontNameSelectState and GetFontSizeSelectState, are slots 177 and 178.
	/// </summary>
	void SelectFontSize([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	// Different Schematic Commands
	void FilterExamples([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 167. FilterExamples, declared just above, is slot 166. Their state routines are
	/// GetState_FilterExamples at 244 and GetState_OffsetSelection at 245.
	/// </summary>
	void OffsetSelection([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 168, with GetState_LineOrBorderWidthSelect at slot 246. LineStyleSelect is 169, and its
	/// state routine is at 247.
	/// </summary>
	void LineOrBorderWidthSelect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void LineStyleSelect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 170, with GetState_PolylineArrowsAttributes at slot 248.
	/// </summary>
	void PolylineArrowsAttributes([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 171. LinkSchDocToReleaseVault, ReleaseSchDocument and ReleaseSchDocumentToTC2 take
	/// slots 171 to 173. The state routines declared later with similar names, at 251 to 253, drop
	/// the Sch prefix.
	/// </summary>
	void LinkSchDocToReleaseVault([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ReleaseSchDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void ReleaseSchDocumentToTC2([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	/// <summary>
	/// Slot 174, the last command before the state routines begin.
	/// </summary>
	void RoundCoords([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	// GetState routines
	void GetColorSelectState([In, MarshalAs(UnmanagedType.Interface)] object argContext, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImageFile);
	/// <summary>
	/// Slot 176. The colour and font state routines take argContext as object marshaled as
	/// Interface. For System.Object this crosses as a plain IUnknown pointer, so an implementation
	/// must query or cast it to whatever type it needs. Their last parameter is named argImageFile
	/// rather than argImage, which matters only to callers that pass arguments by name.
	/// </summary>
	void GetAreaColorSelectState([In, MarshalAs(UnmanagedType.Interface)] object argContext, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImageFile);
	/// <summary>
	/// Slot 177. The signature matches slot 176: context, parameter text, three flags, then caption
	/// and image-file buffers.
	/// </summary>
	void GetFontNameSelectState([In, MarshalAs(UnmanagedType.Interface)] object argContext, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImageFile);
	void GetFontSizeSelectState([In, MarshalAs(UnmanagedType.Interface)] object argContext, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImageFile);
	/// <summary>
	/// Slot 179. This is the first of the state routines that take an IServerDocumentView instead
	/// of an object. argEnabled, argChecked and argVisible are 4-byte Win32 BOOL values passed by
	/// pointer: the method sees the caller's current values, and whatever it leaves is copied back.
	/// argCaption and argImage are output text buffers. Their text must fit the space the caller
	/// allocated, for example 256 characters plus the terminator for a StringBuilder created with
	/// capacity 256.
	/// </summary>
	void GetState_AlignObjects([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 180. Because the three flags are ref, an implementation that assigns only argEnabled
	/// leaves argChecked and argVisible exactly as the caller supplied them. A caller should
	/// therefore initialise all three before the call.
	/// </summary>
	void GetState_Clear([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_Copy([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_CopyComponentToLibrary([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 183. The state routines run in the same parameter order throughout. Reordering the
	/// three ref flags would silently swap their meanings, because the native side sees only three
	/// BOOL pointers and no names.
	/// </summary>
	void GetState_Cut([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_Deselect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_DocumentPreferences([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 186. State routines from here to GetState_Undo are declared on consecutive lines, so
	/// slot numbers in this block rise by one per line.
	/// </summary>
	void GetState_ChangeCurrentTemplate([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ChangeObject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ChangeSingleObject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ChooseComponentAlternatePart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_CollapseRTFLink([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_RefreshRTFLink([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ComponentVariant([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_CreateSheetFromSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_CreateSheetSymbolFromSheet([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_CrossProbeChoose([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_CrossReference([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 197. It is declared here, long before PlaceReuseBlock, which is the second-to-last
	/// member at slot 293. Slot order within a state and command pair is free, but both positions
	/// are fixed once clients bind.
	/// </summary>
	void GetState_PlaceReuseBlock([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 198. Its command, PlaceSubcircuit, is the final member at slot 294.
	/// </summary>
	void GetState_PlaceSubcircuit([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_DownHierarchy([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_Drag([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_FilterSelect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_FindText([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_IncrementComponentPartNumber([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 201. It serves the ManageUnions command at slot 4, one of the widest gaps between a
	/// command and its state routine.
	/// </summary>
	void GetState_ManageUnions([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_MirrorSelectedSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_MoveSelectedObjects([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_NextComponentPart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_OpenURL([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 206. GetState_Paste is slot 209 counting the three IUnknown entries. Its declaration
	/// order puts it between GetState_OpenURL at 208 and GetState_PlaceBlanket at 210.
	/// </summary>
	void GetState_Paste([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceBlanket([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceBus([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceBusEntry([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceCompileMask([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceDifferentialPair([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceHarnessConnector([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceNetLabel([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceNoERC([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceCrossSheetConnector([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlacePart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlacePort([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlacePowerPort([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceHarnessSplice([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceSheetEntry([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PlaceSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 225, with the PlaceWire command at slot 112.
	/// </summary>
	void GetState_PlaceWire([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_PreviousComponentPart([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 227, with the Redo command at slot 116.
	/// </summary>
	void GetState_Redo([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_RefactorSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_RefactorSubcircuit([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_RenameSheetSymbolFileName([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ReverseSelectedSheetEntryOrder([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 232, with the RotateSelectedObjects command at slot 63.
	/// </summary>
	void GetState_RotateSelectedObjects([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ScanComponent([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_Select([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_SwapSelectedSheetEntrySide([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_SynchronizeHierarchy([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ToggleComponentDisplayMode([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ToggleComponentFittedInPhysicalSheet([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ToggleHiddenPins([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ToggleIOTypeInSelectedSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	void GetState_ToggleSelectedSheetEntryIO([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 242, the last state routine in the contiguous block. Its declaration wraps onto the
	/// next line, which has no effect on the contract.
	/// </summary>
	void GetState_Undo([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 243, with the Zoom command at slot 158. From here on, each state routine is declared
	/// across several lines with blank lines between, but each still counts as one slot.
	/// </summary>
	void GetState_Zoom([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_FilterExamples([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_OffsetSelection([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 246. Its parameters are in the standard state order: view, parameter text, enabled,
	/// checked, visible, caption, image.
	/// </summary>
	void GetState_LineOrBorderWidthSelect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_LineStyleSelect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_PolylineArrowsAttributes([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 249, with PlaceHarnessEntry at slot 84.
	/// </summary>
	void GetState_PlaceHarnessEntry([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_PlaceSignalHarness([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 251. Its name ends in LinkDocumentToReleaseVault, while the command at slot 171 is
	/// named LinkSchDocToReleaseVault. Any name-based pairing has to use both spellings exactly as
	/// declared.
	/// </summary>
	void GetState_LinkDocumentToReleaseVault([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_ReleaseDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_ReleaseDocumentToTC2([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 254, with PlacePredefinedHarnessConnector at slot 102.
	/// </summary>
	void GetState_PlacePredefinedHarnessConnector([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);



	/// <summary>
	/// Slot 255. Unlike the per-command state routines, this one takes the command name as text in
	/// argCommandName. That lets one entry point answer for any command, with the choice made
	/// inside the implementation. The view comes third here, after the parameter text, rather than
	/// first. A caller passing arguments positionally must follow this order.
	/// </summary>
	void GetCommandState([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCommandName,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argContext,
		[MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
		[MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 256. It follows the standard state signature, so only the implementation behind this
	/// slot decides the flags and texts it reports.
	/// </summary>
	void GetState_CasualTemplateFeatures([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 257.
	/// </summary>
	void GetState_ConfigurationTemplates([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 258, with the UpdateCurrentTemplate command at slot 152.
	/// </summary>
	void GetState_UpdateCurrentTemplate([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 259, with the RemoveTemplate command at slot 121.
	/// </summary>
	void GetState_RemoveTemplate([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 260. Command and state routine are declared next to each other from here on: this
	/// command at 260 and GetState_CreateCommentThread at 261.
	/// </summary>
	void CreateCommentThread([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	void GetState_CreateCommentThread([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 262. GetState_Export, GetState_ExportEx and GetState_Import take slots 262 to 264.
	/// ImportDocument, ExportDocument and ExportDocumentEx follow at 265 to 267, in a different
	/// order from the state routines.
	/// </summary>
	void GetState_Export([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_ExportEx([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_Import([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 265.
	/// </summary>
	void ImportDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	void ExportDocument([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	void ExportDocumentEx([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 268. It directly follows ExportDocumentEx at 267 and shares its parameters. Any
	/// settings handed between the two calls must travel in argParameters or be reachable from the
	/// view.
	/// </summary>
	void ExportDocumentExSetup([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 269. Whatever target this method draws to must be identified through argParameters or
	/// the view, because the signature offers nothing else.
	/// </summary>
	void DrawDocumentTo([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 270, with GetState_NetColors at slot 271.
	/// </summary>
	void NetColors([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	void GetState_NetColors([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 272. It reports state for the SetupPreferences command at slot 136.
	/// </summary>
	void GetState_SetupPreferences([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 273, with GetState_UpdatePartsToLatestRevision at slot 274.
	/// </summary>
	void UpdatePartsToLatestRevision([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	void GetState_UpdatePartsToLatestRevision([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 275, with GetState_HelpLink at slot 276.
	/// </summary>
	void HelpLink([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	void GetState_HelpLink([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 277. It reports state for the CreateComponent command at slot 28. Several
	/// library-related state routines follow in a row, at slots 278 to 284.
	/// </summary>
	void GetState_CreateComponent([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_CreateLibraryFromProject([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_DeleteComponentFromLibrary([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 280, with the RemoveDuplicateComponentNames command at slot 120.
	/// </summary>
	void GetState_RemoveDuplicateComponentNames([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_ChangeComponentName([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_MoveComponentToLibrary([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	void GetState_ModelManager([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 284, the last of that run of state routines. Its command,
	/// UpdateComponentsFromLibraryEditor, is at slot 151.
	/// </summary>
	void GetState_UpdateComponentsFromLibraryEditor([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 285, with GetState_SelectionFilter immediately after at slot 286. There are no blank
	/// lines between these last pairs, but spacing never affects slot numbers.
	/// </summary>
	void SelectionFilter([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void GetState_SelectionFilter([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 287, with GetState_ConfigurePinSwapper at slot 288.
	/// </summary>
	void ConfigurePinSwapper([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void GetState_ConfigurePinSwapper([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 289, with GetState_SavePartToServer at slot 290.
	/// </summary>
	void SavePartToServer([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void GetState_SavePartToServer([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);
	/// <summary>
	/// Slot 291, with GetState_SavePartToWorkspace at slot 292.
	/// </summary>
	void SavePartToWorkspace([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
	void GetState_SavePartToWorkspace([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
		[MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage);

	/// <summary>
	/// Slot 293. Its state routine was declared much earlier, at slot 197.
	/// </summary>
	void PlaceReuseBlock([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

	/// <summary>
	/// Slot 294, the final entry, which gives the vtable 295 slots in total. The state routine for
	/// this command is at slot 198.
	/// </summary>
	void PlaceSubcircuit([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView,
		[MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
}
