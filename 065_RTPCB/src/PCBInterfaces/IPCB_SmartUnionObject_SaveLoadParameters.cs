/*
 * Declares a COM parameter object holding a single mirror flag, marshaled as a one-byte boolean,
 * through its getter and setter.
 */
namespace PCBInterfaces
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("64D0C3E7-33B9-40DE-AAA0-02F5352C50F4")]
    public interface IPCB_SmartUnionObject_SaveLoadParameters
    {
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Mirror();

        
        void SetState_Mirror([In()] [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
