using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Module.Services;

/// <summary>
/// The host preferences the constraints editor follows: whether device sheets may be edited
/// (the schematic server's preference). Read at creation and again on Reload, which the module
/// calls when the host says its preferences changed; false while there is no schematic server.
/// </summary>
public class ApplicationPreferences : IApplicationPreferences
{
    public ApplicationPreferences()
    {
        Reload();
    }

    public bool AllowDeviceSheetEditing { get; private set; }

    public void Reload()
    {
        AllowDeviceSheetEditing = SCH.GlobalVars.SchServer?.GetState_SchPreferences()?.Get_AllowDeviceSheetEditing() == true;
    }
}
