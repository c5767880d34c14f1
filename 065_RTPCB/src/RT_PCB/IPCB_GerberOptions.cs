/*
 * Declares the COM interface of a native Gerber options object that extends IPCB_AbstractOptions.
 * Settings are exposed as GetState_/SetState_ pairs of bools, ints and one string. The whole set
 * can also be moved to and from parameter text in three forms: unversioned, Version4 and Version3.
 * Members bind by vtable position.
 */
using System;
using Basic;
using System.Text;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("5E072E39-EAE6-4674-BCE5-42AD6A1B49AA")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GerberOptions : IPCB_AbstractOptions
    {
        TOptionsObjectId GetState_ObjectID();

        void SetState_ObjectID(TOptionsObjectId argOId);

        /// <summary>
        /// The StringBuilder is marshalled as a wide-character buffer for the native side to read,
        /// with argDisplayUnit passed alongside.
        /// </summary>
        void Import_FromParameters(TUnit argDisplayUnit,
                                   [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// The caller supplies the StringBuilder and the native side writes into its buffer. Its
        /// Capacity must therefore hold the whole parameter text before the call.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// The Version4 and Version3 pairs follow the same buffer rules as the unversioned pair.
        /// </summary>
        void Import_FromParameters_Version4(TUnit argDisplayUnit,
                                            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void Import_FromParameters_Version3(TUnit argDisplayUnit,
                                            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void Export_ToParameters_Version3([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// Returns a raw native address as an IntPtr, which the runtime does not reference-count or
        /// track.
        /// </summary>
        IntPtr I_ObjectAddress();

        /// <summary>
        /// Every bool getter and setter here marshals as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SortOutput();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseSoftwareArcs();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CenterPhotoPlots();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EmbedApertures();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Panelize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_G54();

        /// <summary>
        /// Tolerances, film sizes, border, maximum aperture size, units and decimals all cross as
        /// plain 32-bit ints. The code gives them no unit or range.
        /// </summary>
        int GetState_PlusTol();

        int GetState_MinusTol();

        int GetState_FilmSizeX();

        int GetState_FilmSizeY();

        int GetState_BorderSize();

        /// <summary>
        /// With no MarshalAs, this string uses default COM interop string marshalling, unlike the
        /// StringBuilder parameters.
        /// </summary>
        string GetState_AptTable();

        int GetState_MaxAperSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReliefShapesAllowed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PadsFlashOnly();

        int GetState_GerberUnits();

        int GetState_GerberDecs();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FlashAllFills();

        void SetState_SortOutput([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseSoftwareArcs([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_CenterPhotoPlots([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_EmbedApertures([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Panelize([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_G54([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PlusTol(int argValue);

        void SetState_MinusTol(int argValue);

        void SetState_FilmSizeX(int argValue);

        void SetState_FilmSizeY(int argValue);

        void SetState_BorderSize(int argValue);

        void SetState_AptTable(string argValue);

        void SetState_MaxAperSize(int argValue);

        void SetState_ReliefShapesAllowed([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PadsFlashOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_GerberUnits(int argValue);

        void SetState_GerberDecs(int argValue);

        void SetState_FlashAllFills([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
