/*
 * Obtains the set-operations object from IntGeometryEntry.dll through a cdecl export that fills an
 * out interface. Any nonzero return code becomes an exception, so callers get either an instance
 * or a throw.
 */
using System;
using System.Runtime.InteropServices;
using Basic;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    public class IntGeomEntry
    {
        private static class NativeMethods
        {
            [DllImport("IntGeometryEntry.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern int CreateIntSetOperations(
                    [MarshalAs(UnmanagedType.Interface)] out IIntSetOperations SetOp);
        }

        public static IIntSetOperations GetSetOperations()
        {
            IIntSetOperations pISetOp;
            int Result = NativeMethods.CreateIntSetOperations(out pISetOp);
            if (Result != 0)
                throw new Exception("IntGeometryEntry.dll issue");

            return pISetOp;
        }
    }
}
