/*
 * Declares a read-only COM source of default column settings: autosize, caption, cell and header
 * alignment, minimum width, visibility and width. Name and Index have no defaults here.
 */
using RT_PCB;

namespace PCBInterfaces
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// There are no setters, so through this interface the defaults can only be read.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9E58705B-429C-4544-B601-327FD8B843CF")]
    public interface IPCB_SmartUnionCustomTableColumnDefaults
    {
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDefault_Autosize();

        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefault_Caption();

        
        TTextAlignment GetDefault_CellAlignment();

        
        TTextAlignment GetDefault_HeaderAlignment();

        
        int GetDefault_MinWidth();

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDefault_Visible();

        
        int GetDefault_Width();
    }
}
