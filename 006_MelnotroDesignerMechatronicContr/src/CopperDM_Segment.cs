/*
 * Holds one segment whose center, start and end points are set from text and parsed on assignment
 * through CopperDM_Point.ParsePoint.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class CopperDM_Segment
    {
        private BoardPoint center;
        private BoardPoint startPoint;
        private BoardPoint endPoint;

        public int T { get; set; }
        public CopperDM_Point[] Points { get; set; }
        public string C { set => center = CopperDM_Point.ParsePoint(value); }
        public string SE
        {
            set
            {
                // Start and end are joined by '!', and text with fewer than two pieces leaves both
                // points as they were.
                var str = value.Split('!');
                if (str.Length < 2)
                    return;

                startPoint = CopperDM_Point.ParsePoint(str[0]);
                endPoint = CopperDM_Point.ParsePoint(str[1]);
            }
        }
        public int CW { get; set; }

        public BoardPoint Center => center;
        public BoardPoint StartPoint => startPoint;
        public BoardPoint EndPoint => endPoint;
    }
}
