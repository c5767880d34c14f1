/*
 * Declares the COM contract for a 3D model: its name, file name, type and source, a checksum, an
 * embed flag and an origin. Its rotation about X, Y and Z and its standoff are returned together
 * by GetState through out parameters and set together by SetState.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Model
    {
        string GetName();

        string GetFileName();

        RT_PCB.T3DModelType GetState_ModelType();

        RT_PCB.TModelSource GetModelSource();

        void SetModelSource(RT_PCB.TModelSource argValue);

        int GetChecksum();

        void SetEmbed([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        /// <summary>
        /// The three rotations and the standoff come back in one crossing through out parameters.
        /// </summary>
        void GetState(out double argRotationX, out double argRotationY, out double argRotationZ, out int argStandoff);

        RT_PCB.TCoordPoint GetOrigin();

        void SetState(double argRotationX, double argRotationY, double argRotationZ, int argStandoff);

        /// <summary>Whether the model holds no geometry (its file gave none).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsEmpty();
    }
}
