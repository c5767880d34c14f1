/*
 * One rename record: an original name and a new name, with a unique ID and coordinates that narrow
 * the lookups.
 */
namespace PDNA.DataModel
{
    public class RenamedPrim
    {
        public string UniqueID { get; set; }
        public string OriginalName { get; set; }
        public string NewName { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }
}
