namespace Melnotro.Pcb.Direct
{
    /// <summary>
    /// A spatial tree node: a leaf holding one object, or an inner node with two subtrees.
    /// </summary>
    public enum TStreeNodeKind
    {
        eSTreeLeaf,
        eSTreeNode
    }
}
