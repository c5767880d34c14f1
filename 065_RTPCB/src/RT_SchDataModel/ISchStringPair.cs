using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Host interface ISchStringPair (implemented by the schematic data model's SchStringPair).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchStringPair
    {
        string GetFirst();
    }
}
