using Microsoft.Win32.SafeHandles;
using SimModel.Infrastructure;

namespace SimModel.Models;

/// <summary>
/// Takes ownership of a native editor element handle and frees it through the data engine; zero and
/// -1 count as invalid.
/// </summary>
public sealed class SafeEditorElementHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    public SafeEditorElementHandle() : base(true)
    {
    }

    protected override bool ReleaseHandle()
    {
        SimDataEngineImports.ReleaseElement(handle);
        return true;
    }
}
