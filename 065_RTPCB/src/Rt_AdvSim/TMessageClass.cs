namespace Rt_AdvSim
{
   /// <summary>
   /// Class of a simulation message; Consts.cMessageClassImageIndex gives each its icon.
   /// </summary>
   public enum TMessageClass
   {
      eMessage_Error,
      eMessage_Warning,
      eMessage_Hint,
   }
}
