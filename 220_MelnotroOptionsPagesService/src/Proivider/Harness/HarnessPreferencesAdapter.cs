/*
 * Reads schematic sheet-style sizes from the preferences of a server module found by name. The
 * module and its preferences are resolved on first use and then cached.
 */
using Rt_Schematic;

namespace Melnotro.OptionsPages.Service.Proivider.Harness;

internal class HarnessPreferencesAdapter : IHarnessPreferencesAdapter
{
    private string ServerName
    {
        get;
    }

    public HarnessPreferencesAdapter(string serverName)
    {
        ServerName = serverName;
    }

    private ISch_ServerInterface serverModule;

    /// <summary>
    /// The ??= assignment stores whatever the lookup returns. While that is null, each access
    /// repeats the lookup.
    /// </summary>
    private ISch_ServerInterface ServerModule => serverModule ??= DXP.GlobalVars.Client.GetServerModuleByName(ServerName) as ISch_ServerInterface;

    private ISch_Preferences preferences;

    /// <summary>
    /// Cached after the first non-null result, so later preference reads reuse the same object.
    /// </summary>
    private ISch_Preferences Preferences => preferences ?? (preferences = ServerModule.GetState_SchPreferences());

    public int GetSheetStyleXSize(TSheetStyle sheetStyle)
    {
        return Preferences.Get_SheetStyle_XSize(sheetStyle);
    }

    public int GetSheetStyleYSize(TSheetStyle sheetStyle)
    {
        return Preferences.Get_SheetStyle_YSize(sheetStyle);
    }
}
