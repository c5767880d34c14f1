/*
 * Lists body model formats; Unknown is zero and so the default.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public enum BoardBodyModelType
    {
        Unknown,
        PNG,
        SVG,
        X_T,
        STEP,
        COPPER_BODY,
        FOOTPRINT_MODEL,
    }
}
