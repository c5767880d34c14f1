/*
 * Describes a simulation probe to COM callers: its name and type, the schematic net items it
 * refers to, the analyses it is disabled for, per-profile data, and the errors collected for it.
 * Collections follow a count-then-index pattern. The enabled state can be read and set per
 * analysis type or per profile identifier string, and the complex function per profile.
 */
using System;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("7D91AA8E-6136-47CD-BCD2-49E1B8E68B43"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimProbe
   {
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetProbeName();
      /// <summary>
      /// TSimProbeType and the other enum results here carry no MarshalAs, so they use the default
      /// marshalling of their underlying type.
      /// </summary>
      TSimProbeType GetProbeProbeType();

      [return: MarshalAs(UnmanagedType.I4)]
      Int32 GetProbeSchProbeCount();
      [return: MarshalAs(UnmanagedType.Interface)]
      INetItem GetProbeSchProbe([In, MarshalAs(UnmanagedType.I4)] Int32 argIndex);

      TSimAnalysisTypeSet GetProbeDisabledAnalyses();
      TSimComplexFunctionType GetProbeComplexFunction();

      [return: MarshalAs(UnmanagedType.I4)]
      Int32 GetProbeProfileDataCount();
      [return: MarshalAs(UnmanagedType.Interface)]
      ISimProbeProfileData GetProbeProfileData([In, MarshalAs(UnmanagedType.I4)] Int32 argIndex);

      /// <summary>
      /// Errors are read as a count plus indexed strings; HasFatalErrors is a separate query,
      /// because a non-zero count alone does not say whether any error is fatal.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I4)]
      Int32 GetErrorCount();
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetError([In, MarshalAs(UnmanagedType.I4)] Int32 argIndex);
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean HasFatalErrors();

      /// <summary>
      /// The analysis enum is forced to a four-byte I4 in this getter and its setter, and the
      /// enabled flag crosses as a one-byte boolean.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetProbeEnabledForAnalysis([In, MarshalAs(UnmanagedType.I4)] TSimAnalysisType argnalysis);
      void SetProbeEnabledForAnalysis([In, MarshalAs(UnmanagedType.I4)] TSimAnalysisType argnalysis, [In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetProbeEnabledForProfile([In, MarshalAs(UnmanagedType.BStr)] String argProfileId);
      void SetProbeEnabledForProfile([In, MarshalAs(UnmanagedType.BStr)] String argProfileId, [In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

      TSimComplexFunctionType GetComplexFunctionForProfile([In, MarshalAs(UnmanagedType.BStr)] String argProfileId);
      void SetComplexFunctionForProfile([In, MarshalAs(UnmanagedType.BStr)] String argProfileId, [In, MarshalAs(UnmanagedType.I4)] TSimComplexFunctionType argValue);
   }
}
