/*
 * Wraps a board's object iterator so its primitives can be walked with foreach and LINQ. The
 * constructor creates the iterator on the board, and each enumeration steps from the first object
 * through successive next calls until null comes back. Dispose hands the iterator back to the
 * board to destroy, so all enumeration must finish before disposal.
 */
using RT_PCB;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Plugins.ReuseTopology;

/// <summary>
/// 将 IPCB_BoardIterator 包装为可foreach
/// </summary>
internal class BoardIteratorWrapper : IDisposable, IEnumerable<IPCB_Primitive>
{
    IPCB_Board board;
    IPCB_BoardIterator boardIterator;
    public BoardIteratorWrapper(IPCB_Board board)
    {
        this.board = board;
        this.boardIterator = this.board.BoardIterator_Create();
    }
    public IPCB_BoardIterator Iterator => this.boardIterator;
    public void Dispose()
    {
        this.board.BoardIterator_Destroy(ref this.boardIterator);
        GC.SuppressFinalize(this);
    }

    public IEnumerator<IPCB_Primitive> GetEnumerator()
    {
        // Every enumerator restarts at the first object but drives the one shared iterator, so two
        // interleaved loops over one wrapper would disturb each other.
        IPCB_Primitive primitive = this.boardIterator.FirstPCBObject();
        while (primitive != null)
        {
            yield return primitive;
            primitive = this.boardIterator.NextPCBObject();
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}
