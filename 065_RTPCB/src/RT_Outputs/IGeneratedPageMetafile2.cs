using System;
using System.Runtime.InteropServices;

namespace RT_Outputs;

/// <summary>
/// A generated page drawn into an enhanced metafile. The derived page interfaces repeat these two
/// slots first: a retired metafile getter that must stay in place, then the metafile handle.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IGeneratedPageMetafile2
{
    void DoNotUse_GetMetafile_0();
    IntPtr GetMetafileHandle();
}
