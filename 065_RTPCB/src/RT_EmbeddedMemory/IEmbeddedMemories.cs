/*
 * Defines the COM interface for a collection of embedded memories. It has a settable read target
 * of type TMemoryFlattenType, access to memories by index with a count, and a lookup that returns
 * a ROM. The collection is filled from an embedded project with an argCanUseDefault flag, through
 * a separate Default variant, or from an encoded configuration string.
 */
using System.Runtime.InteropServices;
namespace RT_EmbeddedMemory;
[ComVisible(true)]
[Guid("FFA8C6C4-CEB5-499C-8296-E43E41B3C89D")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEmbeddedMemories
{
    TMemoryFlattenType GetReadTarget();

    void SetReadTarget(TMemoryFlattenType argValue);

    /// <summary>
    /// The returned object is marshalled as a COM interface pointer. Bound argIndex with
    /// GetMemoryCount.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IEmbeddedMemory GetMemory(int argIndex);

    int GetMemoryCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IEmbeddedMemory FindRom();

    /// <summary>
    /// The project is passed in as a COM interface, and argCanUseDefault crosses as a one-byte
    /// boolean.
    /// </summary>
    void FromEmbeddedProject(
    [MarshalAs(UnmanagedType.Interface), In] RT_Workspace.IProject argEmbeddedProject,
    [MarshalAs(UnmanagedType.I1)] bool argCanUseDefault);

    void FromEmbeddedProjectDefault(
    [MarshalAs(UnmanagedType.Interface), In] RT_Workspace.IProject argEmbeddedProject);

    void FromEncodedMemoryConfiguration(
    [MarshalAs(UnmanagedType.BStr), In] string argEncodedConfiguration);
}
