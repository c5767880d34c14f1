/*
 * Static readonly format, rule and keepout sets. Nothing here assigns them, so each holds its
 * type's default value.
 */
namespace RT_PCB
{
    public static class MissedConsts
    {
        public static readonly TAdvPCBFileFormatVersionSet cAdvPCBFormats_Current;
        public static readonly TRuleSet AllRules;
        public static readonly TKeepoutRestrictionsSet cKeepoutONRestrictionsDefault;
        public static readonly TKeepoutRestrictionsSet cKeepoutRestrictionsNotDef;
    }
}
