using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff
{
    /// <summary>The design's differences an event brought: components, nets, variants, layers and board size.</summary>
    public class DomainDiff
    {
        public List<ComponentDiff> ComponentDiffs { get; set; }

        public List<NetDiff> NetDiffs { get; set; }

        public List<VariantDiff> VariantDiffs { get; set; }

        public List<LayersDiff> LayersDiffs { get; set; }

        public List<BoardSizeDiff> BoardSizeDiffs { get; set; }

        public DiffStatus Status { get; set; }
    }
}
