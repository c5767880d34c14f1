namespace RT_Workspace;

/// <summary>
/// Netlist flattening modes. The values are fixed, so append only.
/// </summary>
public enum TFlattenMode
{
    eFlatten_Smart = 0,
    eFlatten_Flat = 1,
    eFlatten_Hierarchical_GlobalPorts = 2,
    eFlatten_Global = 3,
    eFlatten_Hierarchical_Strict = 4,
    CompileAll = 5,
    // Part 138's mode with no declared mode of the same meaning (a free documents project).
    TopChildren = 6
}

public static class TFlattenModeConsts
{
    public const TFlattenMode First = TFlattenMode.eFlatten_Smart;
    public const TFlattenMode Last = TFlattenMode.TopChildren;
}
