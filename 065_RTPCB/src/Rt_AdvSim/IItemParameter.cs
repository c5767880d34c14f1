using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
   /// <summary>
   /// A named parameter of a simulation model item, as returned by GetParameterByName.
   /// </summary>
   [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IItemParameter
   {
   }
}
