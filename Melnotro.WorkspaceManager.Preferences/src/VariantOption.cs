using RT_Workspace;

namespace Melnotro.WorkspaceManager.Preferences;

/// <summary>
/// How schematics show components left out of a variant (part 170 declares the full option with
/// its board settings and fonts): the graphics drawn over them, the text shown, and the suffix
/// added to their parameters. Load copies them from the workspace's option.
/// </summary>
public class VariantOption
{
    public TVariantGraphics SCHGraphics;
    public bool SCHUseGraphics;
    public bool SCHUseText;
    public string SCHText = string.Empty;
    public bool SCHParamModifyText;
    public string SCHParamSuffix = string.Empty;

    /// <summary>
    /// Without a source the values stay as they were.
    /// </summary>
    public void Load(IVariantOption source)
    {
        if (source == null)
            return;
        SCHGraphics = source.DM_SCHGraphics();
        SCHUseGraphics = source.DM_SCHUseGraphics();
        SCHUseText = source.DM_SCHUseText();
        SCHText = source.DM_SCHText();
        SCHParamModifyText = source.DM_SCHParamModifyText();
        SCHParamSuffix = source.DM_SCHParamSuffix();
    }
}
