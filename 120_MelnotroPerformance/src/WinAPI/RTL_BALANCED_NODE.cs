namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Tree links of a DYNAMIC_FUNCTION_TABLE. Field order must not change.
/// </summary>
public struct RTL_BALANCED_NODE
{
    public nint Left;

    public nint Right;

    public nint ParentValue;
}
