/*
 * Lays out and paints the parts of one plot inside the band its chart assigned. SetPlotDimensions
 * works from the top down: title and cursor space push the grid down, and the first Y axis's
 * divisions split the remaining height. Space for measurement text can be taken from the bottom.
 * The legend, the Y axes left of the grid, the X axis and the selection button are then placed
 * from the grid edges. The draw methods paint the grid, axes, selection button, cursors and cursor
 * data through the painter. A highlight request becomes a redraw of the selection button and the
 * axis highlights.
 */
using System;
using System.Collections.Generic;
using SDFInterfaces;
using static SimView.Utils;

namespace SimView
{
    public class TDrawStandardPlot : TDrawPlot
    {
        protected override void SetPlotDimensions(IPlot argPlot, IPainter painter)
        {
            if (argPlot == null)
            {
                return;
            }

            IChart chart = argPlot.GetProperty_ParentChart();

            // The height of margin between top of the grid and bottom of the plot.
            int GetGridBottomMargin()
            {
                int Temp;
                IXAxis XAxis = argPlot.GetProperty_XAxis();

                if (chart.GetProperty_DocumentOptions().GetProperty_ShowAxisLabels())
                {
                    if (!string.IsNullOrEmpty(XAxis.GetProperty_XAxisLabel()) || !string.IsNullOrEmpty(XAxis.GetUnitsString()))
                    {
                        Temp = 60 + painter.GetTextHeight("1p") + painter.GetTextHeight(XAxis.GetProperty_XAxisLabel() + XAxis.GetUnitsString() + "()");
                    }
                    else
                    {
                        Temp = 60 + 2 * painter.GetTextHeight("1p");
                    }
                }
                else
                {
                    Temp = 60 + 2 * painter.GetTextHeight("1p");
                }

                Temp += 30;
                return Temp;
            }

            // Y scaling is verified before any layout that depends on the axes.
            argPlot.VerifyYScaling();

            // set and save space for plot title
            argPlot.GetProperty_PlotTitle().SetProperty_Visible(chart.GetProperty_DocumentOptions().GetProperty_ShowPlotTitle() && !string.IsNullOrEmpty(argPlot.GetProperty_Title()));

            // The grid top starts 100 below the plot top. It moves down another 165 when the plot
            // has a cursor, and down by the title height when the title is visible.
            argPlot.SetProperty_GridTop(argPlot.GetProperty_BoundingRect().Top + 100);

            if (chart.PlotHasCursor(argPlot))
            {
                argPlot.SetProperty_GridTop(argPlot.GetProperty_GridTop() + 155 + 10);
            }

            if (argPlot.GetProperty_PlotTitle().GetProperty_Visible())
            {
                argPlot.GetProperty_PlotTitle().SetProperty_BoundingRect(TRectHelper.Create(argPlot.GetProperty_BoundingRect().Left, argPlot.GetProperty_BoundingRect().Top, argPlot.GetProperty_BoundingRect().Right, argPlot.GetProperty_BoundingRect().Top + painter.GetTextHeight(argPlot.GetProperty_Title()) + 60));
                // Title location is based on top edge of title text box.
                argPlot.SetProperty_GridTop(argPlot.GetProperty_GridTop() + argPlot.GetProperty_PlotTitle().GetProperty_Height());
            }

            int GridHeight = MiscUtils.GetValidDivisions(argPlot.GetProperty_AxisInterface(0).GetProperty_YDivisions());

            // Example: plot Top 500, Bottom 3000, no cursor, no title and a bottom margin of 290
            // give GridTop 600. The remaining height of 2110 split over 10 divisions gives 211 per
            // division. The clamp keeps a negative remainder at 0.
            argPlot.SetProperty_GridDivHeight(Math.Max(0, argPlot.GetProperty_BoundingRect().Bottom - argPlot.GetProperty_GridTop() - GetGridBottomMargin()) / GridHeight);

            // The non-short-circuit | evaluates both cursor checks. Measurement space is reserved
            // only when a cursor wave is on this plot and at least one measurement option is on.
            if (chart.GetProperty_CursorAWaveOnPlot(argPlot) | chart.GetProperty_CursorBWaveOnPlot(argPlot))
            {
                if (chart.GetProperty_AcRms() || chart.GetProperty_Average() || chart.GetProperty_BminusA() || chart.GetProperty_Frequency() || chart.GetProperty_Maximum() || chart.GetProperty_Minimum() || chart.GetProperty_RMS() || chart.GetProperty_XY())
                {
                    List<string> CursorData = chart.GetProperty_CursorData(argPlot);
                    int MeasureLineCount = 0;

                    if (CursorData != null && CursorData.Count > 0)
                    {
                        // Measurements go three per line. Example: 7 entries make 3 lines, so the
                        // height is 3 text heights plus 75 mils. An empty list leaves no lines.
                        MeasureLineCount = (int)Math.Ceiling(CursorData.Count / 3d) * painter.GetTextHeight(CursorData[0]) + 75;
                    }

                    // The grid bottom is raised by the measurement block height. The cursor data
                    // box is then fitted to that same height at the very bottom of the plot rect.
                    argPlot.SetProperty_GridBottom(argPlot.GetProperty_GridTop() + argPlot.GetProperty_GridDivHeight() * GridHeight - MeasureLineCount);
                    // set size for measurement cursor data
                    argPlot.GetProperty_MeasurementCursorData().SetProperty_BoundingRect(TRectHelper.Create(argPlot.GetProperty_BoundingRect().Left, argPlot.GetProperty_BoundingRect().Bottom - MeasureLineCount, argPlot.GetProperty_BoundingRect().Right, argPlot.GetProperty_BoundingRect().Bottom));
                }
                else
                {
                    argPlot.SetProperty_GridBottom(argPlot.GetProperty_GridTop() + argPlot.GetProperty_GridDivHeight() * GridHeight);
                }
            }
            else
            // No cursors--configure dimensions normally
            {
                argPlot.SetProperty_GridBottom(argPlot.GetProperty_GridTop() + argPlot.GetProperty_GridDivHeight() * GridHeight);
            }

            // set size for wave legend
            argPlot.GetProperty_WaveLegend().SetProperty_BoundingRect(TRectHelper.Create(argPlot.GetProperty_GridRight() + 32, argPlot.GetProperty_GridTop(), argPlot.GetProperty_BoundingRect().Right - 32, argPlot.GetProperty_GridBottom()));
            // calculate grid width
            int AxisCount = chart.GetMaxAxisCount();
            // Adjust to make room for the axis units
            int ScaleWidth = (argPlot.GetProperty_GridLeft() - argPlot.GetProperty_BoundingRect().Left - (AxisCount - 1) * 120) / chart.GetMaxAxisCount();

            // set size for all Yaxes
            for (int I = 0; I < argPlot.GetProperty_AxisCount(); ++I)
            {
                int top = argPlot.GetProperty_GridTop();
                int bottom = argPlot.GetProperty_GridBottom();
                // Axes stack leftward from the grid. Continuing the example, axis 0 spans 815 to
                // 1430, extending 80 into the grid, and axis 1 spans 160 to 775. The loop uses
                // this plot's own axis count, which can be lower than the chart maximum.
                int left = argPlot.GetProperty_GridLeft() - (I + 1) * ScaleWidth - I * 120;
                int right = left + ScaleWidth + 80;
                argPlot.GetProperty_AxisInterface(I).SetProperty_BoundingRect(TRectHelper.Create(left, top, right, bottom));
            }

            // set size for X-axis
            int XAxisTop = argPlot.GetProperty_GridBottom() - 80;
            int XAxisLeft = argPlot.GetProperty_GridLeft();
            int XAxisRight = argPlot.GetProperty_GridRight();
            int XAxisBtm = argPlot.GetProperty_BoundingRect().Bottom;

            argPlot.GetProperty_XAxis().SetProperty_BoundingRect(TRectHelper.Create(XAxisLeft, XAxisTop, XAxisRight, XAxisBtm));
            // make the selection button visible depending on the number of plots.
            argPlot.GetProperty_SelectionButton().SetProperty_Visible(chart.GetProperty_VisiblePlots() > 1 && !chart.GetProperty_IsPrinting() && !chart.GetProperty_IsMetafile());
            // Set the dimensions of the plot's selection button
            argPlot.GetProperty_SelectionButton().SetProperty_BoundingRect(TRectHelper.Create(0, argPlot.GetProperty_BoundingRect().Top, 150, argPlot.GetProperty_BoundingRect().Bottom));
        }

