/*
 * Declares a COM interface for a harness bundle sub-line. It reads the sub-line's name, its
 * bundles, sub-line data and sub-wire data, and the from and to component and pin descriptions,
 * and it reads or sets the length type, length and length offset. Each indexed getter is paired
 * with a count method. Strings cross the boundary as BSTRs and Booleans as single bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces;

/// <summary>
/// The interface is IUnknown-only, with no IDispatch, so callers bind by vtable slot. Reordering,
/// inserting or removing members breaks compatibility with unmanaged implementations. The Guid is
/// the identity used by QueryInterface.
/// </summary>
[ComVisible(true)]
[InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
[Guid("63B458A6-4931-4486-9D17-78B4395B4F3A")]
public interface IHarnessBundleSubLineContent
{
  [return: MarshalAs(UnmanagedType.BStr)]
  String                     GetName();

  [return: MarshalAs( UnmanagedType.Interface)]
  ISchHarnessBundle          GetBundle( int                                                                         argIndex );

  int                        GetBundlesCount();

  [return: MarshalAs( UnmanagedType.Interface)]
  ISchHarnessBundleSubLineData GetSubLineData( int                                                                  argIndex );

  int                        GetSubLinesDataCount();

  [return: MarshalAs( UnmanagedType.Interface)]
  ISchHarnessWireData        GetSubWireData( int                                                                    argIndex );

  int                        GetSubWiresDataCount();

  /// <summary>
  /// UnmanagedType.I1 marshals the result as one byte rather than the default four-byte BOOL, so
  /// the native side must use a one-byte type.
  /// </summary>
  [return: MarshalAs( UnmanagedType.I1)]
  Boolean                    ContainsBundleToGoThroughUniqueId( [In] [MarshalAs(UnmanagedType.BStr)] String           argBundleUniqueId );

  [return: MarshalAs( UnmanagedType.I1)]
  Boolean                    GetIsJumper();

  [return: MarshalAs(UnmanagedType.BStr)]
  String                     GetFromComponentDescription();

  [return: MarshalAs(UnmanagedType.BStr)]
  String                     GetFromPinDescription();

  [return: MarshalAs(UnmanagedType.BStr)]
  String                     GetToComponentDescription();

  [return: MarshalAs(UnmanagedType.BStr)]
  String                     GetToPinDescription();

  Rt_Schematic.THarnessWireLengthType   GetLengthType();

  void SetLengthType( Rt_Schematic.THarnessWireLengthType   argLengthType );

  /// <summary>
  /// Lengths and offsets are 64-bit signed integers.
  /// </summary>
  Int64                      GetLength();

  void SetLength( Int64                                     argLength );

  Int64                      GetLengthOffset();

  void SetLengthOffset( Int64                               argOffset );

  /// <summary>
  /// This takes the same enum as SetLengthType, so a type can be tested before it is set.
  /// </summary>
  [return: MarshalAs( UnmanagedType.I1)]
  Boolean                    IsLengthTypeAllowed( Rt_Schematic.THarnessWireLengthType   argLengthType );

  void                       EnableBundlesRouteHighlight();

  void                       DisableBundlesRouteHighlight();
}
