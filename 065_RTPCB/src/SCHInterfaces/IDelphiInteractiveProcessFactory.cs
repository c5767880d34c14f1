/*
 * Declares a COM contract through which managed code obtains interactive schematic-editing
 * commands from a native implementation. Almost every method takes a view and a graphical object,
 * and each returns a new ICmd interface pointer; the caller then works through ICmd. The view and
 * the object only flow inward. The methods differ by which handle, corner, edge or point of the
 * object they target. No method shares state with another, and nothing here requires the methods
 * to be called in any particular order.
 */
using SCHInterfaces;
using SCH_GraphicalInterfaces;
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces;

/// <summary>
/// This GUID is the interface identifier that QueryInterface is called with. Both sides of the
/// boundary must use the same value, so changing it makes every existing caller fail to find the
/// interface.
/// </summary>
[Guid("31644063-CC83-49D5-A49E-9BC332230EBE")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IDelphiInteractiveProcessFactory
{
    /// <summary>
    /// Each return value is marshaled as a COM interface pointer. Both arguments are interface
    /// pointers marked [In], so the callee gets references to the caller's view and object, and
    /// nothing is marshaled back. A null interface pointer returned from the native side arrives
    /// here as a null ICmd.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditLocationNotifyViewsCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// This method is named with the short PG prefix but has the same two-argument shape as the
    /// ProcessGraphically methods around it. That shape alone does not tell a maintainer which kind
    /// of edit the command performs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditPolygonLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// The radius, start-angle and end-angle commands take identical arguments. Which property of
    /// the arc is edited is chosen only by which of these three slots is called, never by a
    /// parameter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditArcRadiusCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditArcStartAngleCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditArcEndAngleCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditLabelLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// The generic in-place edit takes the same view and object pair as the location and size
    /// edits. Any distinction from the text-specific in-place edit declared further down rests only
    /// on which slot is invoked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyInPlaceEditCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// Each of these four members addresses one corner radius of a rounded rectangle. The corner is
    /// fixed by the method called rather than passed in, so a caller that selects a corner at run
    /// time must branch across the four methods.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditRoundRectRadiusTopRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditRoundRectRadiusBottomRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditRoundRectRadiusBottomLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditRoundRectRadiusTopLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// Like the other location edits, this command receives no target point. Any new position must
    /// come from interaction after the command is created, because nothing positional is passed in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditCommentThreadNoteLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// The four corner members for simple polygons follow the same one-method-per-corner pattern as
    /// the rounded rectangle. They are declared in the order bottom-left, top-left, top-right,
    /// bottom-right, which differs from the rounded-rectangle group's order, so slot positions must
    /// not be assumed to match across groups.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditSimplePolygonBottomLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditSimplePolygonTopLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditSimplePolygonTopRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditSimplePolygonBottomRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditSymbolLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyInPlaceLayoutLabelCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// The start-angle, end-angle and secondary-radius members for elliptical arcs take the same
    /// arguments as the circular arc members above. The two families occupy separate slots and are
    /// not interchangeable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditEllipticalArcStartAngleCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditEllipticalArcEndAngleCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditEllipticalArcSecondaryRadiusCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditPortLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// End 1 and End 2 are separate slots. A caller picks which endpoint of the line to drag by
    /// choosing the method, since no index argument is passed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditLineEnd1Cmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditLineEnd2Cmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditCircleRadiusCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditEllipseSecondaryRadiusCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// Only an End1 member exists for this object kind in this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditBusEntryEnd1Cmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// Entry-container edits come as four corners, four edges and a location, each its own slot.
    /// Corners and edges are interleaved with the size member at one point, so the declaration
    /// order here is the vtable contract, not a grouping convention.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerTopRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerTopLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerBottomRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerBottomLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerTopCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerBottomCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerLeftCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerRightCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// This size command sits between the entry-container edge members and the entry-container
    /// location member. Moving it to tidy the grouping would shift both its slot and the slot of
    /// every later member.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditSheetSymbolSizeCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditEntryContainerLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// The RTF link group repeats the corner, edge and size pattern of the entry container. It has
    /// no separate location member in this block.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditRTFLinkTopRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditRTFLinkTopLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditRTFLinkBottomRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditRTFLinkBottomLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditRTFLinkTopCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditRTFLinkBottomCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditRTFLinkLeftCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditRTFLinkRightCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditRTFLinkSizeCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditVirtualParameterLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// The harness connector group adds Primary left, right, top and bottom members alongside the
    /// plain edges. It also has both a size and a location member, giving fourteen slots in total
    /// for this object kind.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorTopRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorTopLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorTopCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorBottomRightCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorBottomLeftCornerCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorBottomCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorLeftCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorRightCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorPrimaryLeftCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorPrimaryRightCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorPrimaryTopCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorPrimaryBottomCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditHarnessConnectorSizeCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetPGEditHarnessConnectorLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// This text-specific in-place edit is the last member with the plain view and object
    /// signature. Every member after it adds or replaces arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyInPlaceEditTextCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
    
    /// <summary>
    /// This member takes an IRectangle instead of a general graphical object, plus a
    /// TSizeChangeDirection. The enum crosses the boundary by value as its underlying integer, so
    /// its member values must stay numerically in step with the native declaration.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditRectSizeCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IRectangle argRect, TSizeChangeDirection argOrigin);
    
    /// <summary>
    /// UnmanagedType.I1 sends the flag as a single byte, true as 1 and false as 0. Without this
    /// attribute the interop default is a four-byte Win32 BOOL, which would not match a one-byte
    /// parameter on the native side and would misalign any arguments that follow.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditBasicEntryLocationCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, [MarshalAs(UnmanagedType.I1)] bool argUseOwnerContainer);
    
    /// <summary>
    /// The third argument is a further COM interface pointer, marshaled inward only, alongside the
    /// usual view and object pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditComponentPlacementCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, [MarshalAs(UnmanagedType.Interface)][In] ISubcircuitModeEnabledAndParameters argEditorSchComponent);
    
    /// <summary>
    /// No graphical object is passed here. Instead the command receives a placer interface and a
    /// TEditMode value, which is marshaled by value like the direction enum above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetChooseCommentLocationProcessCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] ICommentThreadPlacer argPlacer, TEditMode argMode);
    
    /// <summary>
    /// This is the only member that receives an explicit location and an object set. The TLocation
    /// struct is copied by value. The TObjectSet is passed by reference, so the callee receives a
    /// pointer to the caller's instance, while [In] restricts copying to the inbound direction. Two
    /// separate graphical object pointers are accepted, and the fully qualified type names make the
    /// origin of each type unambiguous.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyChooseHitObjectByRollOverCmd(
        [MarshalAs(UnmanagedType.Interface), In] ISCH_GraphicalViewInterface argView, 
        [In] rt_basic.TLocation argLocation, 
        [MarshalAs(UnmanagedType.Interface), In] SCH_GraphicalInterfaces.IGraphicalObject argGraphicalObject,
        [In] ref Rt_Schematic.TObjectSet argObjectSet, 
        [MarshalAs(UnmanagedType.Interface), In] SCH_GraphicalInterfaces.IGraphicalObject argGlobalObject);
    
    /// <summary>
    /// The vertex to edit is identified by a 32-bit index. The declaration places no bound on it,
    /// so any range rule is left to the implementing side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditStraightPolygonPointCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, int argIndex);
    
    /// <summary>
    /// A segment is identified by two separate vertex indices rather than a single segment number.
    /// Callers pass both endpoints explicitly, for example 2 and 3 for the edge between those
    /// vertices.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditStraightPolygonSegmentCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, int argIndex1, int argIndex2);
    
    /// <summary>
    /// This is the multi-entry counterpart of the basic-entry location edit, with the same three
    /// arguments. Its boolean is likewise marshaled as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditMultiBasicEntryLocationsCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, [MarshalAs(UnmanagedType.I1)] bool argUseOwnerContainer);
    
    /// <summary>
    /// Two one-byte flags follow the usual view and object pair. They are matched by position, so
    /// passing them in swapped order goes undetected at compile time and quietly swaps which update
    /// runs continuously.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditClipboardLocation_OptimizedCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, [MarshalAs(UnmanagedType.I1)] bool argUpdateBitmapContinuously, [MarshalAs(UnmanagedType.I1)] bool argUpdateHotspotsContinuously);
    
    /// <summary>
    /// The Bezier point edit has the same shape as the other single-index point edits. Each curve
    /// type keeps its own slot, so an index valid for one object kind is not implied valid for
    /// another.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditBezierPointCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, int argIndex);
    
    /// <summary>
    /// The polyline point edit takes one 32-bit index, matching the Bezier and polygon point
    /// members.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditPolyLinePointCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, int argIndex);
    
    /// <summary>
    /// The polygon point edit is declared apart from the straight-polygon point edit above, even
    /// though both take a view, an object and one index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditPolygonPointCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, int argIndex);
    
    /// <summary>
    /// This member is the last vtable slot. Any new member must be added after it so that every
    /// existing slot keeps its position.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICmd GetProcessGraphicallyEditPolygonSegmentCmd([MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argView, [MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject, int argIndex1, int argIndex2);
}
