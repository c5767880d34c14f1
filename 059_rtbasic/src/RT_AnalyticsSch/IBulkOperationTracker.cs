/*
 * Declares a COM interface of begin and end calls for a bulk operation and for single ones, the
 * single calls taking a one-byte ignore flag.
 */
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch;

[ComVisible(true)]
[Guid("7CEA6A73-8815-4BCE-AE29-CB2DEB745DA0")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IBulkOperationTracker
{
    void BulkBegin();

    void SingleBegin([MarshalAs(UnmanagedType.I1)] bool argIgnore);

    void SingleEnd([MarshalAs(UnmanagedType.I1)] bool argIgnore);

    void BulkEnd();
}
