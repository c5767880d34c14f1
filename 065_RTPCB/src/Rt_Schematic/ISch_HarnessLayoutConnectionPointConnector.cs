using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// This interface is a harness layout connection point connector that can be connected to multiple pins.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("E003EBB8-20CC-4F34-BD6D-09935102EE5D")]
public interface ISch_HarnessLayoutConnectionPointConnector
{
    /// <summary>
    /// Sets the state of property UniqueId.
    /// </summary>
    /// <param name="argValue">The value to set.</param>
    void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Gets the unique identifier of this connector element in the set of connectors.
    /// </summary>
    /// <returns>The unique identifier.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_UniqueId();
    /// <summary>
    /// Returns the count or number of harness pins connected to this connector. This property is read-only.
    /// </summary>
    /// <returns>The number of pins.</returns>
    int GetState_PinsCount();
    /// <summary>
    /// Gets the harness pin connected at the specified index. This property is read-only.
    /// </summary>
    /// <param name="argIndex">The index.</param>
    /// <returns>The pin id.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_PinId([In] int argIndex);
    /// <summary>
    /// Adds a pin to the connector.
    /// </summary>
    /// <param name="argPinId">The value to set.</param>
    void AddPin([In, MarshalAs(UnmanagedType.BStr)] string argPinId);
    /// <summary>
    /// Removes the specified pin from the connector.
    /// </summary>
    /// <param name="argPinId">The value to remove.</param>
    void RemovePin([In, MarshalAs(UnmanagedType.BStr)] string argPinId);
}
