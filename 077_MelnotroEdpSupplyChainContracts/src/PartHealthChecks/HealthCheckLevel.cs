namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public enum HealthCheckLevel
{
  /// <summary>
  /// Unknown is 0, and levels rise by 10 from Clean to FatalError, so severity can be compared with
  /// &lt; and &gt;.
  /// </summary>
  Unknown,
  Clean = 10,
  Warning = 20,
  Error = 30,
  FatalError = 40,
  // The names the ActiveBOM (002) reads the levels under.
  Debug = Unknown,
  Information = Clean,
  Critical = FatalError,
  Ok = Clean,
  Help = 11,
  Notice = 12
}
