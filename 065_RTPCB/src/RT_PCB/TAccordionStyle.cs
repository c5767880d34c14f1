/*
 * Defines a three-member byte enum of accordion styles, numbered 0 to 2, with constants for its
 * lowest and highest value.
 */
namespace RT_PCB
{
    public enum TAccordionStyle : byte
    {
        asMittered45DegreeLines = 0,
        asMitteredArcs = 1,
        asRounded = 2
    }

    public static class TAccordionStyleConsts
    {
        public const TAccordionStyle First = TAccordionStyle.asMittered45DegreeLines;
        public const TAccordionStyle Last = TAccordionStyle.asRounded;
    }
}
