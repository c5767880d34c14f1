/*
 * Overrides nothing, so it behaves exactly as TGraphicallyEditExternalTableChart.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace SimView
{
    public class TGraphicallyEditMeasTableChart : TGraphicallyEditExternalTableChart
    {

    }
}
