/*
 * Carries seven read-only flags that switch component-class and net-class generation on or off.
 * They are set once in a constructor and cannot change later.
 */
namespace Melnotro.Sch.Data.Project.Project
{
  public class ProjectClassGenOptions
  {
    public bool CompClassManualEnabled { get; }

    public bool CompClassManualRoomEnabled { get; }

    public bool NetClassAutoBusEnabled { get; }

    public bool NetClassAutoCompEnabled { get; }

    public bool NetClassAutoNamedHarnessEnabled { get; }

    public bool NetClassManualEnabled { get; }

    public bool NetClassSeparateForBusSections { get; }

    /// <summary>
    /// By default only NetClassAutoBusEnabled and NetClassManualEnabled are true, and the other
    /// five flags are false.
    /// </summary>
    public ProjectClassGenOptions()
    {
      this.CompClassManualEnabled = false;
      this.CompClassManualRoomEnabled = false;
      this.NetClassAutoBusEnabled = true;
      this.NetClassAutoCompEnabled = false;
      this.NetClassAutoNamedHarnessEnabled = false;
      this.NetClassManualEnabled = true;
      this.NetClassSeparateForBusSections = false;
    }

    /// <summary>
    /// Parameters follow the same order as the properties and are stored without checks.
    /// </summary>
    public ProjectClassGenOptions(bool compClassManualEnabled, bool compClassManualRoomEnabled, bool netClassAutoBusEnabled, bool netClassAutoCompEnabled, bool netClassAutoNamedHarnessEnabled, bool netClassManualEnabled, bool netClassSeparateForBusSections)
    {
      this.CompClassManualEnabled = compClassManualEnabled;
      this.CompClassManualRoomEnabled = compClassManualRoomEnabled;
      this.NetClassAutoBusEnabled = netClassAutoBusEnabled;
      this.NetClassAutoCompEnabled = netClassAutoCompEnabled;
      this.NetClassAutoNamedHarnessEnabled = netClassAutoNamedHarnessEnabled;
      this.NetClassManualEnabled = netClassManualEnabled;
      this.NetClassSeparateForBusSections = netClassSeparateForBusSections;
    }
  }
}
