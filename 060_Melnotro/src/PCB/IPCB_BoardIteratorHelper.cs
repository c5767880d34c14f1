using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a board iterator given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_BoardIteratorHelper
    {
        public static void AddFilter_Method(IPCB_BoardIterator iterator, TIterationMethod argMethod) => iterator.AddFilter_Method(argMethod);
    }
}
