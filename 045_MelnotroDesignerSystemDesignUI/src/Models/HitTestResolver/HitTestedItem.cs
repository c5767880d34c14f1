namespace Melnotro.Designer.SystemDesign.UI.Models.HitTestResolver
{
    /// <summary>
    /// One item under the cursor, as the hit-test popup lists it; SourceObject is what choosing it
    /// returns.
    /// </summary>
    public class HitTestedItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public object SourceObject { get; set; }
    }
}