        protected override void DrawGrid(IPlot argPlot, IPainter painter)
        {
            if (argPlot == null)
            {
                return;
            }

            // Painting goes in this order: grid area, then major and minor lines, then the X axis,
            // then each Y axis.
            painter.Export_ToScreen_Paint(argPlot.GetProperty_GridArea());
            painter.Export_ToScreen_Paint(argPlot.GetProperty_GridLines_MajorX());
            painter.Export_ToScreen_Paint(argPlot.GetProperty_GridLines_MinorX());
            painter.Export_ToScreen_Paint(argPlot.GetProperty_GridLines_MajorY());
            painter.Export_ToScreen_Paint(argPlot.GetProperty_GridLines_MinorY());
            // Draw X-axis
            painter.Export_ToScreen_Paint(argPlot.GetProperty_XAxis());

            // Draw Y-axes
            for (int I = 0; I < argPlot.GetProperty_AxisCount(); ++I)
            {
                painter.Export_ToScreen_Paint(argPlot.GetProperty_AxisInterface(I));
            }
        }

        protected override void DrawPlotSelectionButton(IPlot argPlot, bool selected, IPainter painter)
        {
            if (argPlot == null)
            {
                return;
            }

            IChart chart = argPlot.GetProperty_ParentChart();

            // Draw selection button
            painter.Export_ToScreen_Paint(argPlot.GetProperty_SelectionButton());

            // Highlight selected axis
            for (int I = 0; I < argPlot.GetProperty_AxisCount(); ++I)
            {
                IPlotAxis Axis = argPlot.GetProperty_AxisInterface(I);

                // Only the plot's selected axis is shown highlighted, and only for a selected plot
                // on screen. Every other axis, and every axis when printing or making a metafile,
                // is passed hide = true.
                bool ActivePlotAndSelected = selected && (argPlot.GetProperty_SelectedAxisInterface() == argPlot.GetProperty_AxisInterface(I)) && !chart.GetProperty_IsPrinting() && !chart.GetProperty_IsMetafile();

                painter.Export_ToScreen_HighLight(Axis, !ActivePlotAndSelected);
            }
        }

