
/*
 * Holds seven on/off options for generating component classes and net classes in a project. They
 * are set to defaults on construction and can be read from or written to an options store under
 * the "PrjClassGen" section. Export writes each flag under the same key that Import reads, so a
 * written set reads back unchanged. No other state is kept.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using RT_ClientServerInterface;

internal class PrjClassGenerationOptions : AbstractObject
{
    /// <summary>
    /// Created with no owning document, and starts from the defaults below until Import_FromFile is
    /// called.
    /// </summary>
    public PrjClassGenerationOptions() : base(null)
    {
        ResetToDefaultState();
    }
    
    protected override  WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new ProjectClassGenerationOptionsAdapter(this);
    }
    
    /// <summary>
    /// In the default state only NetClassAutoBusEnabled and NetClassManualEnabled are true, and the
    /// other five flags are false.
    /// </summary>
    public void ResetToDefaultState()
    {
        CompClassManualEnabled = false;
        CompClassManualRoomEnabled = false;

        NetClassAutoBusEnabled = true;
        NetClassAutoCompEnabled = false;
        NetClassAutoNamedHarnessEnabled = false;
        NetClassManualEnabled = true;
        NetClassSeparateForBusSections = false;
    }

    /// <summary>
    /// Every flag is overwritten. A key missing from the store takes the value given as the third
    /// argument instead of keeping the current value.
    /// </summary>
    public void Import_FromFile(IOptionsReader aIniFile)
    {
        CompClassManualEnabled = aIniFile.ReadBoolean("PrjClassGen", "CompClassManualEnabled", false);
        CompClassManualRoomEnabled = aIniFile.ReadBoolean("PrjClassGen", "CompClassManualRoomEnabled", false);
        NetClassAutoBusEnabled = aIniFile.ReadBoolean("PrjClassGen", "NetClassAutoBusEnabled", true);
        NetClassAutoCompEnabled = aIniFile.ReadBoolean("PrjClassGen", "NetClassAutoCompEnabled", false);
        NetClassAutoNamedHarnessEnabled = aIniFile.ReadBoolean("PrjClassGen", "NetClassAutoNamedHarnessEnabled", false);
        NetClassManualEnabled = aIniFile.ReadBoolean("PrjClassGen", "NetClassManualEnabled", false);
        NetClassSeparateForBusSections = aIniFile.ReadBoolean("PrjClassGen", "NetClassSeparateForBusSections", false);
    }

    /// <summary>
    /// Writes all seven flags, including those still at their default, so the section describes the
    /// full current state.
    /// </summary>
    public void Export_ToFile(IOptionsWriter aIniFile)
    {
        aIniFile.WriteBoolean("PrjClassGen", "CompClassManualEnabled", CompClassManualEnabled);
        aIniFile.WriteBoolean("PrjClassGen", "CompClassManualRoomEnabled", CompClassManualRoomEnabled);

        aIniFile.WriteBoolean("PrjClassGen", "NetClassAutoBusEnabled", NetClassAutoBusEnabled);
        aIniFile.WriteBoolean("PrjClassGen", "NetClassAutoCompEnabled", NetClassAutoCompEnabled);
        aIniFile.WriteBoolean("PrjClassGen", "NetClassAutoNamedHarnessEnabled", NetClassAutoNamedHarnessEnabled);
        aIniFile.WriteBoolean("PrjClassGen", "NetClassManualEnabled", NetClassManualEnabled);
        aIniFile.WriteBoolean("PrjClassGen", "NetClassSeparateForBusSections", NetClassSeparateForBusSections);
    }

    public bool CompClassManualEnabled { get; set; }
    public bool CompClassManualRoomEnabled { get; set; }
    public bool NetClassAutoBusEnabled { get; set; }
    public bool NetClassAutoCompEnabled { get; set; }
    public bool NetClassAutoNamedHarnessEnabled { get; set; }
    public bool NetClassManualEnabled { get; set; }
    public bool NetClassSeparateForBusSections { get; set; }
}
