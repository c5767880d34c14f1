namespace Rt_AdvSim
{
   /// <summary>
   /// A simulation analysis; crosses COM as a four-byte integer, and TSimAnalysisTypeSet holds up to sixteen of them. The tree names no value, so none is declared here.
   /// </summary>
   public enum TSimAnalysisType
   {
   }
}
