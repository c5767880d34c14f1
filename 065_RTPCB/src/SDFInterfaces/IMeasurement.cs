using System;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    /// <summary>
    /// A single measurement from SDF storage. Knows how to extract its own parameters from SDF
    /// storage and calculate itself. This is public interface for TMeasurement class, and
    /// it has more methods included in it that are not relevant for JScript.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("DA14BD81-1B56-4021-A3FA-0E7AE149C6FB")]
    public interface IMeasurement
    {
        // Methods defined in TMeasurement, that are of interest
        // to platform's JScript on the outside world (not in DLL).
        // All params are received as Widechar strings allocated by system.

        /// <summary>
        /// Let this measurement know a SDF parameter that is relevant for it,
        /// typically starting with Waveform.1
        /// </summary>
        void AddParameter([MarshalAs(UnmanagedType.BStr)] string argParamValue);

        /// <summary>
        /// Reads the parameters given through AddParameter; IsParsed reports the result until the
        /// next OpenParse.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Parse();
        /// <summary>
        /// One pass of calculation at the given X and Y. For multiple passes, call again until
        /// IsFinished is true, calling at most PassesNumber times.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Calculate(double argX, double argY);

        /// <summary>
        /// Returns True if Parse has been called and OpenParse was not called since last time
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsParsed();
        /// <summary>
        /// Returns True if Calculate has been called since Parse
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCalculated();
        /// <summary>
        /// Returns True if measurement done calculating.
        /// This method is for multiple pass execution of measurement.
        /// An external user should keep calling Calculate until IsFinished returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFinished();
        /// <summary>
        /// Returns number of passes required to calculate the measurement.
        /// Can be used to show progress bar.
        /// This method is for multiple pass execution of measurement.
        /// External user should call Calculate repeatedly and at most as many times
        /// as PassesNumber indicates before measurement IsFinished returns true,
        /// or measurement repeats calculation indefinitely.
        /// </summary>
        int PassesNumber();
        /// <summary>
        /// Flush the obsolete existing measurement calculations, prepare to calculate a new one.
        /// This method is for multiple pass execution of measurement.
        /// </summary>
        void StartNextPass();
        /// <summary>
        /// Get calculated results
        /// </summary>
        double GetResult();
        /// <summary>
        /// Prepares measurement for a new calculation, but does not delete the measurement itself
        /// </summary>
        void Reset();
        /// <summary>
        /// Raw pointer into the engine; its lifetime belongs to the engine, not to this interface.
        /// </summary>
        IntPtr GetEngineMeasurementPtr();   // Returns pointer to C++ engine measurement object

        /// <summary>
        /// Booleans cross as one byte (I1) throughout, to match the unmanaged bool size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Strings cross as BSTR allocated by the system, as the note at the top of this interface
        /// says.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// TypeId and TypeName are set separately, so callers must keep them consistent with each
        /// other.
        /// </summary>
        int GetProperty_TypeId();
        void SetProperty_TypeId(int argValue);
        // Same as caption MS in old code, as TypeName of specific measurement
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TypeName();
        void SetProperty_TypeName([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Count of parameters, for indexes 1 to TotalParams in the parameter accessors below.
        /// </summary>
        int GetProperty_TotalParams();
        // argParamIndex is 1-based
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ParamValue(int argParamIndex);
        /// <summary>
        /// argParamIndex is 1-based, as for GetProperty_ParamValue.
        /// </summary>
        void SetProperty_ParamValue(int argParamIndex,
                                    [MarshalAs(UnmanagedType.BStr)] string argValue);

    }   // IMeasurement
}   // SDFInterfaces
