/*
 * Schematic preferences variant that registers no message listener, keeps rotated string display
 * off whatever value is passed in, and turns single-slash negation on after applying the base
 * defaults.
 */
using DXP;
using RT_ServerMessageManager;
using RT_SchDataModel;
using Melnotro.Dxp.Classes;
using RT_ClientServerInterface;
using SCH_InterfaceUtils;
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.DataModel.Preferences;
public class ArkPreferences : Melnotro.Sch.DataModel.Preferences.Preferences
{
    public override void RegisterMessageListener()
    {
    }

    public override bool Get_DisplayStringsAsRotated() => false;

    public override void Set_DisplayStringsAsRotated(bool value)
    {
        SetDisplayStringsAsRotated(false);
    }

    public override void SetState_Default()
    {
        base.SetState_Default();
        this.Set_SingleSlashNegation(true);
    }
}
