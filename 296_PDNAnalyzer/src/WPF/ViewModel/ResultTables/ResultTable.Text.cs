namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public partial class ResultTable
    {
        /// <summary>
        /// The tables' texts, which the network details tables import statically (no file of this
        /// part held this class). The tables here write their texts in place and name none of its
        /// members.
        /// </summary>
        public static class Text
        {
        }
    }
}
