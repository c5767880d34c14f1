/*
 * Value type that groups four public unsigned 32-bit integer fields.
 */
namespace Melnotro.Designer.Mechatronic
{
    internal struct ABCDStruct
    {
        public uint A;
        public uint B;
        public uint C;
        public uint D;
    }
}
