/*
 * Keys a primitive by object id and save index, two packed ints making 8 bytes.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TPrimitiveKey
    {
        public int ObjectId;
        public int IndexForSave;
    }
}
