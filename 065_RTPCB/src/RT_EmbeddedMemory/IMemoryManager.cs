using System;
using System.Linq;
using System.Runtime.InteropServices;

using RT_Workspace;
using Rt_Schematic;

namespace RT_EmbeddedMemory {
/// <summary>
/// Underlying type is byte, so values cross the COM boundary as one byte; every member must stay
/// within 0..255.
/// </summary>
public enum TCodeExportType : byte
{
  eCodeExportASM = 0,
  eCodeExportH = 1
}

/// <summary>
/// First and Last bound the enum for range loops and checks; Last must move if a member is appended
/// after eCodeExportH.
/// </summary>
public static class TCodeExportTypeConsts
{
  public const TCodeExportType First = TCodeExportType.eCodeExportASM;
  public const TCodeExportType Last = TCodeExportType.eCodeExportH;
}
  
/// <summary>
/// Passed by value to ConfigureComponent and CreateEmbeddedMemories, so the numeric values form
/// part of the COM contract and must not be renumbered.
/// </summary>
public enum TMemoryFlattenType : byte
{
  /// <summary>
  /// Zero is the default of an uninitialised field, so an unset target reads as mfUnknown.
  /// </summary>
  mfUnknown = 0,
  mfArchitectural = 1,
  mfPhysicalMemory = 2,
  mfMemory = 3,
  mfReservedArea = 4,
  mfSection = 5,
  mfPeripheral = 6,
}

/// <summary>
/// Range helper; mfUnknown is included as First, so a loop from First to Last also visits the
/// unknown value.
/// </summary>
public static class TMemoryFlattenTypeConsts
{
  public const TMemoryFlattenType First = TMemoryFlattenType.mfUnknown;
  public const TMemoryFlattenType Last = TMemoryFlattenType.mfPeripheral;
}

/// <summary>
/// Byte-sized like the other enums here; the numbering runs from 0 with no gaps, which is what
/// First..Last iteration assumes.
/// </summary>
public enum TMemoryLayer : byte
{
  mlArchitectural = 0,
  mlPhysical = 1,
  mlLogical = 2
}

/// <summary>
/// Keep Last equal to the highest member, or a loop from First to Last skips the new value.
/// </summary>
public static class TMemoryLayerConsts
{
  public const TMemoryLayer First = TMemoryLayer.mlArchitectural;
  public const TMemoryLayer Last = TMemoryLayer.mlLogical;
}

/// <summary>
/// Values 0 to 3 are contiguous; adding a member means updating TMemoryLogicalTypeConsts.Last as
/// well.
/// </summary>
public enum TMemoryLogicalType : byte
{
  mlROM = 0,
  mlRAMVolatile = 1,
  mlRAMNonVolatile = 2,
  mlReserved = 3
}

/// <summary>
/// Range helper for TMemoryLogicalType, with the same rule as the other Consts classes.
/// </summary>
public static class TMemoryLogicalTypeConsts
{
  public const TMemoryLogicalType First = TMemoryLogicalType.mlROM;
  public const TMemoryLogicalType Last = TMemoryLogicalType.mlReserved;
}

/// <summary>
/// Byte-sized with contiguous values 0 to 6; mpPeripheral is 0, so a default value reads as a
/// peripheral, not as unknown.
/// </summary>
public enum TMemoryPhysicalType : byte
{
  mpPeripheral = 0,
  mpROM = 1,
  mpRAM = 2,
  mpBlockRAM = 3,
  mpASP = 4,
  mpPFLASH = 5,
  mpMemPeripheral = 6
}

/// <summary>
/// Last must track the highest TMemoryPhysicalType member for range iteration to stay complete.
/// </summary>
public static class TMemoryPhysicalTypeConsts
{
  public const TMemoryPhysicalType First = TMemoryPhysicalType.mpPeripheral;
  public const TMemoryPhysicalType Last = TMemoryPhysicalType.mpMemPeripheral;
}

/// <summary>
/// IEmbeddedMemoryManager Interface
/// </summary>
[ComVisible(true)]
[Guid("24EB079B-2B8E-4CCB-BAC4-86F48861DD5F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEmbeddedMemoryManager
{
  /// method ConfigureComponent
  /// <summary>
  ///  Show the configuration dialog box for an embedded software component
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ConfigureComponent([In, MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent, 
                          TMemoryFlattenType argTarget);

  /// method ConfigureEmbeddedProject
  /// <summary>
  /// Configure the memory configuration of an Open Bus embedded project
  /// </summary>
  void ConfigureEmbeddedProject([In, MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent);

  /// method CreateEmbeddedMemories
  /// <summary>
  /// Create a collection of programmer flash memories from a component memories
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  IEmbeddedMemories CreateEmbeddedMemories(TMemoryFlattenType argTarget);

  /// method EmbeddedProjectHasExistingMemoryConfiguration
   /// <summary>
  /// Detect if the given embedded project has a memory configuration file already created
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool EmbeddedProjectHasExistingMemoryConfiguration([In, MarshalAs(UnmanagedType.Interface)] IProject argEmbeddedProject);
  
  /// method EraseEmbeddedProjectMemoryConfiguration
  /// <summary>
  /// erase memory configuration to force the configuration to be re-done
  /// </summary>
  void EraseEmbeddedProjectMemoryConfiguration([In, MarshalAs(UnmanagedType.Interface)] IProject argEmbeddedProject);

  /// method GetToolchainNameFromEmbeddedProject
  /// <summary>
  /// Return the reference name of the cortex loader from a synthesised embedded project
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetToolchainNameFromEmbeddedProject([In, MarshalAs(UnmanagedType.Interface)] IProject argEmbeddedProject);

  /// method GetToolchainNameFromSchLibRef
  /// <summary>
  /// Return LibReference name
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetToolchainNameFromSchLibRef([In, MarshalAs(UnmanagedType.BStr)] string argSchLibRef);

  /// method IsDefinedSchLibRef
  /// <summary>
  /// Return true if  LibReference name is defined
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsDefinedSchLibRef([In, MarshalAs(UnmanagedType.BStr)] string argLibRef);

  /// method UpdateComponentBuses
  /// <summary>
  /// Update the architectural parameters of a component
  /// </summary>
  void UpdateComponentBuses([In, MarshalAs(UnmanagedType.Interface)] ISch_Component argProcessor);

  /// <summary>
  /// Takes an IOpenBus_Component rather than the ISch_Component used by the other methods; declared
  /// last, so its slot in the IUnknown vtable follows UpdateComponentBuses, and inserting methods
  /// above it shifts that slot.
  /// </summary>
  void AutoConfigureOpenBusProcessor([In, MarshalAs(UnmanagedType.Interface)] IOpenBus_Component argProcessor);
}
}
