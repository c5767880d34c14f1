/*
 * Declares COM-visible interfaces that COM clients and this managed code use to call each other.
 * They cover delayed processing counters, hole-size classification records, primitive containers
 * and their iterators, net-building change notices, lens painting callbacks, collaboration
 * comparison results and 3D movie management. Each interface is IUnknown-based, so every call goes
 * through a vtable slot fixed by declaration order. Adding, removing or reordering a member
 * therefore breaks binary compatibility with existing callers and implementers. Every bool
 * parameter and return is marshaled as a single byte, and strings cross as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;


////////////////////////// NEW INTERFACES //////////////////////////

namespace PCBInterfaces
{
    /// <summary>
    /// Each method takes an IntPtr handle that the marshaler passes through unchanged. The
    /// interactive flag is marshaled as one byte, so a native caller that passes a four-byte BOOL
    /// has only its low byte read.
    /// </summary>
    [ComVisible(true)]
    [Guid("96BB2943-F231-420B-8C3B-18AA4424A64F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDelayedProcessControl
    {
        void Increment([In] IntPtr argHandle, [MarshalAs(UnmanagedType.I1)] bool argIsInteractiveProcess);
        void Decrement([In] IntPtr argHandle);
        int PostProcessDataIndex([In] IntPtr argHandle, [MarshalAs(UnmanagedType.I1)] bool argIsInteractiveProcess);
        void PostProcessAll();
    }
}

////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    /// <summary>
    /// Each field is exposed as a Get/Set pair of plain methods, and each pair takes two
    /// consecutive vtable slots. GetValidFields has no setter here; only IHoleSizeInfoInternal can
    /// change the valid fields. Callers holding only this interface can read them but not change
    /// them.
    /// </summary>
    [ComVisible(true)]
    [Guid("99C054D7-50A2-4936-86C4-53F69766B7FE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHoleSizeInfo
    {
        int    GetHoleMark();
        void   SetHoleMark(int argValue);

        int    GetLayerPairIndex();
        void   SetLayerPairIndex(int argValue);

        RT_PCB.TObjectId GetObjectId();
        void   SetObjectId(RT_PCB.TObjectId argValue);

        int    GetToolSize();
        void   SetToolSize(int argValue);

        int    GetLength();
        void   SetLength(int argValue);

        RT_PCB.TExtendedHoleType GetHoleType();
        void   SetHoleType(RT_PCB.TExtendedHoleType argValue);

        RT_PCB.TShape GetPadShape();
        void   SetPadShape(RT_PCB.TShape argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   GetPlated();
        void   SetPlated([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The getter relies on the default COM string marshaling, which is BSTR. That matches the
        /// explicit BStr on the setter, so the same string type crosses in both directions.
        /// </summary>
        string GetTemplateName();
        void   SetTemplateName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        string GetTemplateDescription();
        void   SetTemplateDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        int    GetHolePositiveTolerance();
        void   SetHolePositiveTolerance(int argValue);

        int    GetHoleNegativeTolerance();
        void   SetHoleNegativeTolerance(int argValue);

        RT_PCB.TClassificationFieldSet GetValidFields();

        RT_PCB.IPCB_Pad GetMatchingPad(int argIdx);

        RT_PCB.IPCB_Via GetMatchingVia(int argIdx);

        /// <summary>
        /// Both copy methods take the primitive as an interface pointer and return nothing, so a
        /// caller cannot tell from the signature whether any field was copied.
        /// </summary>
        void   CopyFromPrimitive([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        void   CopyToPrimitive([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        int    PadCount();
        int    ViaCount();
        int    PrimitiveCount();

        /// <summary>
        /// AddPrimitive reports a one-byte result, while DirectAddPrimitive on
        /// IHoleSizeInfoInternal returns nothing. Code that needs the outcome of an add must use
        /// this method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool   AddPrimitive([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   MatchesPrimitive([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        void   UpdatePrimitives();

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsRectangularHole();

        RT_PCB.TDrillLayerPairType DrillType();

        RT_PCB.TViaStructureType ViaStructureType();

        string GetViaFeatureDescription();

        string GetViaStructureDescription();

        int    GetCounterHoleDepth();

        double GetCounterHoleAngle();

        RT_PCB.TClassificationFieldSet GetUseFields();

        /// <summary>
        /// This overload is declared last, so it has its own slot after GetUseFields. Moving it
        /// next to the parameterless UpdatePrimitives would shift every slot that follows and break
        /// existing callers.
        /// </summary>
        void   UpdatePrimitives([MarshalAs(UnmanagedType.I1)] bool argUnlinkTemplates);
    }
}

////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    /// <summary>
    /// Holds the setters for values that IHoleSizeInfo exposes only as getters, such as drill type,
    /// via structure type and descriptions, counter hole depth and angle, and valid fields. The
    /// counter hole depth crosses as an int, while the angle crosses as a double.
    /// </summary>
    [ComVisible(true)]
    [Guid("1800693F-0768-4CBF-8A96-9B48305B8563")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHoleSizeInfoInternal
    {
        void SetDrillType(RT_PCB.TDrillLayerPairType argDrillType);

        void SetViaStructureType(RT_PCB.TViaStructureType argViaStructureType);

        void SetViaStructureDescription([In, MarshalAs(UnmanagedType.BStr)] string argViaStructureDescription);

        void SetViaFeatureDescription([In, MarshalAs(UnmanagedType.BStr)] string argViaStructureFeaturesDescription);

        void SetCounterHoleDepth(int argCounterHoleDepth);

        void SetCounterHoleAngle(double argCounterHoleAngle);

        void SetValidFields(RT_PCB.TClassificationFieldSet argValidFields);

        void DirectAddPrimitive([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    }
}

////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    /// <summary>
    /// The primitive parameters have no MarshalAs, so they use the default marshaling for interface
    /// types, which is an interface pointer. Each result comes back as a BSTR.
    /// </summary>
    [ComVisible(true)]
    [Guid("FDB3B006-4E72-4DF6-9522-96D41326A615")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBrowsePrimitives
    {
        string GetState_PrimitiveDetail     (RT_PCB.IPCB_Primitive argPrimitive);
        string GetState_PrimitiveIdentifier (RT_PCB.IPCB_Primitive argPrimitive);
        string GetState_PrimitiveLayer      (RT_PCB.IPCB_Primitive argPrimitive);
    }
}

////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    /// <summary>
    /// The three Notify methods each receive a single primitive as an interface pointer. Clean and
    /// Rebuild take no primitive. Rebuild's only argument is a one-byte flag.
    /// </summary>
    [ComVisible(true)]
    [Guid("9B5941B7-6A08-4DDA-A630-72765A08AC55")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGraphBasedNetBuild
    {
        void NotifyPrimitiveAdd([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        void NotifyPrimitiveRemove([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        void NotifyPrimitiveModify([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        void Clean();
        void Rebuild([MarshalAs(UnmanagedType.I1)] bool argFullRebuld);
    }
}





////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    /// <summary>
    /// The interface's single member occupies the first slot after the IUnknown methods, so any
    /// member added later must come after it.
    /// </summary>
    [ComVisible(true)]
    [Guid("5F6F873E-5A25-43F5-854E-B6869FE9D29D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDev_3DRouted
    {
        void DoNotUse_GetForm_0();
    }
}

////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    /// <summary>
    /// Iteration is driven by First and Next, which return primitives as interface pointers. The
    /// filter area is passed as four separate ints rather than a struct, so no struct layout has to
    /// match across the boundary.
    /// </summary>
    [ComVisible(true)]
    [Guid("C17E2CF2-14C1-4763-ADAC-731AACAEE53E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IContainerIterator
    {
        RT_PCB.IPCB_Primitive First();
        RT_PCB.IPCB_Primitive Next();
        void SetState_FilterArea(int argx1, int argy1, int argx2, int argy2);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
    }
}

////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    /// <summary>
    /// Mixes set-style calls (Insert, Delete, Exists, Search) with index-based ones (At, AtPut,
    /// AtInsert, IndexOf). Count, MemoryUsed and RequiresRebuild expose the state that callers
    /// check before acting.
    /// </summary>
    [ComVisible(true)]
    [Guid("05752C25-23B1-4A2E-A689-FD74495FA11D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IContainer
    {
        void Insert([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        void DeleteAll();

        RT_PCB.IPCB_Primitive At(int argI);
        void AtPut(int argI, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        void AtInsert(int argI, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        int Count();
        void Rebuild();
        [return: MarshalAs(UnmanagedType.I1)]
        bool RequiresRebuild();
        int MemoryUsed();
        void Pack();
        void FreeAll();

        RT_PCB.IPCB_Primitive KeyOf([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argItem);

        /// <summary>
        /// The ref int is marshaled as a pointer to a 32-bit integer. The callee can read the
        /// caller's starting value and write an index back through the same pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Search( [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argKey, ref int argIndex);

        void AcceptDuplicates([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Exists([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argItem);

        /// <summary>
        /// Returns the iterator interface declared in this file as an interface pointer, so the
        /// container and its iterators share one set of primitive types.
        /// </summary>
        IContainerIterator CreateIterator();
    }
}

////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("FA31904D-90A4-4220-B0B1-200D6452E5D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInterfaceComparer
    {
        /// <summary>
        /// Applying UnmanagedType.Interface to object parameters marshals them as plain IUnknown
        /// pointers. Any COM object can be compared, whatever interfaces it also implements.
        /// </summary>
        int InterfaceCompare([In, MarshalAs(UnmanagedType.Interface)] object argItem1, [In, MarshalAs(UnmanagedType.Interface)] object argItem2);
    }
}

////////////////////////// NEW INTERFACES //////////////////////////
namespace PCBInterfaces
{
    /// <summary>
    /// SetupLocation returns, and PaintToDC receives, raw IntPtr values that the marshaler passes
    /// through untouched. Their lifetime is not managed by the runtime.
    /// </summary>
    [ComVisible(true)]
    [Guid("BF2D08FF-B71A-4F02-8DD7-CD4DB5788ACF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInsightLens
    {
        System.IntPtr SetupLocation();

        void PaintToDC(System.IntPtr argDC, int argPCBCursorX, int argPCBCursorY);
        void Notify_Invisible();
        void Notify_UpdateLayerTabs();
        void OnIdle();
        void DoViewConfigurationChanged();
        void OnResize([In, MarshalAs(UnmanagedType.Interface)] IInsightForm argSender);
    }
}

namespace PCBInterfaces
{
    /// <summary>
    /// Repeats the base members in the same order because the CLR builds a COM vtable from an
    /// interface's own declared members only. Without these redeclarations, callers of this
    /// interface would not reach the inherited slots. The redeclarations hide the base members in
    /// C#, and the order must keep matching IInsightLens.
    /// </summary>
    [ComVisible(true)]
    [Guid("3F85E533-70E3-4AFD-B771-51229C350AB8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDxInsightLens : IInsightLens
    {
        System.IntPtr SetupLocation();

        void PaintToDC(System.IntPtr argDC, int argPCBCursorX, int argPCBCursorY);
        void Notify_Invisible();
        void Notify_UpdateLayerTabs();
        void OnIdle();
        void DoViewConfigurationChanged();
        void OnResize([In, MarshalAs(UnmanagedType.Interface)] IInsightForm argSender);
    }
}

namespace PCBInterfaces
{
    /// <summary>
    /// Follows the same rule as IDxInsightLens. The members are repeated in the base order so that
    /// this interface's vtable starts with the IInsightLens slots.
    /// </summary>
    [ComVisible(true)]
    [Guid("6207333B-FF1A-4EFF-A62F-150344BF848E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGDIInsightLens : IInsightLens
    {
        System.IntPtr SetupLocation();

        void PaintToDC(System.IntPtr argDC, int argPCBCursorX, int argPCBCursorY);
        void Notify_Invisible();
        void Notify_UpdateLayerTabs();
        void OnIdle();
        void DoViewConfigurationChanged();
        void OnResize([In, MarshalAs(UnmanagedType.Interface)] IInsightForm argSender);
    }
}

namespace PCBInterfaces
{
    /// <summary>
    /// The color comes back as a 32-bit unsigned value. The two flags are one-byte booleans, so a
    /// native implementation must return a single byte for each.
    /// </summary>
    [ComVisible(true)]
    [Guid("C714AB83-FDEE-479A-A64F-A73B0DC949D8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBCCMCollaboratorInfo
    {
        string GetState_Collaborator();
        uint GetState_Color();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Mine();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HasRegions();
    }
}

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("BA4423E9-EA5A-4865-8D9A-C7E959C0EBDA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBCCMDifference
    {
        string GetState_Name();
        string GetState_Value();
    }
}

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("4A09E31C-C19F-4726-9476-7319322EF173")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBCCMDifferenceType
    {
        string GetState_Name();
        uint GetState_Color();
    }
}

namespace PCBInterfaces
{
    /// <summary>
    /// Exposes three count and indexed-getter pairs. Each returned element is an interface declared
    /// in this file rather than a copied structure.
    /// </summary>
    [ComVisible(true)]
    [Guid("03D96927-0DC7-4A2C-AD73-73F6D770AD52")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBCCMCompareResult
    {
        int GetState_DifferenceTypeCount();
        IPCBCCMDifferenceType GetState_DifferenceType([In] int argIndex);
        int GetState_DifferenceCount();
        IPCBCCMDifference GetState_Difference([In] int argIndex);

        int GetState_LayerCount();
        IPCBCCMLayerInfo GetState_LayerInfo([In] int argIndex);
    }
}

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("B8AF10C1-0D91-47CF-A095-4AA422BF5974")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBCCMLayerInfo
    {
        string GetState_Caption();
        uint GetState_Color();
        int GetState_Index();
    }
}

namespace PCBInterfaces
{
    /// <summary>
    /// Only SelectedDifferenceChanged carries data, as a BSTR. The other callbacks only signal that
    /// the caller should query the collaborator, tile or layer state again.
    /// </summary>
    [ComVisible(true)]
    [Guid("8DD09C3D-C5E4-41A1-A619-B25D19BFCC54")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBCCMListener
    {
        void CollaboratorInfoChanged();
        void SelectedDifferenceChanged([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void TileDifferencesChanged();
        void LayerInfoChanged();
    }
}


////////////////////////// MODIFIED INTERFACES //////////////////////////
namespace PCB3DMovieMakerInterfaces
{
    /// <summary>
    /// The base members are redeclared first, in the base interface's order, and the new members
    /// are appended after them. Inserting a new method among the inherited ones would shift their
    /// slots, and existing callers of the base vtable would then call the wrong methods.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4A2AEE0D-AFE3-4981-AC8F-90ACADD02F18")]
    public interface IPCB3DMovie : RT_PCB3DMovieMakerInterface.IPCB_3DMovie
    {
        // Inherited interface methods
        string GetState_Name();
        void   SetState_Name([In, MarshalAs(UnmanagedType.BStr)] string argName);

        int GetState_KeyFrameCount();
        int GetState_MovieId();
        RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame GetState_KeyFrameByPos([In] int argId);
        RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame CreateNewKeyFrame();

        double GetState_Duration();

        RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame GetState_InterpolatedKeyFrame(
           [In] double argTime,
           [In] RT_PCB3DMovieMakerInterface.TPCB_3DKeyFrameInterpolationMethod argMethod);

        RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrameIterator GetKeyFrameIterator();

        RT_PCB3DMovieMakerInterface.TPCB_3DKeyFrameInterpolationMethod GetState_FrameInterpolationMethod();
        void   SetState_FrameInterpolationMethod([In] RT_PCB3DMovieMakerInterface.TPCB_3DKeyFrameInterpolationMethod argMethod);
        int    GetState_FrameRate();
        void   SetState_FrameRate([In] int argRate);

        RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame GetState_NextKeyFrame([In] double argTime);
        RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame GetState_PrevKeyFrame([In] double argTime);
        [return: MarshalAs(UnmanagedType.I1)]
        bool   GetState_IsCurrent();

        int  AddNewKeyFrame([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteKeyFrame([In] int argId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateKeyFrame([In] int argId);
        int  GetState_KeyFrameId([In, MarshalAs(UnmanagedType.Interface)] IPCB3DKeyFrame argKeyFrame);

        /// <summary>
        /// This parameterless Play is the last inherited slot. The IntPtr overload that follows is
        /// a new slot, so callers compiled against the base interface reach only this one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Play();

        // New interface methods
        [return: MarshalAs(UnmanagedType.I1)]
        bool Play(IntPtr argToUpdateGrid);
        [return: MarshalAs(UnmanagedType.I1)]
        bool    IsTopKeyFrame([In] IPCB3DKeyFrame argKeyFrame);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveKeyFrame([In] IPCB3DKeyFrame argToMoveKeyFrame, [In] int argNewPosition);
        /// <summary>
        /// Import and Export take the parameter holder as an untyped interface pointer, so any COM
        /// object can be passed and its type is not checked by the marshaler.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] object argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] object argParameters);
    }   
}


namespace PCB3DMovieMakerInterfaces
{
    /// <summary>
    /// Follows the same layout as IPCB3DMovie, with inherited members first in base order and new
    /// ones after them. Each Delete3DMovie and PlayMovie overload, by name or by id, occupies its
    /// own slot.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("95BEC8DA-287D-4B14-A79A-C004FF3C8752")]
    public interface IPCB3DMovieManager : RT_PCB3DMovieMakerInterface.IPCB_3DMovieManager
    {
        // Inherited interface methods
        int GetState_Count();
        RT_PCB3DMovieMakerInterface.IPCB_3DMovieIterator Get3DMovieIterator();
        RT_PCB3DMovieMakerInterface.IPCB_3DMovie GetState_3DMovieById([In] int argId);
        RT_PCB3DMovieMakerInterface.IPCB_3DMovie GetState_3DMovieByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        int GetState_CurrentMovieID();
        void    SetState_CurrentMovieID([In] int argId);
        int     AddNew3DMovie([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool    Delete3DMovie([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool    Delete3DMovie([In] int argId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool    PlayMovie([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool    PlayMovie([In] int argId);
        int GetState_3DMovieId([In] IPCB3DMovie argMovie);

        // New interface methods
        [return: MarshalAs(UnmanagedType.I1)]
        bool    IsDuplicateMovieName([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.Interface)] IPCB3DMovie arg3DMovieToSkip);
        /// <summary>
        /// These match the Import and Export pair on IPCB3DMovie, so the manager and each movie use
        /// the same untyped parameter holder.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] object argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] object argParameters);
    }
}

namespace PCBInterfaces
{
    /// <summary>
    /// UpdateFromBoard receives a key frame id as a 32-bit integer. EnableDisableControls takes a
    /// one-byte flag.
    /// </summary>
    [ComVisible(true)]
    [Guid("3A3F2813-C239-4E18-8E5E-499E18E4B949")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB3DMoviePanelInterface
    {
        void UpdateFromBoard([In] int argToFocusKeyFrameID);
        void EnableDisableControls([In, MarshalAs(UnmanagedType.I1)] bool argEnable);
    }
}
