/*
 * Paints one wave's legend entry in the wave's colour: an optional active-wave dot, an optional
 * designation symbol, and the wave's name. The legend painter sets the bounding rect and
 * visibility, and a hidden label draws nothing.
 */
using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    public class TDrawWaveLabel : TDrawPrimitive
    {
        public override void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.IPainter painter)
        {
            SDFInterfaces.IWaveLabel label;
            if (!Utils.Supports<SDFInterfaces.IWaveLabel>(argPrimitive, out label))
            {
                return;
            }
            if (!label.GetProperty_Visible())
            {
                return;
            }
            SDFInterfaces.IPlottedWave wave = label.GetProperty_ParentWave();
            SDFInterfaces.IChart chart = wave.GetProperty_ParentChart();
            // A filtered wave's colour is blended toward the background by the parent's
            // FilteredWavesBlend setting.
            if (wave.GetProperty_Filtered())
            {
                painter.SetPenColor(PainterFunctions.ModifyColor(chart.GetProperty_Parent().GetProperty_FilteredWavesBlend(), wave.GetProperty_Color(), chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor()));
                painter.SetFontColor(PainterFunctions.ModifyColor(chart.GetProperty_Parent().GetProperty_FilteredWavesBlend(), wave.GetProperty_Color(), chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor()));
            }
            else
            {
                painter.SetPenColor(wave.GetProperty_Color());
                painter.SetFontColor(wave.GetProperty_Color());
            }
            painter.SetBrushColor(chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
            int left = label.GetProperty_BoundingRect().Left;
            int top = label.GetProperty_BoundingRect().Top;
            // The active wave gets a filled dot of radius 50, centred 70 units left of the label.
            // The brush is then set back to the background colour for the drawing that follows.
            if (wave == chart.GetProperty_ActiveWave())
            {
                painter.SetBrushColor(wave.GetProperty_Color());
                painter.DoCircle(TPointHelper.Create(left - 70, top + 50), 50);
                painter.SetBrushColor(chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
            }
            if (chart.GetProperty_DocumentOptions().GetProperty_ShowWaveSymbols())
            {
                painter.DrawDesignationSymbol(left + 42, top + 42 + 20, label.GetProperty_WaveIndex());
                // The name moves 114 units right to make room for the symbol.
                left += 114;
            }
            // The width of 1250 matches the label rect width set by the legend painter.
            painter.WriteStringWithinWidth(wave.GetProperty_Name(), left, top, 1250);
        }
    }
}
