/*
 * Declares the COM contract through which managed code reaches the PCB server. It covers getters
 * for server state and caches, and factories for primitives, classes, rules, contours, libraries,
 * painters and helper objects. It also covers lookups of boards and libraries by path, by ID or
 * for the current document, with matching destroy calls. The interface is InterfaceIsIUnknown, so
 * each method maps to one vtable slot in declaration order after the three IUnknown slots, and the
 * declaration order is the binary layout the native object must match. Results marked
 * UnmanagedType.Interface come back as COM interface pointers wrapped by the runtime.
 */
namespace RT_PCB
{
using System;
using System.Runtime.InteropServices;
using Basic;
using ViewWrapperLib_TLB;

/// <summary>
/// The GUID is the interface ID used by QueryInterface; changing it, or the order of the members
/// below, makes this declaration stop matching the native object.
/// </summary>
[ComVisible(true)]
[Guid("DE2AC306-06EC-4363-A78F-E6E8BBEF03E2")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ServerInterface
{
   /// <summary>
   /// First slot after IUnknown; every later method's position is counted from here, so inserting a
   /// declaration above another shifts all the slots after it.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_SystemOptions GetState_SystemOptions();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_InteractiveRoutingOptions GetState_InteractiveRoutingOptions();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_LettersCache GetState_TTFLettersCache();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_TTFontsCache GetState_TTFontsCache();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Primitive PCBObjectFactory([In] TObjectId argObjectId, [In] TDimensionKind argDimensionKind, [In] TObjectCreationMode argCreationMode);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_ObjectClass PCBClassFactory([In] TObjectId argClassKind);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_ObjectClass PCBClassFactoryByClassMember([In] TClassMemberKind argClassKind);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Rule PCBRuleFactory([In] TRuleKind argRuleKind);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Contour PCBContourFactory();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_ContourMaker PCBContourMaker();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_ContourUtilities PCBContourUtilities();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_GeometricPolygon PCBGeometricPolygonFactory();

   /// <summary>
   /// Strings without MarshalAs, like these two, take the COM interop default for interface
   /// methods, which is BSTR, so they marshal the same way as the strings marked BStr further down.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_LibComponent LoadCompFromLibrary([In] String argPattern, [In] String argLibPath);

   /// <summary>
   /// The object is passed by ref, so the callee can write a different reference, such as null,
   /// back into the caller's variable; the same holds for the other Destroy methods taking ref.
   /// </summary>
   void DestroyPCBObject([MarshalAs(UnmanagedType.Interface)] ref IPCB_Primitive argPCBObject);

   void DestroyPCBContour([MarshalAs(UnmanagedType.Interface)] ref IPCB_Contour argPCBContour);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_LibComponent CreatePCBLibComp();

   void DestroyPCBLibComp([MarshalAs(UnmanagedType.Interface)] ref IPCB_LibComponent argPCBLibComp);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Board GetPCBBoardByPath([In] String argPath);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Board GetCurrentPCBBoard();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Library GetPCBLibraryByPath([In] String argPath);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Library LoadPCBLibraryFromFile([In] String argPath);

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Library GetCurrentPCBLibrary();

   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Library CreatePCBLibrary();

   /// <summary>
   /// Holds its vtable slot; removing this declaration would move every later method up by one and
   /// make calls land on the wrong native function.
   /// </summary>
   void DoNotUse_ObjectSupports_23();
   void PreProcess();
   void PostProcess();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_AdditionalObjectFactory PCBAdditionalObjectFactory();
   /// <summary>
   /// Every pointer argument is an IntPtr and the ID is a UInt16, so all four pass across
   /// unchanged, with no marshaling conversion.
   /// </summary>
   void SendMessageToRobots(IntPtr argSource, IntPtr argDestination, UInt16 argMessageID, IntPtr argMessageData);
   /// <summary>
   /// UnmanagedType.I1 sends the Boolean as one byte; without it COM interop would marshal a
   /// two-byte VARIANT_BOOL, which would not match a one-byte native parameter.
   /// </summary>
   void SetState_CanFastCrossSelect_Receive([MarshalAs(UnmanagedType.I1)] Boolean argb);
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_CanFastCrossSelect_Receive();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_CanFastCrossSelect_Emit();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_SpecialStringConverter GetState_SpecialStringConverter();
   void EnableFastParams();
   void DisableFastParams();
   void DocumentLiveHighlight_Start([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
   void DocumentLiveHighlight_Stop([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
   void RefreshDocumentView([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
   /// <summary>
   /// This placeholder also only reserves a vtable slot and should not be called.
   /// </summary>
   /// <summary>Paints a library component (by name, from the library file) in the painter given.</summary>
   void PcbApi_Export_ToPainter([MarshalAs(UnmanagedType.Interface)] ref object argPainter, [In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_ComponentPainterView CreateComponentPainter();
   /// <summary>
   /// Every argument is ref, so each value goes in as the starting setting and comes back holding
   /// whatever the callee wrote; the result and the Boolean refs each travel as one byte.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean RunFontEditorDialog(ref Int32 argTextHeight, [MarshalAs(UnmanagedType.I1)] ref Boolean argUseTTFont, ref String argStrokeFontName, ref Int32 argStrokeWidth,
                               ref String argTTFontName, [MarshalAs(UnmanagedType.I1)] ref Boolean argTTBold, [MarshalAs(UnmanagedType.I1)] ref Boolean argTTItalic,
                               [MarshalAs(UnmanagedType.I1)] ref Boolean argTTInverted, ref Int32 argTTInvertedBorder);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_WideStrings CreatePCBWideStringList(); // WideStringList factory
   /// <summary>
   /// Returns a raw IntPtr rather than a wrapped interface, so the runtime does no reference
   /// counting or release for it.
   /// </summary>
   IntPtr PaintFootprintThumbnail([MarshalAs(UnmanagedType.BStr)] string argViewName, [MarshalAs(UnmanagedType.BStr)] string argViewFileAddress, int argWidth, int argHeight);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_DocumentPainterView CreateDocumentPainter(TPCB_DocumentPainterMode argMode);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_LayerSetUtils LayerSet();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_LayerUtils LayerUtils();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_PrimitiveComparator PrimitiveComparator();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Board LoadPCBBoardByPath([In] String argPath);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Library LoadPCBLibraryByPath([In] String argPath);
   void DestroyPCBLibrary([MarshalAs(UnmanagedType.Interface)] ref IPCB_Library argPCBLibrary);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Board GetPCBBoardByBoardID(int argBoardID);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Library GetPCBLibraryByLibraryID(int argLibraryID);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Board3DModelExporter Board3DModelExporter();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_GeometryMaker PCBGeometryMaker();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_GeometryMakerLayerMap CreatePhysicalLayerMap([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_LayerStackupDocumentPainterView CreateLayerStackupPainter();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_PadViaLibraryManager GetState_PadViaLibraryManager();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_ParametersFactory GetParametersFactory();
   /// <summary>
   /// For both the clustered and the batch pairs, Post is declared before Pre; the slots follow
   /// this declaration order, not the order in which callers make the calls.
   /// </summary>
   void PostProcess_Clustered();
   void PreProcess_Clustered();
   void PostBatchProcess();
   void PreBatchProcess();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean IsObsoleteRuleKind(TRuleKind argRuleKind);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_ViolationsFactory GetViolationsFactory();
   [return: MarshalAs(UnmanagedType.Interface)]
   IOccWrapper GetOccWrapper();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_CapabilitiesFactory GetCapabilitiesFactory();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_ShowStatus();
   void SetState_ShowStatus([MarshalAs(UnmanagedType.I1)] Boolean argValue);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_PadViaPainterView CreatePadViaPainter();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Library CreateAndLoadPCBLibraryFromFile([In] String argPath);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_GroupEx CreatePCBGroup();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_PrimitiveList CreatePCBPrimitiveList();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_PrimitiveGroups CreatePCBPrimitiveGroups();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_ArcContourUtilities PCBArcContourUtilities();
   /// <summary>
   /// argIID is passed by value as a GUID and argIntf is an out parameter that receives the
   /// interface as an object; the Boolean result comes back as one byte.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean ObjectSupportsInterface([In] IntPtr argInstance, [In] Guid argIID, [Out, MarshalAs(UnmanagedType.Interface)] out object argIntf);
}
}
