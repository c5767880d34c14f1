namespace Melnotro.Sch.DataModel.ObjectDraggerExtended
{
    /// <summary>
    /// Vertex indices a staggered wire compares against: StartVertex is index 0, which the staggered
    /// wire keeps for a second changed vertex it has not got (see NativeStaggeredWire).
    /// </summary>
    public static class TVertexIndex
    {
        public const int StartVertex = 0;
    }
}
