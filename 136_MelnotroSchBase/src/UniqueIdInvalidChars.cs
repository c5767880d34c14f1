/*
 * The '@' character, listed as invalid in unique ids.
 */
namespace Melnotro.Sch.Base;

public static class UniqueIdInvalidChars
{
    public const char CommercialAt = '@';
}
