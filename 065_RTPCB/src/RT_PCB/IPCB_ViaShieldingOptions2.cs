using System.Runtime.InteropServices;
using Basic;
using RT_ParameterList;

namespace RT_PCB;

/// <summary>
/// COM interface extending IPCB_ViaShieldingOptions with via pitch, pitch tolerances, fill and
/// equal-pitch flags, constraint area and template layer pairs. The GUID and IUnknown layout
/// identify it to native callers, so it must not change once published.
/// </summary>
[ComVisible(true)]
[Guid("6147BF13-99E2-43C0-BDE5-7ED983E0D829")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ViaShieldingOptions2 : IPCB_ViaShieldingOptions
{
    /// <summary>
    /// Base members are redeclared with new so that the vtable of this interface repeats the base
    /// slots in the same order. Adding, removing or reordering any of them shifts every later slot
    /// and breaks binary compatibility.
    /// </summary>
    new nint I_ObjectAddress();
    new IPCB_Board GetState_Board();
    new IPCB_Net GetState_Net();
    new IPCB_Net GetState_ViaNet();
    new string GetState_NetName();
    new string GetState_ViaNetName();
    new IPCB_Via GetState_TemplateVia();
    new int GetState_Step();
    /// <summary>
    /// Booleans cross the boundary as one byte (I1), not the 4-byte default. The setters use the
    /// same mapping and must stay paired with the getters.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Stagger();
    new int GetState_ViaPadClearance();
    new int GetState_Pullback();
    new int GetState_RowStep();
    new int GetState_RowCount();
    new int GetState_Distance();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_MultipleObjects();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_AddCopper();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_AddPolyCutout();
    new int GetState_ObjectCount();
    /// <summary>
    /// argIndex is presumably in the range 0 to GetState_ObjectCount() - 1.
    /// </summary>
    new IPCB_Primitive GetState_Objects(int argIndex);

    new void SetState_Board([In] IPCB_Board argValue);
    new void SetState_Net([In] IPCB_Net argValue);
    new void SetState_ViaNet([In] IPCB_Net argValue);
    new void SetState_NetName([In] string argValue);
    new void SetState_ViaNetName([In] string argValue);
    new void SetState_Step(int argValue);
    new void SetState_Stagger([MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetState_ViaPadClearance(int argValue);
    new void SetState_Pullback(int argValue);
    new void SetState_RowStep(int argValue);
    new void SetState_RowCount(int argValue);
    new void SetState_Distance(int argValue);
    new void SetState_MultipleObjects([MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetState_AddCopper([MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetState_AddPolyCutout([MarshalAs(UnmanagedType.I1)] bool argValue);
    new void Import_FromOptionsReader();
    new void Export_ToOptionsWriter();
    /// <summary>
    /// IWideParameterList is passed in only ([In]), so it arrives as a reference to a list that the
    /// caller owns.
    /// </summary>
    new void Import_FromParameters([In] IWideParameterList argParameters);
    new void Export_ToParameters([In] IWideParameterList argParameters);
    new void Export_ToParameters_SelectedObjects([In] IWideParameterList argParameters);
    new void AddObject([In] IPCB_Primitive argPrimitive);

    /// <summary>
    /// Members new in this version start here. New members may only be appended after the last one.
    /// </summary>
    int GetState_ViaPitch();
    void SetState_ViaPitch(int argValue);
    int GetState_ViaPitchPositiveTolerance();
    void SetState_ViaPitchPositiveTolerance(int argValue);
    int GetState_ViaPitchNegativeTolerance();
    void SetState_ViaPitchNegativeTolerance(int argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_FillInnerArea();
    void SetState_FillInnerArea([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_KeepEqualViaPitch();
    void SetState_KeepEqualViaPitch([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Serializes the Constraint area into a string
    /// </summary>
    /// <returns>The serialized constraint area</returns>
    string SerializeConstraintArea();

    /// <summary>
    /// Deserializes a constraint area from a string
    /// </summary>
    /// <param name="argData">the constraint area as a serialized string</param>
    void DeserializeConstraintArea([In] string argData);

    /// <summary>
    /// Gets the constraint shape
    /// </summary>
    /// <returns>The defined constraint shape</returns>
    IPCB_PolygonalShape GetState_ConstraintArea();

    /// <summary>
    /// Returns the serialization format of the template layer pairs
    /// </summary>
    /// <returns>The serialization string</returns>
    string SerializeTemplateLayerPairs();

    /// <summary>
    /// Sets the serialized template layer pairs
    /// </summary>
    /// <param name="argData">The serialization string</param>
    void DeserializeTemplateLayerPairs([In] string argData);

    /// <summary>
    /// Returns the current template layer pair count
    /// </summary>
    /// <returns>The layer pair count</returns>
    int GetState_TemplateLayerPairsCount();

    /// <summary>
    /// Gets a layer pair by index
    /// </summary>
    /// <param name="argIndex">The index for which to retrieve the layer pair</param>
    /// <returns>The layer pair object</returns>
    IPCB_DrillLayerPair GetState_TemplateLayerPairByIndex(int argIndex);

    /// <summary>
    /// Adds a new template layer pair
    /// </summary>
    /// <param name="argLowLayer">The lower layer of the pair</param>
    /// <param name="argHighLayer">The higher layer of the pair</param>
    void AddNewTemplateLayerPair([In] TV7_Layer argLowLayer, [In] TV7_Layer argHighLayer);

    /// <summary>
    /// Clears all currently defined template layer pairs
    /// </summary>
    void ClearTemplateLayerPairs();
}
