/*
 * Declares COM-visible interfaces through which native code and .NET exchange schematic style
 * settings, subcircuit mode state and subcircuit placement requests. Each interface is
 * IUnknown-based, so the runtime builds its vtable from the methods in the order they are
 * declared, and its GUID identifies it in QueryInterface calls. Results marked I1 cross the
 * boundary as one-byte booleans instead of the four-byte Win32 BOOL that bool uses by default, so
 * both sides must agree on that width.
 */
using Melnotro;
using DXP.Interfaces.EngineInterfaces;
using DXP.Interfaces.MessagingInterfaces;
using DXP.Interfaces.SystemInterfaces;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SCHInterfaces {
  /// <summary>
  /// THIS INTERFACE CAN NO LONGER BE USED.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("06516E54-B075-46C3-BE0C-9AC14B789C54")]
  public interface IStyleDetails {
    /// <summary>
    /// Each member takes one vtable slot in declared order, and the numeric suffixes count those
    /// slots from 0 to 44. Removing or reordering any of them would shift every later slot and
    /// break callers built against this layout.
    /// </summary>
    void DoNotUse_GetStyleID_0();
    void DoNotUse_GetTextureEnabled_1();
    void DoNotUse_SetTextureEnabled_2();
    void DoNotUse_GetGradientEnabled_3();
    void DoNotUse_SetGradientEnabled_4();
    void DoNotUse_GetGradientMode_5();
    void DoNotUse_SetGradientMode_6();
    void DoNotUse_GetGradientDarken_7();
    void DoNotUse_SetGradientDarken_8();
    void DoNotUse_SetGradientDepth_9();
    void DoNotUse_GetGradientDepth_10();
    void DoNotUse_GetShadowEnabled_11();
    void DoNotUse_SetShadowEnabled_12();
    void DoNotUse_GetShadowColor_13();
    void DoNotUse_SetShadowColor_14();
    void DoNotUse_GetShadowOpacity_15();
    void DoNotUse_SetShadowOpacity_16();
    void DoNotUse_GetShadowBlur_17();
    void DoNotUse_SetShadowBlur_18();
    void DoNotUse_GetShadowDistance_19();
    void DoNotUse_SetShadowDistance_20();
    void DoNotUse_GetShadowAngleInDegrees_21();
    void DoNotUse_SetShadowAngleInDegrees_22();
    void DoNotUse_GetGlowEnabled_23();
    void DoNotUse_SetGlowEnabled_24();
    void DoNotUse_GetGlowColor_25();
    void DoNotUse_SetGlowColor_26();
    void DoNotUse_GetGlowOpacity_27();
    void DoNotUse_SetGlowOpacity_28();
    void DoNotUse_GetGlowSize_29();
    void DoNotUse_SetGlowSize_30();
    void DoNotUse_GetReflectionEnabled_31();
    void DoNotUse_SetReflectionEnabled_32();
    void DoNotUse_GetReflectionOffset_33();
    void DoNotUse_SetReflectionOffset_34();
    void DoNotUse_GetReflectionOpacity_35();
    void DoNotUse_SetReflectionOpacity_36();
    void DoNotUse_GetReflectionOrientation_37();
    void DoNotUse_SetReflectionOrientation_38();
    void DoNotUse_GetReflectionDepth_39();
    void DoNotUse_SetReflectionDepth_40();
    void DoNotUse_GetTransparencyEnabled_41();
    void DoNotUse_SetTransparencyEnabled_42();
    void DoNotUse_GetTransparencyAmount_43();
    void DoNotUse_SetTransparencyAmount_44();
  }

  /// <summary>
  /// Exposes a graphical object's style as a numeric id, together with the effect and detail
  /// objects tied to it.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("0E215C16-4908-4433-A2C5-105462BC1F81")]
  public interface IStyledGraphicalObject {
    /// <summary>
    /// The setter and getter sit in consecutive vtable slots, so their order matters as much as
    /// their signatures.
    /// </summary>
    void SetState_StyleId(Int32 argValue);
    Int32 GetState_StyleId();

    /// <summary>
    /// Marshalled as an IUnknown-based interface pointer rather than as IDispatch or a variant.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IStyleEffect GetState_StyleEffect();

    /// <summary>
    /// Returns IStyleDetails, whose members are all parameterless void placeholders.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IStyleDetails GetState_StyleDetails();
  }

  /// <summary>
  /// Describes the state of Subcircuit component (SubcircuitDocumentComponent).
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("A5811C13-C694-4739-9080-8B1510283626")]
  public interface ISubcircuitModeEnabledAndParameters {
    /// <summary>
    /// Indicates whether subcircuit mode is enabled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSubcircuitModeEnabled();

    /// <summary>
    /// Provides parameters relevant to subcircuit mode, based on the component it belongs to.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetParameters();
  }

  /// <summary>
  /// Places, applies and deletes subcircuit objects on a sheet, and answers forward and backward
  /// movement queries.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("C976E51C-FEDF-4782-9C51-1F0F3A4E2AE1")]
  public interface ISubcircuitPlacer {
    /// <summary>
    /// The StringBuilder is marshalled as LPWStr, so it travels as a null-terminated UTF-16 buffer.
    /// Because it is marked In, any changes the callee makes are not copied back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool PlaceSubcircuit(
      [In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters,
      [In, MarshalAs(UnmanagedType.Interface)] ISheet argSheet);

    /// <summary>
    /// COM has no overloading, so this overload and the one above occupy separate vtable slots in
    /// this order. They share a name only on the .NET side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool PlaceSubcircuit(
      [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.ISubcircuitInfo argSubcircuitInfo,
      [In, MarshalAs(UnmanagedType.Interface)] ISheet argSheet,
      rt_basic.TLocation argLocation,
      int argSubcircuitsCount);

    void ApplySubcircuitObjects();

    /// <summary>
    /// Unlike ApplySubcircuitObjects, this method takes the target sheet explicitly.
    /// </summary>
    void DeleteSubcircuitObjects([In, MarshalAs(UnmanagedType.Interface)] ISheet argSheet);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CanMoveNext();

    [return: MarshalAs(UnmanagedType.I1)]
    bool CanMovePrev();

    [return: MarshalAs(UnmanagedType.I1)]
    bool MoveNext();

    [return: MarshalAs(UnmanagedType.I1)]
    bool MovePrev();

    [return: MarshalAs(UnmanagedType.I1)]
    bool EnterComponentPlacementMode();
  }

}
