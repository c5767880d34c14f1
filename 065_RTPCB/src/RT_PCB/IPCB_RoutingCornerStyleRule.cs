using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RoutingCornerStyleRule: the settings of its kind (routing corner
    /// style) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RoutingCornerStyleRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_MaxSetBack();

        void SetState_MaxSetBack(int argValue);

        int GetState_MinSetBack();

        void SetState_MinSetBack(int argValue);

        TCornerStyle GetState_Style();

        void SetState_Style(TCornerStyle argValue);
    }
}
