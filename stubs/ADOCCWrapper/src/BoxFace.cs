// Stand-in for ADOCCWrapper's faces of a box (see NativeKernel.cs), under the names the modelers use.
namespace ADOCCWrapper
{
    public enum BoxFace
    {
        Box_XMin,
        Box_XMax,
        BF_ZMin,
        BF_ZMax,
        BoxFace_MinZ = BF_ZMin,
        BoxFace_MaxZ = BF_ZMax,
    }
}
