using System.Runtime.InteropServices;

namespace TypeWrapperInterfaces
{
    /// <summary>
    /// An array of T the host and the client hand each other, read and written by index.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDynamicArray<T>
    {
        int GetLength();

        T GetItems(int index);

        void SetItems(int index, T value);

        IEnumeratorWrapper<T> GetEnumerator();
    }
}
