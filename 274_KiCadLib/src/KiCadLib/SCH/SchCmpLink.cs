/*
 * One record per BeginCmp block read from a .cmp file: timestamp, reference, value text and
 * footprint strings.
 */
namespace KiCadLib.SCH
{
    public class SchCmpLink
    {
        #region Properties......................................................
        public string TimeStamp { get; set; }
        public string Reference { get; set; }
        public string ValeurCmp { get; set; }
        public string Footprint { get; set; }
        #endregion
    }
}
