using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// This iterates the thermal relief items of a pad or via stack object.
    /// </summary>
    [ComVisible(true), Guid("615B4B6E-3B52-42A8-8D64-C91A99BAB9B4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStackObjectThermalReliefIterator /* : IAdvanced_Unknown */
    {
        ///<summary>
        /// Returns a boolean determining whether there is a first item available
        ///</summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool First();
        ///<summary>
        /// Returns a boolean determining whether there is a next item available
        ///</summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool Next();
        /// <summary>
        /// Advance with First, then Next while they return true. Current returns the item at the
        /// iterator's position.
        /// </summary>
        TPadViaThermalReliefItem Current();
    }
}
