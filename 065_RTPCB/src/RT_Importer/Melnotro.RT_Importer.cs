/*
 * Declares the COM contract for file importers. IImporterController names an importer, lists the
 * document kinds it supports, tests and imports files, shows its dialog, and creates and destroys
 * IImporterFile objects. IHandler_Status carries status text and progress back to the caller.
 * ILayerMapping, IImporterLayerMapping and ILayerMap2 pair a named layer with a PCB layer, and
 * ILogReportOption holds the log filters. Every interface is IUnknown-based, so its members bind
 * by vtable slot in declaration order, and its Guid is the interface ID that native code matches.
 */
namespace RT_Importer;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("B1E21CD0-5DE9-4365-993A-A5DB346FDBA1")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IHandler_Status
{
    /// <summary>
    /// Strings marked BStr are allocated with the COM allocator; for a return value the marshaler
    /// converts the BSTR into a .NET string and frees it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_StatusText1();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_StatusText2();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_StatusText3();

    void Set_StatusText1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    void Set_StatusText2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    void Set_StatusText3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    void PushStatusText();

    void PopStatusText();

    /// <summary>
    /// Progress is counted in int ticks: PercentBegin takes the total and PercentInc an increment,
    /// both as 32-bit values.
    /// </summary>
    void PercentBegin(int argTotalTicks);

    void PercentInc(int argTicks);

    void PercentEnd();
}

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("F0ED52A1-FBF5-4710-80FB-BCA592EBE30D")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IImporterController
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_Name();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_Description();

    /// <summary>
    /// Supported document kinds are read by index: Get_SupportedDocKindCount gives how many there
    /// are, and the name and description getters take an index in that range, so a name and a
    /// description at the same index describe one kind.
    /// </summary>
    int Get_SupportedDocKindCount();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_SupportedDocKindName(int argIndex);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_SupportedDocKindDesc(int argIndex);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetDocKindForDocument([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argFilePath);

    /// <summary>
    /// I1 marshals the bool as a single byte instead of the default COM bool, so the native
    /// implementation must return a one-byte value to match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool CanImportFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argFilePath);

    void ImportFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argFilePath);

    /// <summary>
    /// Width and height come back through out parameters that the callee writes.
    /// </summary>
    void GetMinimumSizeForDialog(out int argWidth, out int argHeight);

    void DisplayDialog([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argShowIntro, int argX, int argY, int argWidth, int argHeight);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IImporterFile CreateImporterFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argFilePath);

    /// <summary>
    /// The object is passed by ref, so the controller can overwrite the caller's variable as well
    /// as act on the object.
    /// </summary>
    void DestroyObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref IImporterObject argObject);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsEnabled();
}

/// <summary>
/// IImporterLayerMapping first repeats ILayerMapping's seven members in the same order and only
/// then declares its own. .NET COM interop does not put inherited members into a derived
/// interface's vtable, so the repeated members fill the base slots and the new ones follow them.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("7F9BDC61-2483-4BB6-8526-32066526247F")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IImporterLayerMapping : ILayerMapping
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_LayerName();

    void Set_LayerName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    RT_PCB.TV6_Layer Get_MappedPCBLayer();

    void Set_MappedPCBLayer(RT_PCB.TV6_Layer argValue);

    /// <summary>
    /// The target PCB layer is held through two getter and setter pairs, one for RT_PCB.TV6_Layer
    /// and one for Basic.TV7_Layer.
    /// </summary>
    Basic.TV7_Layer Get_MappedPCBLayer_V7();

    void Set_MappedPCBLayer_V7(Basic.TV7_Layer argValue);

    void CopyTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] ILayerMapping argLayerMapping);

    /// <summary>
    /// These four properties are the members this interface adds; all four getters come before the
    /// setters, and that order fixes their slots.
    /// </summary>
    int Get_LayerIndex();

    TLayerType Get_LayerType();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_NewLayerName();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_LayerEnabled();

    void Set_LayerIndex(int argValue);

    void Set_LayerType(TLayerType argValue);

    void Set_NewLayerName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argValue);

    void Set_LayerEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
}

