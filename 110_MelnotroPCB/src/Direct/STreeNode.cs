/*
 * Spatial tree node: an inner node joins subtrees SubA and SubB; a leaf holds one Item and chains
 * further leaves through Next.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.Direct
{
    public class STreeNode
    {
        public TCoordRectWrapper BoundingRect;
        public TStreeNodeKind Kind;
        public STreeNode SubA;
        public STreeNode SubB;
        public ContainedObject Item;
        public STreeNode Next;

        public STreeNode()
        {
        }
    }
}
