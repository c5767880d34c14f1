/*
 * Replaces the banded layout calculator that the base factory creates with
 * BandedViewColumnsLayoutCalculatorEx. Every other calculator is returned as created, so only
 * banded grids get the extra resize handling.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;

namespace Melnotro.BOM.Common.UI.Controls
{
    public class GridTableViewLayoutCalculatorFactoryEx : GridTableViewLayoutCalculatorFactory
    {
        public override ColumnsLayoutCalculator CreateCalculator(GridViewInfo viewInfo, bool autoWidth)
        {
            var defaultCalculator = base.CreateCalculator(viewInfo, autoWidth);

            if (!(defaultCalculator is BandedViewColumnsLayoutCalculator))
                return defaultCalculator;

            return new BandedViewColumnsLayoutCalculatorEx(viewInfo);
        }
    }
}
