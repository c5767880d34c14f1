/*
 * Defines a byte enum of four accordion modes, numbered 0 to 3, with First and Last constants
 * bracketing them.
 */
namespace RT_PCB
{
    public enum TAccordionMode : byte
    {
        eAccordionMode_Accordion = 0,
        eAccordionMode_Trombone = 1,
        eAccordionMode_Sawtooth = 2,
        eAccordionMode_Root = 3
    }

    public static class TAccordionModeConsts
    {
        /// <summary>
        /// The values run from 0 to 3 with no gaps, so First through Last covers all four members.
        /// </summary>
        public const TAccordionMode First = TAccordionMode.eAccordionMode_Accordion;
        public const TAccordionMode Last = TAccordionMode.eAccordionMode_Root;
    }
}
