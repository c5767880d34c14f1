using System.Runtime.InteropServices;

namespace RT_InteractiveProcess
{
   /// <summary>
   /// An interactive process of the host (interactive routing, length tuning ...) and its id.
   /// </summary>
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   [ComVisible(true)]
   public interface IInteractiveProcess
   {
      TInteractiveProcessId GetState_ProcessId();
   }
}
