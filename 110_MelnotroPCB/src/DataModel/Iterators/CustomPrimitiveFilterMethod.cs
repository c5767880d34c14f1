using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Iterators
{
    /// <summary>
    /// A caller's filter on the primitives an iterator hands out: true accepts the primitive.
    /// </summary>
    public delegate bool CustomPrimitiveFilterMethod(Primitive aPrimitive);
}
