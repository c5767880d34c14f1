/*
 * COM-visible, IUnknown-based contract for via shielding option objects, built on
 * IBaseImplementation. Callers read and write each option through paired Get/Set property methods.
 * Whole option sets move to and from an options reader/writer, parameter lists, or another
 * instance through CopyTo and Replicate. The constraint area and template layer pairs also have
 * string forms. Native and managed wrappers have get-or-create and set accessors alongside
 * DoDispose. Booleans cross the boundary as single bytes and strings as BSTRs.
 */
using System;
using System.Runtime.InteropServices;
using AbstractContainer_intf;
using BaseImplementation_intf;
using Boardobj_intf;
using Datalib0_intf;
using Netobj_intf;
using PolygonalShapeObj_intf;
using RT_ParameterList;
using Viaobj_intf;

namespace ViaShielding_Options_intf;

/// <summary>
/// With an IUnknown interface, member order defines the vtable, so inserting, removing or
/// reordering methods breaks existing native callers.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1db867c9-03bd-5f0d-a638-5bb1e2daa7ac")]
public interface IViaShieldingOptionsImplementation : IBaseImplementation
{
    /// <summary>
    /// The native wrapper travels as a raw IntPtr that the marshaler passes untouched, so COM
    /// reference counting does not track what it points to.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper(IntPtr argValue);

    /// <summary>
    /// The managed wrapper is typed as object, so this contract does not fix the wrapper's type; it
    /// is still marshaled as an interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// The flag is marshaled as a one-byte boolean and, by its name, chooses whether disposal also
    /// destroys the native wrapper.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// The board given here can later be replaced through SetProperty_Board.
    /// </summary>
    void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IBoardImplementation argBoard);

    [return: MarshalAs(UnmanagedType.Interface)]
    IBoardImplementation GetProperty_Board();

    void SetProperty_Board([In][MarshalAs(UnmanagedType.Interface)] IBoardImplementation argValue);

    /// <summary>
    /// Net and via net each appear twice, as an interface and as a BSTR name below; setting one
    /// form does not, through this contract alone, update the other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    INetImplementation GetProperty_Net();

    void SetProperty_Net([In][MarshalAs(UnmanagedType.Interface)] INetImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    INetImplementation GetProperty_ViaNet();

    void SetProperty_ViaNet([In][MarshalAs(UnmanagedType.Interface)] INetImplementation argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_NetName();

    void SetProperty_NetName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ViaNetName();

    void SetProperty_ViaNetName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IViaImplementation GetProperty_TemplateVia();

    void SetProperty_TemplateVia([In][MarshalAs(UnmanagedType.Interface)] IViaImplementation argValue);
    /// <summary>
    /// Integer options cross as 32-bit ints, and this interface fixes no unit or range for them.
    /// </summary>
    int GetProperty_Step();
    void SetProperty_Step(int argValue);

    /// <summary>
    /// UnmanagedType.I1 makes each bool a single byte instead of the default four-byte Win32 BOOL,
    /// so native code must read and write one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Stagger();

    void SetProperty_Stagger([MarshalAs(UnmanagedType.I1)] bool argValue);
    int GetProperty_ViaPadClearance();
    void SetProperty_ViaPadClearance(int argValue);
    int GetProperty_Pullback();
    void SetProperty_Pullback(int argValue);
    int GetProperty_RowStep();
    void SetProperty_RowStep(int argValue);
    int GetProperty_RowCount();
    void SetProperty_RowCount(int argValue);
    int GetProperty_Distance();
    void SetProperty_Distance(int argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_MultipleObjects();

    void SetProperty_MultipleObjects([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_AddCopper();

    void SetProperty_AddCopper([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_AddPolyCutout();

    void SetProperty_AddPolyCutout([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation GetProperty_Objects();

    void SetProperty_Objects([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
    /// <summary>
    /// AddObject takes one primitive at a time, as an alternative to replacing the whole Objects
    /// container through SetProperty_Objects.
    /// </summary>
    void AddObject([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
    int GetProperty_ViaPitch();
    void SetProperty_ViaPitch(int argValue);
    int GetProperty_ViaPitchPositiveTolerance();
    void SetProperty_ViaPitchPositiveTolerance(int argValue);
    int GetProperty_ViaPitchNegativeTolerance();
    void SetProperty_ViaPitchNegativeTolerance(int argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FillInnerArea();

    void SetProperty_FillInnerArea([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_KeepEqualViaPitch();

    void SetProperty_KeepEqualViaPitch([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPolygonalShapeImplementation GetProperty_ConstraintArea();

    void SetProperty_ConstraintArea([In][MarshalAs(UnmanagedType.Interface)] IPolygonalShapeImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation GetProperty_TemplateLayerPairs();

    void SetProperty_TemplateLayerPairs([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

    /// <summary>
    /// Output from each Serialize method pairs with the matching Deserialize method below, which
    /// takes the same BSTR form.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string SerializeConstraintArea();

    [return: MarshalAs(UnmanagedType.BStr)]
    string SerializeTemplateLayerPairs();

    void DeserializeConstraintArea([In][MarshalAs(UnmanagedType.BStr)] string argData);
    void DeserializeTemplateLayerPairs([In][MarshalAs(UnmanagedType.BStr)] string argData);
    /// <summary>
    /// Neither method takes an argument, so the reader and writer must come from the implementation
    /// itself.
    /// </summary>
    void Import_FromOptionsReader();
    void Export_ToOptionsWriter();
    /// <summary>
    /// CopyTo fills an instance the caller passes in, while Replicate returns an instance instead.
    /// </summary>
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IViaShieldingOptionsImplementation argOptions);

    [return: MarshalAs(UnmanagedType.Interface)]
    IViaShieldingOptionsImplementation Replicate();

    void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
    void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
    /// <summary>
    /// The selected-objects export writes to a caller-supplied parameter list in the same way as
    /// Export_ToParameters.
    /// </summary>
    void Export_ToParameters_SelectedObjects([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
}
