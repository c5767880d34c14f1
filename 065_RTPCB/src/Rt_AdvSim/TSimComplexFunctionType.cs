namespace Rt_AdvSim
{
   /// <summary>
   /// The function a probe applies to a complex result (crosses COM as a four-byte integer). The tree names no value, so none is declared here.
   /// </summary>
   public enum TSimComplexFunctionType
   {
   }
}
