/*
 * Draws pole-zero waves on cellular plots. It keeps the cellular update and rescale logic but
 * changes the pen width and the way points are drawn.
 */
using System;
using System.Collections.Generic;

using SDFInterfaces;
using Rt_SimView;

using Basic;

using rt_basic;

namespace SimView
{
    /// <summary>
    /// Pole-zero waves are drawn as a marker at each point instead of a line.
    /// </summary>
    public class TDrawPoleZeroCellularWave : TDrawCellularWave
    {
        /// <summary>
        /// The active wave, or every wave when the bold-waves option is on, gets 30 units and all
        /// others get 20. Both are scaled by the X scale factor, so a factor of 0.5 gives 15 or 10.
        /// </summary>
        protected override void SetPenWidth(SDFInterfaces.IPlottedWave argWave, SDFInterfaces.IPainter painter)
        {
            if (argWave == argWave.GetProperty_ParentChart().GetProperty_ActiveWave() || argWave.GetProperty_ParentChart().GetProperty_DocumentOptions().GetProperty_BoldWaves())
            {
                painter.SetPenWidth((int)Math.Round(30d * painter.GetProperty_XScaleFactor())); return;
            }
            painter.SetPenWidth((int)Math.Round(20d * painter.GetProperty_XScaleFactor()));
        }
        protected override void DrawWaveData(SDFInterfaces.IPlottedWave argWave, List<TPoint> d, int startIndex, int endIndex, SDFInterfaces.IPainter painter, int zeroXPos, int zeroYPos)
        {
            // endIndex is inclusive, and a reversed range draws nothing. zeroXPos and zeroYPos are
            // not used.
            if (startIndex > endIndex)
            {
                return;
            }
            // Every point of the range is marked.
            for (int i = startIndex; i <= endIndex; ++i)
                DrawPZwaveData(argWave.GetProperty_Name(), d[i].X, d[i].Y, painter);
        }
    }
}
