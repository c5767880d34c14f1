/*
 * Exposes to COM a measurement cursor primitive tied to a plotted wave, with integer and double
 * positions, a one-character label, and selection and visibility flags. Replicate takes a wave and
 * returns a cursor.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5463BEF1-5A22-45C1-8B62-3E3BCB38488E")]
    public interface IMeasurementCursor : IPrimitive, IObjectInterface
    {
        /// <summary>
        /// Restated because COM ignores interface inheritance; vtable slots follow declaration
        /// order.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(TRect argValue);
        TRect GetProperty_BoundingRect();

        /// <summary>
        /// Integer positions and double values have separate setters, and nothing in this interface
        /// keeps them in step.
        /// </summary>
        int GetProperty_XPos();
        void SetProperty_XPos(int argValue);
        int GetProperty_YPos();
        void SetProperty_YPos(int argValue);
        double GetProperty_XVal();
        void SetProperty_XVal(double argValue);
        double GetProperty_YVal();
        void SetProperty_YVal(double argValue);
        char GetProperty_Label();
        void SetProperty_Label(char argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlottedWave GetProperty_WaveInterface();
        void SetProperty_WaveInterface([MarshalAs(UnmanagedType.Interface)] IPlottedWave argValue);
        /// <summary>
        /// I1 marshals bool as one byte instead of the default four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Visible();
        void SetProperty_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IMeasurementCursor Replicate([In, MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

    }   // IMeasurementCursor
}   // SDFInterfaces
