/*
 * Defines byte-sized options for adding a message: append it, or replace the last one depending on
 * class, with First and Last bounds.
 */
namespace MessagesMgr;

public enum TMessageOption : byte
{
    eMsgOption_Append,
    eMsgOption_ReplaceLastIfSameClass,
    eMsgOption_ReplaceLastOfSameClass
}

public static class TMessageOptionConsts
{
    public const TMessageOption First = TMessageOption.eMsgOption_Append;
    public const TMessageOption Last = TMessageOption.eMsgOption_ReplaceLastOfSameClass;
}
