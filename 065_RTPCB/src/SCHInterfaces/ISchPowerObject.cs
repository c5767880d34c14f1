using Basic;
using EDMS_ConstantGUIDs;
using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchPowerObject (implemented by the schematic data model's SchPowerObject).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchPowerObject : ILabel
    {
        TCoordRect TextRect { get; }
        void SetState_Style(TPowerObjectStyle style);
        TPowerObjectStyle GetState_Style();
        void SetState_ShowNetName(bool value);
        bool GetState_ShowNetName();
        bool GetState_IsCustomStyle();
    }
}
