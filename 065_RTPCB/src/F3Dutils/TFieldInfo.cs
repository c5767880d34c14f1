using System.Runtime.InteropServices;

namespace F3Dutils;

/// <summary>
/// Describes one field of a vertex record (see IRecordInfo.GetItem). Nothing in the tree reads
/// its fields, so none are declared here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TFieldInfo
{
}
