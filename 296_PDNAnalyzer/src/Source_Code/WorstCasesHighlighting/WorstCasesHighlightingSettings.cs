/*
 * Holds the highlighting choices: whether to highlight, whether to rank maxima or minima, and
 * whether to search the whole design or only the current view.
 */
namespace PDNAnalyzer.Source_Code.WorstCasesHighlighting
{
    public class WorstCasesHighlightingSettings
    {
        public bool NeedHighlight { get; set; }
        public enum Filter
        {
            Maxima,
            Minima
        }
        public Filter FilterBy { get; set; }
        public enum Scope
        {
            InView,
            Design
        }
        public Scope ScopeFrom { get; set; }

        /// <summary>
        /// Defaults are highlighting off, maxima and the current view.
        /// </summary>
        public WorstCasesHighlightingSettings()
        {
            NeedHighlight = false;
            FilterBy = Filter.Maxima;
            ScopeFrom = Scope.InView;
        }
    }
}
