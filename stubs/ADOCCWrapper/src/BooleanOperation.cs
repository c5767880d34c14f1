// Stand-in for ADOCCWrapper's boolean operations (see NativeKernel.cs). The modelers name them
// under several versions' names: those name the same three operations.
namespace ADOCCWrapper
{
    public enum BooleanOperation
    {
        eFuse,
        eCut,
        Intersect,
        Union = eFuse,
        add = eFuse,
        FUSE = eFuse,
        BOO_Fuse = eFuse,
        BOOL_UNION = eFuse,
        BOOLEAN_FUSE = eFuse,
        Cut = eCut,
        CUT = eCut,
        subtract = eCut,
        BOO_Cut = eCut,
        BOP_CUT = eCut,
        BOOL_CUT = eCut,
        BOOLEAN_CUT = eCut,
    }
}
