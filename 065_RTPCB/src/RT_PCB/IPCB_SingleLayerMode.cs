using MIDL_rt_pcb_0028_v0000;
using System.Runtime.InteropServices;

namespace RT_PCB
{
   /// <summary>
   /// This API contains methods and properties, supporting Single Layer Mode (enabled via menu /Design/Options/Single Layer Mode). 
   /// </summary>
   [ComVisible(true)]
   [Guid("BAAF121E-DE95-4F9F-8247-96445B039334")]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IPCB_SingleLayerMode
   {
      /// <summary>
      /// Reports which copper side the single layer view is showing; this interface exposes no
      /// setter, so the side is read-only from here.
      /// </summary>
      TCopperSide GetState_CopperSide();
   }
}
