using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// A model editor that also opens a model read-only.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelEditor3 : IModelEditor
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditModel_ReadOnly([MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Implementation argImplementation, [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argComponent, TModelEditContext argEditContext);
    }
}
