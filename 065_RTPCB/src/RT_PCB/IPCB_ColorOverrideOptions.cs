/*
 * Declares a COM contract for colour-override settings. The pattern, zoom and active flag each
 * have a getter and setter, alongside a texture string getter and two parameterless state setters.
 */
using System;
using Basic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("32467183-E39B-412C-856A-E4564F4487FC")]

    public interface IPCB_ColorOverrideOptions
    {
        TColorOverridePattern GetPattern();

        void SetPattern(TColorOverridePattern argPattern);

        TColorOverrideZoom GetZoom();

        void SetZoom(TColorOverrideZoom argZoom);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetColorOverrideActive();

        void SetColorOverrideActive([MarshalAs(UnmanagedType.I1)] bool argColorOverrideActive);

        /// <summary>
        /// BStr means native code allocates the string, and the runtime converts it and then frees
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_ActualTexture();

        /// <summary>
        /// This setter takes no value, so any state change depends entirely on the native object.
        /// </summary>
        void SetState_ActualTexture();

        void SetState_Default();
    }
}
