/*
 * Exposes a CoordToStringFncMethod delegate through ICoordToStringFncMethod. Invoke passes the
 * integer coordinate to the delegate and returns its string.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class CoordToStringFncMethodWrapper : CoordToStringFncMethod_intf.ICoordToStringFncMethod
    {
        private readonly CoordToStringFncMethod callback;

        private CoordToStringFncMethodWrapper(CoordToStringFncMethod callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Tells interop to return the string as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string Invoke([In] int argCoord)
        {
            return callback(argCoord);
        }

        public static CoordToStringFncMethodWrapper Create(CoordToStringFncMethod callback)
        {
            // A null delegate gives a null wrapper, so an absent formatter stays absent.
            if (callback == null)
            {
                return null;
            }
            return new CoordToStringFncMethodWrapper(callback);
        }
    }
}
