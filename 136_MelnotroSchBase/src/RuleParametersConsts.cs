/*
 * Separator ';' between class names in a rule parameter value.
 */
namespace Melnotro.Sch.Base
{
    public static class RuleParametersConsts
    {
        public const char ClassesNamesSeparator = ';';
    }
}
