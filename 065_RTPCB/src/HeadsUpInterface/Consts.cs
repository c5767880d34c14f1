/*
 * Holds millisecond timing constants: two periods and a default delay before showing.
 */
namespace HeadsUpInterface
{
    public class Consts
    {
        public const int cPeriod_250ms = 250;
        public const int cPeriod_100ms = 100;

        public const int cDefaultDelayBeforeShowingHeadsup_ms = 1200;
    }
}
