/*
 * Declares the COM contract for an advanced simulation profile. It starts with a few getters for
 * the profile's identity, the transient timing and the temperature-sweep flag, then has setters
 * grouped by analysis (transient, pole-zero, AC, noise, DC sweep, operating point, temperature,
 * parameter sweep, Monte Carlo, transfer function), and ends with operations on the whole profile.
 * Export_ToParameters returns the settings as one string, and Import_FromParameters takes one
 * string. Text crosses as BSTRs, flags as single bytes, and numbers as doubles or ints. Only the
 * profile name, the transient stop and max step times and the temperature-sweep flag can be both
 * set and read here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RT_Importer_Dratatia
{
    /// <summary>
    /// The members fill the vtable after IUnknown in declaration order, and the Guid is the ID that
    /// QueryInterface matches. New members belong after GlobalParameters_AddParameter; adding one
    /// anywhere else shifts every later slot and breaks existing native callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FD0AEB60-CBD2-44F3-8ECA-0746399F8647")]
    public interface IDratatiaAdvSimSettings
    {
        /// <summary> Exports the settings to a parameter string </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Export_ToParameters();

        /// <summary> The profile name </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_ProfileName();

        /// <summary> The external path that the simulation was run from </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_ExternalPath();

        /// <summary> The filename that the simulation was run from </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_Filename();

        /// <summary> The profile identifier </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_ProfileId();

        /// <summary> Stop time for the transient analysis </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        double Get_Transient_StopTime();

        /// <summary> Maximum step time for the transient analysis </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        double Get_Transient_MaxStepTime();

        /// <summary> Temperature sweep is enabled </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_TempSweep_Enabled();

        // write the current simulation profile name
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ProfileName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary> Transient (time domain) analysis is enabled. </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary> Setting to always set active defaults when running simulations for time domain analysis </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_AlwaysSetDefaults([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary> Setting to use initial conditions when running simulations for time domain analysis </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_UseInitialConditions([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary> The start time of simulation for time domain analysis </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_StartTime(double argValue);

        /// <summary>
        /// This setter pairs with Get_Transient_StopTime above and uses the same double form; the
        /// interface does not fix the time units.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_StopTime(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_MaxStepTime(double argValue);

        /// <summary>
        /// Step time has no getter here, unlike max step time, so this interface can write it but
        /// cannot read it back.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_StepTime(double argValue);

        /// <summary>
        /// This flag and the next two setters form the Fourier group: the fundamental frequency is
        /// a double and the harmonic count is an int.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_FourierEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_FourierFundFreq(double argValue);

        /// <summary>
        /// The harmonic count is a 32-bit int, while the other Fourier and transient values are
        /// doubles.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_Transient_FourierNumHarmonics(int argValue);

        /// <summary>
        /// Pole-zero analysis gets only an enable flag in this interface, with no parameters beside
        /// it.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_PoleZero_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ACAnalysis_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The sweep type is a raw int code, not an enum, so any value passes the marshaling layer;
        /// the meaning of each code lives in the implementation.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ACAnalysis_SweepType(int argValue);

        /// <summary>
        /// The number of test points is an int; how it is spread between the start and stop
        /// frequencies depends on the sweep type code.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ACAnalysis_TestPoints(int argValue);

        /// <summary>
        /// The start and stop frequencies are separate doubles, and nothing in the interface
        /// requires the start to be below the stop.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ACAnalysis_StartFreq(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ACAnalysis_StopFreq(double argValue);

        /// <summary>
        /// The noise group repeats the AC members in the same order (enable, sweep type, test
        /// points, start and stop frequency) and adds two strings, an output node and a source
        /// name.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_NoiseAnalysis_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_NoiseAnalysis_SweepType(int argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_NoiseAnalysis_TestPoints(int argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_NoiseAnalysis_StartFreq(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_NoiseAnalysis_StopFreq(double argValue);

        /// <summary>
        /// With [In] and BStr, the string is copied into a BSTR for the call and nothing is copied
        /// back, so the native side cannot change the caller's string.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_NoiseAnalysis_OutputNode([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_NoiseAnalysis_SourceName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The DC sweep has a primary and a secondary leg, each with a BSTR name and start, stop
        /// and step doubles; only the secondary leg has its own enable flag.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_PrimaryName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_PrimaryStart(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_PrimaryStop(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_PrimaryStep(double argValue);

        /// <summary>
        /// This switch turns on the second DC sweep leg, independent of the primary values set
        /// above.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_SecondaryEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_SecondaryName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_SecondaryStart(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_SecondaryStop(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_DCSweep_SecondaryStep(double argValue);

        /// <summary>
        /// The operating-point analysis takes only an enable flag.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_OpPoint_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This is the only analysis flag that also has a getter, Get_TempSweep_Enabled.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_TempSweep_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The temperature start, stop and step are doubles, and the interface does not fix their
        /// units.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_TempSweep_StartTemp(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_TempSweep_StopTemp(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_TempSweep_StepTemp(double argValue);

        /// <summary>
        /// The parameter sweep has a single primary variable with start, stop and step, and no
        /// secondary leg, unlike the DC sweep.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ParamSweep_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ParamSweep_PrimarySweepVar([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ParamSweep_PrimaryStart(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ParamSweep_PrimaryStop(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_ParamSweep_PrimaryStep(double argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_MonteCarlo_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The distribution type is an int code like the sweep types, and the run count and seed
        /// are ints as well.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_MonteCarlo_DistType(int argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_MonteCarlo_NoRuns(int argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_MonteCarlo_Seed(int argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_TransFunc_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_TransFunc_SourceName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The reference node is passed as a single char, while the transfer-function source name
        /// and other names go as BStr strings.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Set_TransFunc_ReferenceNode(char argValue);

        // Sets the simulation profile back to the default
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetState_Default();

        /// <summary>
        /// This takes the whole profile as one BStr parameter string, the same kind of value
        /// Export_ToParameters returns.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Import_FromParameters([In][MarshalAs(UnmanagedType.BStr)] string argParameters);

        // low level Spice Options API
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SpiceOptions_SetOptionValueByName([In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);

        // low level Global parameters API

        /// <summary>
        /// Adds a global parameter.
        /// </summary>
        /// <param name="argName">The name of the parameter.</param>
        /// <param name="argValue">The value of the parameter.</param>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void GlobalParameters_AddParameter([In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
