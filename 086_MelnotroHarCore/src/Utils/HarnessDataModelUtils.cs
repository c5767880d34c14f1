/*
 * Adapts an IHarnessExtendedDataProvider to the schematic IHarnessDataModelUtils interface by
 * forwarding each lookup to it unchanged, behind one process-wide instance.
 */
using Melnotro.Sch.Interfaces.Compilation;


namespace Melnotro.Har.Core.Utils;

public class HarnessDataModelUtils : SCHInterfaces.IHarnessDataModelUtils
{
  /// <summary>
  /// Static, so it is shared by all callers; only GetOrCreate assigns it.
  /// </summary>
  private static HarnessDataModelUtils Instance { get; set; }

  private IHarnessExtendedDataProvider HarnessExtendedDataProvider { get; }

  private HarnessDataModelUtils(IHarnessExtendedDataProvider harnessExtendedDataProvider)
  {
    HarnessExtendedDataProvider = harnessExtendedDataProvider;
  }

  /// <summary>
  /// The first call creates the instance with its argument; every later call returns that same
  /// instance and ignores the provider passed in.
  /// </summary>
  public static HarnessDataModelUtils GetOrCreate(IHarnessExtendedDataProvider harnessExtendedDataProvider)
  {
    return Instance ?? (Instance = new HarnessDataModelUtils(harnessExtendedDataProvider));
  }

  public SCHInterfaces.IHarnessBundleContent GetBundleContent(SCHInterfaces.ISchHarnessBundle bundle)
  {
    return HarnessExtendedDataProvider.GetBundleContent(bundle);
  }

  public SCHInterfaces.IHarnessCompoundWire GetCompoundWireFromPartialWire(SCHInterfaces.ISchHarnessWire wire)
  {
    return HarnessExtendedDataProvider.GetCompoundWireFromPartialWire(wire);
  }

  public SCHInterfaces.IHarnessCompoundWire GetCompoundWireFromWireBreak(SCHInterfaces.ISchHarnessWireBreak wireBreak)
  {
    return HarnessExtendedDataProvider.GetCompoundWireFromWireBreak(wireBreak);
  }
}
