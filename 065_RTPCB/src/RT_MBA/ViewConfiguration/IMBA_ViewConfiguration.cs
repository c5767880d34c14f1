using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_MBA.ViewConfiguration;

/// <summary>
/// The view settings of a multi-board assembly document: colours, section view and 3D view.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ViewConfiguration {
    void Assign([MarshalAs(UnmanagedType.Interface)] IMBA_ViewConfiguration argSourceConfiguration);

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ColorOption GetState_ColorOption(int argIndex);

    int GetState_ColorOptionCount();

    [return: MarshalAs(UnmanagedType.Interface)]
#pragma warning disable CA1716
    IOptionsFormDataManager GetState_OptionsFormDataManager();
#pragma warning restore CA1716

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_SectionViewConfiguration GetState_SectionViewConfiguration();

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_View3DOptions GetState_View3DOptions();

    void ResetToDefaults();
}

/// <summary>
/// One colour option of the view: one or two colours, which may be switched off.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ColorOption {
    bool GetState_AllowDisable();
    uint GetState_Color1();
    uint GetState_Color2();
    int GetState_ColorID1();
    int GetState_ColorID2();
    bool GetState_Enabled();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();
    bool GetState_SingleColor();
    void SetState_Color1(uint argValue);
    void SetState_Color2(uint argValue);
    void SetState_Enabled(bool argValue);
}

/// <summary>
/// The section view: its state, the cut-out zone and its cutting planes.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_SectionViewConfiguration {
    bool GetState_FlipCutoutZone();
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_SectionViewPlaneOptions GetState_Plane(int argIndex);
    int GetState_PlaneCount();
    void SetState_FlipCutoutZone(bool argValue);
    RT_MBA.Types.TMBASectionViewState GetState_SectionViewState();
    void SetState_SectionViewState(RT_MBA.Types.TMBASectionViewState argState);
}

/// <summary>
/// One cutting plane of the section view.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_SectionViewPlaneOptions {
    bool GetState_CanDisable();
    bool GetState_Enabled();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();
    void SetState_Enabled(bool argValue);
    void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
    bool GetState_Flipped();
    void SetState_Flipped(bool argValue);
}

/// <summary>
/// The 3D view options: the projection.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_View3DOptions {
    RT_MBA.Types.TMBAProjectionType GetState_ProjectionType();
    void SetState_ProjectionType(RT_MBA.Types.TMBAProjectionType argValue);
}
