/*
 * Lists board loading flags stored as bytes, with values 0 to 2 in declaration order. First and
 * Last name the ends of that range, so appending a member means moving Last.
 */
using System;
namespace BoardObjDefs
{
    public enum TBoardLoadFlag : Byte
    {
        blRebuildSplitPlanes,
        blUpdateConnectivityGraph,
        blUpdateComponentsState,
    }
    public static class TBoardLoadFlagConsts
    {
        public const TBoardLoadFlag First = TBoardLoadFlag.blRebuildSplitPlanes;
        public const TBoardLoadFlag Last  = TBoardLoadFlag.blUpdateComponentsState;
    }
}
