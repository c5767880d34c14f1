/*
 * Declares a COM interface for a compound harness wire. It exposes the wire's designator and its
 * partial wires by index. It reports and performs synchronization against a chosen base partial
 * wire, and it adds, removes, counts and looks up parameters. It picks and applies library
 * components and pushes colors and a comment. The library step takes two calls: the result of
 * ChooseFromLibrary is the argument to ApplyFromLibrary.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces;

/// <summary>
/// Binding is by vtable slot, so member order here is the layout that native callers and
/// implementations must match.
/// </summary>
[ComVisible(true)]
[InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
[Guid("AD3BF8C8-7E7C-4CF7-B253-C60A4C860CA5")]
public interface IHarnessCompoundWire
{
  [return: MarshalAs( UnmanagedType.BStr)]
  String                    GetDesignator();

  [return: MarshalAs( UnmanagedType.Interface)]
  IHarnessPartialWire       GetPartialWire( [In]               Int32                              argIndex );

  Int32                     GetPartialWireCount();

  [return: MarshalAs( UnmanagedType.I1)]
  Boolean                   GetNeedsSynchronization();

  /// <summary>
  /// The base partial wire is passed as a COM interface pointer.
  /// </summary>
  void                      SynchronizeWires( [In] [MarshalAs( UnmanagedType.Interface)]        IHarnessPartialWire argBaseWire );

  Int32                     GetParametersCount();

  void                      RemoveParameter( [In] [MarshalAs( UnmanagedType.Interface)]        Rt_Schematic.ISch_Parameter  argParameter );

  void                      CreateParameter( [In] [MarshalAs( UnmanagedType.BStr)]        String                        argName,
                                             [In] [MarshalAs( UnmanagedType.BStr)]        String                        argValue );

  /// <summary>
  /// GetParametersCount takes no arguments, but this lookup takes an ISch_HarnessWire as well as
  /// the index.
  /// </summary>
  [return: MarshalAs( UnmanagedType.Interface)]
  Rt_Schematic.ISch_Parameter GetParameter( [In]               Int32                        argIndex,
                                             [In] [MarshalAs( UnmanagedType.Interface)]        Rt_Schematic.ISch_HarnessWire argWire );


  /// <summary>
  /// The returned TReplaceComponentResult is the value that ApplyFromLibrary takes, so choosing and
  /// applying are separate calls.
  /// </summary>
  Rt_Schematic.TReplaceComponentResult ChooseFromLibrary( [In] [MarshalAs( UnmanagedType.Interface)]        Rt_Schematic.ISch_LibraryComponent
                                                              argLibraryComponent );
  void                                ApplyFromLibrary( [In]        Rt_Schematic.TReplaceComponentResult
                                                              argSearchResult );

  /// <summary>
  /// Each of the four color setters passes its color as a plain 32-bit unsigned integer, with no
  /// marshalling attribute.
  /// </summary>
  void                                SynchronizeColorPrimary( [In]       UInt32   argColor );

  void                                SynchronizeColorSecondary( [In]       UInt32   argColor );

  void                                SynchronizeColorTertiary( [In]       UInt32   argColor );

  void                                SynchronizeColorBorder( [In]       UInt32   argColor );

  /// <summary>
  /// The comment travels as an ISch_Parameter interface pointer, not as a string.
  /// </summary>
  void                                SynchronizeComment( [In] [MarshalAs( UnmanagedType.Interface)]        Rt_Schematic.ISch_Parameter argComment );
}
