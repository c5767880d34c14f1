/*
 * Six grid line kinds stored as a byte and numbered 0 to 5 in declared order. First and Last mark
 * eGridLine_MajorX and eGridLine_Quarters.
 */
namespace BasicTypes
{
    public enum TGridLineType : byte
    {
        eGridLine_MajorX = 0,
        eGridLine_MajorY,
        eGridLine_MinorX,
        eGridLine_MinorY,
        eGridLine_Thirds,
        eGridLine_Quarters
    }
    
    public static class TGridLineTypeConsts
    {
        public const TGridLineType First = TGridLineType.eGridLine_MajorX;
        public const TGridLineType Last = TGridLineType.eGridLine_Quarters;
    }
}
