/*
 * Packs an object id, a save index and a Guid with no padding, 24 bytes in all.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TPrimitiveGUID
    {
        public int ObjectId;
        public int IndexForSave;
        public Guid GUID;
    }
}
