using RT_Outputs;

namespace EDP
{
    /// <summary>The page options of an output over the host's record; a new one is an A4 portrait page until set to the generator's default.</summary>
    public class PageOptionsRecord : IPageOptionsRecord
    {
        public PageOptionsRecord()
        {
            Record = new TPageOptionsRecord { Orientation = 1, PaperWidth = 2100, PaperLength = 2970 };
        }

        public PageOptionsRecord(TPageOptionsRecord record)
        {
            Record = record;
        }

        public TPageOptionsRecord Record;

        public int GetOrientation() => Record.Orientation;

        public int GetPaperWidth() => Record.PaperWidth;

        public int GetPaperLength() => Record.PaperLength;
    }
}
