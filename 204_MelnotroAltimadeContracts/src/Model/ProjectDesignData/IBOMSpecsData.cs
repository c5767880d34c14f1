/*
 * BOM summary for a design: line count, single-board and total price, and the per-component lines.
 */
using System.Collections.Generic;

namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IBOMSpecsData
    {
        int BOMLineCount { get; }
        double SingleBoardPrice { get; }
        double TotalPrice { get; }
        IEnumerable<IBOMComponentData> BomCompoments { get; }
    }
}
