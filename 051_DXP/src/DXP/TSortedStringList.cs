/*
 * Creates a string list that keeps itself sorted and accepts duplicate strings.
 */
namespace DXP
{
    public class TSortedStringList : TStringList
    {
        public TSortedStringList()
        {
            Sorted = true;
            Duplicates = Types.TDuplicates.dupAccept;
        }
    }
}
