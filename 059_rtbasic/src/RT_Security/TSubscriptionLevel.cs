/*
 * Byte-sized subscription level from slNone (0) to slELM (5), with the First and Last constants
 * holding those two bounds.
 */
namespace RT_Security
{
    public enum TSubscriptionLevel : byte
    {
        slNone = 0,
        slStandard = 1,
        slProfessional = 2,
        slEnterprise = 3,
        slNEXUS = 4,
        slELM = 5
    }
    public static class TSubscriptionLevelConsts
    {
        public const TSubscriptionLevel First = TSubscriptionLevel.slNone;
        public const TSubscriptionLevel Last = TSubscriptionLevel.slELM;
    }
}
