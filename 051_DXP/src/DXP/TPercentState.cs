namespace DXP
{
    /// <summary>
    /// One running progress operation on Utils' percent stack: the step count, the steps done, the
    /// percent last shown, and whether it is an undetermined (marquee) operation.
    /// </summary>
    public class TPercentState
    {
        public int TotalPercentCount { get; set; }
        public int CurrentPercentCount { get; set; }
        public int OldPercent { get; set; }
        public bool Marquee { get; set; }
    }
}
