using System.Runtime.InteropServices;

namespace Differences.Interfaces
{
    /// <summary>
    /// The difference manager's newer interface, which the workspace manager's difference manager
    /// (part 168) implements; the members it adds stand in IDifferenceManager, where the comparators
    /// call them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDifferenceManager2 : IDifferenceManager
    {
    }
}
