/*
 * Single backslash that separates unique ids in a path; the verbatim string avoids escaping.
 */
namespace Melnotro.Sch.Base;

public static class UniqueIdsPathConsts
{
    public const string Separator = @"\";
}
