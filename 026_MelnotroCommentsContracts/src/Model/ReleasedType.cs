/*
 * Kinds of release, with OTHER first as the zero default.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum ReleasedType
    {
        OTHER,
        SRC,
        ASM,
        FAB
    };
}
