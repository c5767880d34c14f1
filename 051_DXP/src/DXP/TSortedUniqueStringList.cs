/*
 * Creates a sorted string list in which adding an existing string returns its index without
 * inserting.
 */
namespace DXP
{
    public class TSortedUniqueStringList : TStringList
    {
        public TSortedUniqueStringList()
        {
            Sorted = true;
            Duplicates = Types.TDuplicates.dupIgnore;
        }
    }
}
