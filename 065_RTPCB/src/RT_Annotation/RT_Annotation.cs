/*
 * COM-visible contracts for annotation: naming schemes that drive a physical annotator, and
 * logical parts that expose their physical parts, parameters, lock flags and original versus new
 * designator and part ID. Each Annotate method takes the annotator and two change counters passed
 * by reference, so one call can update the caller's running totals, and it reports its result as a
 * one-byte bool. IPCBComponentsNamingScheme extends a scheme with a naming format and a
 * per-component name calculation.
 */
using rt_basic;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace RT_Annotation;

[Guid("3A84F0AB-B2FB-424F-B944-865F89EE12AF")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAnnotationNamingScheme
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    [return: MarshalAs(UnmanagedType.I1)]
    bool AnnotateUnlocked([MarshalAs(UnmanagedType.Interface)] [In] IPhysicalAnnotator argAnnotator, ref int argChangeCountFromPrevious, ref int argChangeCountFromOriginal);

    [return: MarshalAs(UnmanagedType.I1)]
    bool AnnotateNew([MarshalAs(UnmanagedType.Interface)] [In] IPhysicalAnnotator argAnnotator, ref int argChangeCountFromPrevious, ref int argChangeCountFromOriginal);

    /// <summary>
    /// AnnotateForced is the only variant that also takes a component list, and that parameter
    /// carries no [In] attribute, unlike the annotator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool AnnotateForced([MarshalAs(UnmanagedType.Interface)] [In] IPhysicalAnnotator argAnnotator, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argComponents, ref int argChangeCountFromPrevious, ref int argChangeCountFromOriginal);
}

[Guid("87A43059-7A43-47BA-A1E8-3CFEFC61E972")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILogicalPart
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsPhysicalPart([MarshalAs(UnmanagedType.Interface)] IPhysicalPart argPhysicalPart);

    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument GetOwnerDocument();

    /// <summary>
    /// GetMaxPartsCount stands apart from the count and index pairs below: GetPhysicalPartsCount
    /// goes with GetPhysicalPart, and GetParametersCount goes with GetParameter.
    /// </summary>
    int GetMaxPartsCount();

    int GetPhysicalPartsCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPhysicalPart GetPhysicalPart(int argIndex);

    int GetParametersCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter GetParameter(int argIndex);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetDesignatorLocked();

    void SetDesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPartIdLocked();

    void SetPartIdLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsInAnnotationScope();

    /// <summary>
    /// The Orig getters sit beside the New getters, so original and new designator and part ID
    /// values can be compared side by side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOrigDesignator();

    int GetOrigPartId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetNewDesignator();

    int GetNewPartId();

    /// <summary>
    /// Sets the new designator and the part ID together in one call; there are no separate setters
    /// for either.
    /// </summary>
    void ChangeNewDesignator([MarshalAs(UnmanagedType.BStr)] [In] string argDesignator, int argPartID);
}

[Guid("086AA8B4-7CEA-4853-A747-769DD43D33C6")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCBComponentsNamingScheme : IAnnotationNamingScheme
{
    /// <summary>
    /// The runtime builds a COM interface's vtable only from the members it declares itself, so the
    /// four base methods are redeclared with new here to fill the first four slots before
    /// GetNamingFormat; dropping them would shift every later slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetName();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool AnnotateUnlocked([MarshalAs(UnmanagedType.Interface)] [In] IPhysicalAnnotator argAnnotator, ref int argChangeCountFromPrevious, ref int argChangeCountFromOriginal);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool AnnotateNew([MarshalAs(UnmanagedType.Interface)] [In] IPhysicalAnnotator argAnnotator, ref int argChangeCountFromPrevious, ref int argChangeCountFromOriginal);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool AnnotateForced([MarshalAs(UnmanagedType.Interface)] [In] IPhysicalAnnotator argAnnotator, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argComponents, ref int argChangeCountFromPrevious, ref int argChangeCountFromOriginal);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetNamingFormat();

    void SetNamingFormat([MarshalAs(UnmanagedType.BStr)] [In] string argNamingFormat);

    void CalculatePCBComponentName([MarshalAs(UnmanagedType.Interface)] [In] IPhysicalComponent argComponent);
}
