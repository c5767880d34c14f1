using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Host interface ISchStringPairArray (implemented by the schematic data model's SchStringPairArray).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchStringPairArray
    {
        ISchStringPair GetItem(int argIndex);
        int GetCount();
        void AddItem(ISchStringPair item);
    }
}
