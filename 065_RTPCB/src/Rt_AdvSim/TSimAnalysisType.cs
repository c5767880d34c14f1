namespace Rt_AdvSim
{
   /// <summary>
   /// A simulation analysis; crosses COM as a four-byte integer, and TSimAnalysisTypeSet holds up to sixteen of them.
   /// The values are the analyses the netlist generator (289) asks a probe about.
   /// </summary>
   public enum TSimAnalysisType
   {
      OperatingPoint,
      DcSweep,
      Transient,
      AcSmallSignal
   }
}
