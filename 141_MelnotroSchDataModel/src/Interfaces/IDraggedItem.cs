/*
 * Contract for a dragged wire vertex: the wire, its vertex index, a reset flag, and refresh.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Interfaces
{
    public interface IDraggedItem
    {
        IWire WireToBeChanged { get; }

        int VertexToBeChangedIndex { get; }

        bool WasReset { get; }

        void Update();
    }
}
