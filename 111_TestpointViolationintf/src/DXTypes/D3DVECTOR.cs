/*
 * Holds three single-precision coordinates, x, y and z, in declaration order.
 */
namespace DXTypes
{
    public struct D3DVECTOR
    {
        public float x;
        public float y;
        public float z;
    }
}
