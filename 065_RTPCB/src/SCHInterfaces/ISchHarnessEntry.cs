using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a harness connector's entry: the basic entry members (name, side, harness
    /// type, text), which it inherits, and its setting from an entry of a harness definition.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessEntry : IBasicEntry, IGraphicalObject, IBasicContainer
    {
        void SetState_FromHarnessDefinitionEntry(string harnessDefinitionEntry);
    }
}
