using Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces;
using Rt_Schematic;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchFunctionalBlock (implemented by the schematic data model's SchFunctionalBlock).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchFunctionalBlock : IGraphicalObject
    {
        void SetState_FontId(int value);
        int GetState_FontId();
        void SetState_TextColor(uint value);
        uint GetState_TextColor();
        string GetState_Name();
        void SetState_Name(string value);
        THorizontalAlign GetState_NameHorizontalAlignment();
        TVerticalAlign GetState_NameVerticalAlignment();
        // The block's rectangle as the painter draws it (SchFunctionalBlock takes it from its rectangle).
        rt_basic.TLocation GetState_Corner();
        Rt_Schematic.TSize GetState_LineWidth();
        Rt_Schematic.TLineStyle GetState_LineStyle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();
        IReadOnlyList<IElectronicsSystemDesignKeyComponent> KeyComponents { get; }
    }
}
