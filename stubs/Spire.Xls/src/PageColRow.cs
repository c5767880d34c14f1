// Stand-in for Spire.XLS's PageColRow: the block of a sheet that one printed page holds (one-based).
namespace Spire.Xls
{
    public class PageColRow
    {
        public int StartRow { get; set; }
        public int EndRow { get; set; }
        public int StartCol { get; set; }
        public int EndCol { get; set; }
    }
}