        protected override void DrawPlotBorder(IPlot argPlot, IPainter painter)
        {
        }

        protected override void DrawPlotCursors(IPlot argPlot, IPainter painter)
        {
            if (argPlot == null)
            {
                return;
            }

            IChart chart = argPlot.GetProperty_ParentChart();

            // Draw cursors
            for (int I = 0; I < 2; ++I)
            {
                IMeasurementCursor Temp = chart.GetProperty_CursorInterface(I);

                if (Temp.GetProperty_WaveInterface() == null)
                {
                    continue;
                }

                if ((chart.GetPlotByWave(Temp.GetProperty_WaveInterface()) == null) || (chart.GetPlotByWave(Temp.GetProperty_WaveInterface()) != argPlot))
                {
                    continue;
                }

                painter.Export_ToScreen_Paint(Temp);
            }
        }

        protected override void DrawPlotCursorData(IPlot argPlot, IPainter painter)
        {
            if (argPlot == null)
            {
                return;
            }

            IChart chart = argPlot.GetProperty_ParentChart();

            // This uses the same filter as DrawPlotCursors. When both cursors qualify, the same
            // cursor data primitive is painted once per cursor.
            for (int I = 0; I < 2; ++I)
            {
                IMeasurementCursor Cursor = chart.GetProperty_CursorInterface(I);

                if (Cursor.GetProperty_WaveInterface() == null)
                {
                    continue;
                }

                if ((chart.GetPlotByWave(Cursor.GetProperty_WaveInterface()) == null) || (chart.GetPlotByWave(Cursor.GetProperty_WaveInterface()) != argPlot))
                {
                    continue;
                }

                if (argPlot.GetProperty_MeasurementCursorData() == null)
                {
                    continue;
                }

                painter.Export_ToScreen_Paint(argPlot.GetProperty_MeasurementCursorData());
            }
        }

        public override void Export_ToScreen_HighLight(IPrimitive argPrimitive, bool hide, IPainter painter)
        {
            if (!Supports(argPrimitive, out IPlot Plot))
            {
                return;
            }

            // Converts the hide flag to the selected flag that DrawPlotSelectionButton expects.
            DrawPlotSelectionButton(Plot, !hide, painter);
        }
    }
}
