using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Iterator over the objects of a board, made by IPCB_Board.BoardIterator_Create and released
    /// by IPCB_Board.BoardIterator_Destroy. The filters and the First/Next walk come from
    /// IPCB_AbstractIterator; the board iterator adds the iteration method filter.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardIterator : IPCB_AbstractIterator
    {
        void AddFilter_Method(TIterationMethod argMethod);
    }
}
