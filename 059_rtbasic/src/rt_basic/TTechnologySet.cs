/*
 * Five technology sets as byte values 0 to 4, in declaration order. First and Last bound them, and
 * appending a member means moving Last.
 */
namespace rt_basic
{
    public enum TTechnologySet : byte
    {
        eTechnologySet_CylelorViewer,
        eTechnologySet_CylelorDefiner,
        eTechnologySet_CylelorLayout,
        eTechnologySet_CylelorManufacturer,
        eTechnologySet_Situs,
    }
    public static class TTechnologySetConsts
    {
        public const TTechnologySet First = TTechnologySet.eTechnologySet_CylelorViewer;
        public const TTechnologySet Last = TTechnologySet.eTechnologySet_Situs;
    }
}