/// <summary>
/// ILayerMap2 copies in both directions between the implementing object and the ILayerMap passed
/// in.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("867390BE-E6DC-40F8-8A9B-49D1AAB539BD")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface ILayerMap2
{
    void CopyTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] ILayerMap argLayerMap);

    void CopyFrom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] ILayerMap argLayerMap);
}

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("47A72D37-B3DE-4A77-B6D4-FF9D72899231")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface ILayerMapping
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_LayerName();

    void Set_LayerName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    RT_PCB.TV6_Layer Get_MappedPCBLayer();

    void Set_MappedPCBLayer(RT_PCB.TV6_Layer argValue);

    Basic.TV7_Layer Get_MappedPCBLayer_V7();

    void Set_MappedPCBLayer_V7(Basic.TV7_Layer argValue);

    void CopyTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] ILayerMapping argLayerMapping);
}

/// <summary>
/// Each of the three log flags crosses as a one-byte bool; SetState_Default sets the state to
/// whatever the implementation treats as its default.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("5A2E66F9-DD93-416D-ABCB-97F563BD8F0F")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface ILogReportOption
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_LogAllErrors();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_LogAllWarnings();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_LogAllEvents();

    void Set_LogAllErrors([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void Set_LogAllWarnings([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void Set_LogAllEvents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetState_Default();
}

/// <summary>
/// The underlying type is byte, so values must stay within 0..255. They currently run from 0 to 24,
/// with eAllegroLayerTypeDielectricLayer as Last.
/// </summary>
public enum TLayerType : byte
{
    eNone = 0,
    eSignal = 1,
    ePlane = 2,
    eSilkScreen = 3,
    eSolderMask = 4,
    eSolderPaste = 5,
    eAssembly = 6,
    eFilmMask = 7,
    eDrill = 8,
    eOutline = 9,
    eMechanical = 10,
    eComponentOutline = 11,
    eCourtyard = 12,
    eUnused = 13,
    /// <summary>
    /// ePlane (2) and eLayerType_Plane (14) are separate values, so a check for one does not match
    /// the other.
    /// </summary>
    eLayerType_Plane = 14,
    eLayerType_UserDefined = 15,
    eLT_PcbMiddle = 16,
    eLT_PcbBottom = 17,
    eLT_PcbDrill = 18,
    eLT_PcbMechanical1 = 19,
    eLT_PcbMechanical16 = 20,
    /// <summary>
    /// eLayerType_Undefined (21) and eLayerType_Ignored (22) are distinct from eNone (0) and
    /// eUnused (13).
    /// </summary>
    eLayerType_Undefined = 21,
    eLayerType_Ignored = 22,
    // Kinds the Allegro importer (093) gives a drill layer and a stackup's dielectric layers.
    ltKeepOut = 23,
    eAllegroLayerTypeDielectricLayer = 24,
}

/// <summary>
/// First and Last bound the whole enum, from eNone (0) to eAllegroLayerTypeDielectricLayer (24), so
/// a range over them visits 25 values.
/// </summary>
public static class TLayerTypeConsts
{
    public const TLayerType First = TLayerType.eNone;
    public const TLayerType Last = TLayerType.eAllegroLayerTypeDielectricLayer;
}
/// <summary>
/// Byte-based like TLayerType, so it crosses as one byte; its three values run from 0 to 2.
/// </summary>
public enum TLogTextType : byte
{
    eLogTextType_Error = 0,
    eLogTextType_Warning = 1,
    eLogTextType_Event = 2,
}

public static class TLogTextTypeConsts
{
    public const TLogTextType First = TLogTextType.eLogTextType_Error;
    public const TLogTextType Last = TLogTextType.eLogTextType_Event;
}
