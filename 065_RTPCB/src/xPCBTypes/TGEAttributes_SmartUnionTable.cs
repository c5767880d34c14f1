/*
 * Defines six byte-sized smart-union-table attributes, rotation at 0, four scale corners at 1 to 4
 * and move at 5, plus inclusive bounds.
 */
namespace xPCBTypes;

public enum TGEAttributes_SmartUnionTable : byte
{
    eSmartUnionTable_Rotation = 0x0,
    eSmartUnionTable_ScaleTR = 0x1,
    eSmartUnionTable_ScaleBL = 0x2,
    eSmartUnionTable_ScaleTL = 0x3,
    eSmartUnionTable_ScaleBR = 0x4,
    eSmartUnionTable_Move = 0x5
}

/// <summary>
/// Last is eSmartUnionTable_Move (5); a value after it must replace it here.
/// </summary>
public static class TGEAttributes_SmartUnionTableConsts
{
    public const TGEAttributes_SmartUnionTable First = TGEAttributes_SmartUnionTable.eSmartUnionTable_Rotation;
    public const TGEAttributes_SmartUnionTable Last = TGEAttributes_SmartUnionTable.eSmartUnionTable_Move;
}
