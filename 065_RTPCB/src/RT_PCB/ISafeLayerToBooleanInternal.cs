using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Provides a method to explicitly release the data held in an ISafeLayerToBoolean for large boards.
    /// Trying to hold all the data in an ISafeLayerToBoolean at once is not memory-safe, as it can grow arbitrarily large for large boards.
    /// </summary>
    [ComVisible(true), Guid("49D4071B-F1BD-4BDE-8946-9108FE0B2A3F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISafeLayerToBooleanInternal /* : IAdvanced_Unknown */
    {
        /// <summary>
        /// Forcibly release the data held in an ISafeLayerToBoolean for large boards
        /// </summary>
        void ReleaseData();
    }
}
