using System.Linq;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository
    {
        /// <summary>
        /// The vias the last simulation wrote, counted per net (written from the full report's call,
        /// another version's): the most vias of one net (spiral) and the number of nets with vias
        /// (line).
        /// </summary>
        private (int spiralCount, int lineCount) GetViasMaxCardinalityDictionary(IPDNADocument document)
        {
            var perNet = document.WrittenVias
                .GroupBy(via => via.GetState_Net()?.GetState_Name() ?? string.Empty)
                .ToDictionary(group => group.Key, group => group.Count());
            return (perNet.Count == 0 ? 0 : perNet.Values.Max(), perNet.Count);
        }
    }
}
