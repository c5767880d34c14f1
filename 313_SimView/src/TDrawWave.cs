/*
 * Paints simulation waves and the table-style wave list, and handles hit-testing, highlighting,
 * property editing and dragging for table charts and their waves. TDrawTableWave writes a wave's
 * name and first Y value inside its bounding rect. TDrawWave maps each data point through
 * GetWavePlotPoint, GetXPosition and the subclass's GetYPosition into grid coordinates, then
 * DrawWaveData draws runs of those points. Export_ToScreen_Update redraws only from the wave's
 * LastUpdateIndex during live updates and joins onto the PrimaryLastPlotted X/Y saved by the
 * previous DrawWave. Subclasses change the Y mapping and pen widths, or replace lines with
 * pole/zero markers or histogram bars. The chart's active wave is shared state: it gets a bold
 * name and a thicker pen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BasicTypes;
using Basic;
using rt_basic;
using rt_SimView = Rt_SimView;


namespace SimView{
/*
Filename: TDrawWave.pas
Classname: TDrawTableWave, TDrawWave, TDrawHistogramStandardWave,
 TDrawPoleZeroStandardWave, TDrawStandardWave
Abstract: Used to draw waves (primitive TDrawTableWave)
*/


/*
   TDrawTableWave
*/

/*
  Function: TDrawTableWave.Export.ToScreen.Paint
 
  Paint the primitive on the screen
*/
public class TDrawTableWave: TDrawPrimitive{public override  void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.IPainter painter){
SDFInterfaces.IPlottedWave wave=null;
SDFInterfaces.IChart chart=null;
string valueText="";

  
    // Primitives that are not plotted waves are ignored, so nothing is painted for them.
    if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave)) return;
    
    chart = wave.GetProperty_ParentChart();
    
    painter.SetFontColor(chart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
    // Filling with the background brush below erases any older text in the rect before the name is
    // drawn.
    painter.SetBrushColor(chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
    // The active wave's name is drawn bold; the style is reset at the end so later painting is not
    // bold.
    if (wave == chart.GetProperty_ActiveWave()){
      painter.SetFontStyle(new TFontStyles(new TFontStyle[] { TFontStyle.fsBold }));
    }
    
    painter.DoFillRect(wave.GetProperty_BoundingRect());
    painter.DoTextOut(wave.GetProperty_BoundingRect().Left, wave.GetProperty_BoundingRect().Top, 
      wave.GetProperty_Name());
    
    
    // Only index 0 is shown. Digital waves use digital text, while analog values get engineering
    // notation plus the unit for the chart's primary Y data type.
    if (wave.GetProperty_PointCount() > 0){
      if (wave.IsDigital()) 
          valueText = MiscUtils.GetDigitalYText((double)IWaveExtensions.YPlot(wave, 0));
      else{
        valueText = MiscUtils.ValToEng((double)IWaveExtensions.YPlot(wave, 0));
        valueText = MiscUtils.AppendUnit(valueText, MiscUtils.GetUnitStr(wave.GetProperty_YUnits(), chart.GetProperty_PrimaryYDataType()));
      }
      // The value sits a fixed 1250 + 200 units right of the rect's left edge, forming a second
      // column.
      painter.DoTextOut(wave.GetProperty_BoundingRect().Left + 1250 + 200,
        wave.GetProperty_BoundingRect().Top, 
        valueText);
        
      // The right margin only grows. For example, left 100 and text width 300 give at least 100 +
      // 1250 + 200 + 300 = 1850.
      chart.SetProperty_RightMargin(Math.Max(chart.GetProperty_RightMargin(), wave.GetProperty_BoundingRect().Left
        + 1250 + 200 + painter.GetTextWidth(valueText)));
    }    
    
    if (wave == chart.GetProperty_ActiveWave()){
      painter.SetFontStyle(new TFontStyles());
    }
  }
}

/*
  TGraphicallyEditTableChart
*/

/*
  Function: TGraphicallyEditTableChart.GetState.HitPrimitive

  Return the actual primitive that is hit
  The actual sub-primitive that is hit is returned.
*/
public class TGraphicallyEditTableChart:TGraphicallyEditPrimitive{public  override SDFInterfaces.IPrimitive GetState_HitPrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, TViewablePrimitiveSetReference.Data argPrimSet, SDFInterfaces.ISDFGraphicalView argGraphicalView){
SDFInterfaces.IChart chart = null;
SDFInterfaces.IPrimitive result=null;
SDFInterfaces.IPlottedWave wave;

	// Hit order is the chart title first, then the waves in table order, then the chart itself;
	// the first non-null hit wins.
	if (!Utils.Supports<SDFInterfaces.IChart>(argPrimitive, out chart)) return null;
	
	if (null == chart) return null;
	
	// Hit testing is dispatched through GvEditPrimitives, indexed by the sub-primitive's viewable
	// primitive id.
	result = GraphicallyEdit.GvEditPrimitives[(int)chart.GetProperty_ChartTitle().GetProperty_ViewablePrimitiveId()]
	  .GetState_HitPrimitive(chart.GetProperty_ChartTitle(), x, y, argPrimSet, argGraphicalView);
	if (null != result) return result;

	for (int i=0;i<chart.Table_WaveCount();++i){
    wave = chart.Table_Waves( i);
		// Waves whose primitive id is not in the viewable set are skipped, so they cannot be hit.
		if (argPrimSet.GetValues().Contains<TViewablePrimitiveId>(wave.GetProperty_ViewablePrimitiveId())){
			result = GraphicallyEdit.GvEditPrimitives[(int)wave.GetProperty_ViewablePrimitiveId()]
			  .GetState_HitPrimitive(wave, x, y, argPrimSet, argGraphicalView);
			if (null != result) return result;
		}
	}
	
	return base.GetState_HitPrimitive(chart, x, y, argPrimSet, argGraphicalView);
}

/*
  Function: TGraphicallyEditTableChart.GraphicallyEdit.EditProperties

  Description:Activate an edit dialog to edit the given primitives properties.
*/
  public override  void EditProperties(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView){
    // Editing a table chart's properties opens the document options command with an empty
    // argument.
    argGraphicalView.GetProperty_Charts().GetProperty_Commands().SetupDocumentOptions(new StringBuilder(""));
}
}

/*
  TGraphicallyEditTableWave
*/

/*
  Function: TGraphicallyEditTableWave.GraphicallyEdit.HitTest
 
  Description: Returns whether the point hits the primitive
*/
public class TGraphicallyEditTableWave:TGraphicallyEditPrimitive{public override THitTestResult GetState_HitTest(SDFInterfaces.IPrimitive argPrimitive, int x, int y){
  // A wave is hit anywhere inside its bounding rectangle; no finer shape test is done.
  if (Utils.PtInRect(argPrimitive.GetProperty_BoundingRect(), TPointHelper.Create(x, y)))
    return THitTestResult.eHitTest_Hit;
  return THitTestResult.eHitTest_Fail;
}

/*
  Function: TGraphicallyEditTableWave.GraphicallyEdit.SetAndShow.NotHigh
 
  Description: Not Higth for showing
*/
public override  void SetAndShowNotHigh(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView){
SDFInterfaces.IPlottedWave wave;

  if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave)) return;
  
  // Only the currently active wave can be un-highlighted; any other wave is a no-op.
  if (wave != wave.GetProperty_ParentChart().GetProperty_ActiveWave()) return;
  
  // Clearing the active wave and invalidating lets the repaint drop the bold name.
  wave.GetProperty_ParentChart().SetProperty_ActiveWave(null);
  argGraphicalView.GraphicallyInvalidate(wave);
}

/*
  Function: TGraphicallyEditTableWave.GraphicallyEdit.SetAndShow.Higth
 
  Description: Higth for showing
*/
public override  void SetAndShowHigh(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView){
SDFInterfaces.IPlottedWave wave;

  if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave)) return;
  
  // Re-highlighting the active wave does nothing.
  if (wave == wave.GetProperty_ParentChart().GetProperty_ActiveWave()) return;
  
  // The previous active wave is un-highlighted first so it gets its own invalidation, keeping at
  // most one active wave per chart.
  if (wave.GetProperty_ParentChart().GetProperty_ActiveWave() != null)
    SetAndShowNotHigh(wave.GetProperty_ParentChart().GetProperty_ActiveWave(), argGraphicalView);
  
  wave.GetProperty_ParentChart().SetProperty_ActiveWave(wave);
  argGraphicalView.GraphicallyInvalidate(wave);
}

/*
  Function: TGraphicallyEditTableWave.GraphicallyEdit.EditProperties
 
  Description: Edit Properties of the wave
*/
public override  void EditProperties(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView){
    argGraphicalView.GetProperty_Charts().GetProperty_Commands().EditWaveform(new StringBuilder(""));
}

/*
  Function: TGraphicallyEditTableWave.GraphicallyEdit.OnDrag

  Description: Draw the drag
*/
  public override  void DragPrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, SDFInterfaces.ISDFGraphicalView argGraphicalView){
SDFInterfaces.IPlottedWave wave;

  // Dragging is handed to MoveZoomDrag.DoDragTableWave; non-wave primitives are ignored.
  if (Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
    MoveZoomDrag.DoDragTableWave(wave, x,  y, argGraphicalView);
}
}


/*
   TDrawWave
*/

/*
  Function: TDrawWave.DrawPZWaveData

  Description: Draw poly-zero wave data
*/
public abstract class TDrawWave : TDrawPrimitive{protected void DrawPZwaveData(string argWaveName, int x, int y, SDFInterfaces.IPainter painter){
    // Pos returns a positive position when found, so any name containing POLE, in any case, gets a
    // pole marker and all others get a zero marker. The half-size 6 is divided by the scale
    // factor; at factor 0.5 the marker reaches 12 units each side.
    if (StringUtils.Pos("POLE",argWaveName.ToUpper(), 1) > 0)
      painter.DoPole( x - (int)Math.Round(6/painter.GetProperty_XScaleFactor()), y - (int)Math.Round(6/painter.GetProperty_YScaleFactor()),x + (int)Math.Round(6/painter.GetProperty_XScaleFactor()), y + (int)Math.Round(6/painter.GetProperty_YScaleFactor()));
    else
      painter.DoZero(x - (int)Math.Round(6/painter.GetProperty_XScaleFactor()), y - (int)Math.Round(6/painter.GetProperty_YScaleFactor()),x + (int)Math.Round(6/painter.GetProperty_XScaleFactor()), y + (int)Math.Round(6 /painter.GetProperty_YScaleFactor()));
}

/*
  Function: TDrawWave.DrawSinglePointWave

  Description: Draw single point wave data
*/
private void DrawSinglePointWave(int x, int y, SDFInterfaces.IPainter painter){
    // Isolated points get a circle of half-size 4 divided by the scale factor.
    painter.DoEllipse(x - (int)Math.Round(4 /painter.GetProperty_XScaleFactor()), y - (int)Math.Round(4 /painter.GetProperty_YScaleFactor()), x + (int)Math.Round(4/painter.GetProperty_XScaleFactor()), y + (int)Math.Round(4/painter.GetProperty_YScaleFactor()));
}

/*
  Function: TDrawWave.GetXPosition

  Description: Get x position
*/
protected int GetXPosition(double argZoomXOffset, int argWidth, double argXMin, double argXPlot, double argXRange, int argLeft){
// This is a linear map of the zoomed X span onto the grid width. Example: xMin 0, offset 0, range
// 10, width 1000, left 100, xPlot 2.5 gives 100 + 0.25 * 1000 = 350.
double shiftedX = argXPlot - argZoomXOffset;

  return MiscUtils.TruncateDouble(argLeft + (shiftedX - argXMin) / argXRange * argWidth) ;
}

/// <summary>
/// DrawWave and DrawDesignationSymbols pass -1 as the digital slot.
/// </summary>
protected abstract  int GetYPosition(int argYDivisions, int argGridHeight, int argDigitalSlotNum, double argYPlot, double argYRange, double argYOffset, double argCellularYMin, double argCellularYMax, int argTop) ;

protected void GetWavePlotPoint(int argIndex, Rt_SimView.TSimViewChartType argChartType, BasicTypes.TScaleMode argXScaleMode, int argXLogScaleBase,BasicTypes.TScaleMode argYScaleMode, int argYLogScaleBase, TDataValueList argDataList, Rt_SimView.TDataType argDataType, Rt_SimView.TDataType argXDataType, ref double argXPlot, ref double argYPlot){
// Components that the data list does not carry are read as 0.
TDataValue xReal= argDataList.HasXReal ? argDataList.GetXReal(argIndex) : (TDataValue)0.0;
TDataValue xImag =  argDataList.HasXImag ? argDataList.GetXImag(argIndex) : (TDataValue)0.0;
TDataValue yReal = argDataList.HasYReal ? argDataList.GetYReal(argIndex) : (TDataValue)0.0;
TDataValue yImag = argDataList.HasYImag ? argDataList.GetYImag(argIndex) : (TDataValue)0.0;

  // Pole-zero charts plot the Y data's real part on X and its imaginary part on Y, so X data and
  // both scale modes are ignored.
  if (argChartType == Rt_SimView.TSimViewChartType.eSimViewChartType_PoleZero){
    argXPlot = (double)yReal;
    argYPlot = (double)yImag;
  }
  else{
    argXPlot = (double)MiscUtils.ConvertNumber(xReal, xImag, argXDataType, argXScaleMode, argXLogScaleBase);
    // Y conversion also receives X real, the data list and the index, besides the Y components.
    argYPlot = (double)MiscUtils.ConvertYNumber(yReal, yImag, xReal, argDataType, argYScaleMode, argDataList,
      argIndex, argYLogScaleBase);
  }
}

/*
  Function: TDrawWave.ShowDataPoint

  Description: Show data point
*/
protected virtual  void ShowDataPoint(Basic.TPoint argPoint, SDFInterfaces.IPainter painter){
  // The data-point circle has a fixed half-size of 20 units and is not scaled.
  painter.DoEllipse(argPoint.X - 20, argPoint.Y - 20,
    argPoint.X + 20, argPoint.Y + 20);
}

/*
  Function: TDrawWave.SetPenColor

  Description: Set pen color
*/
protected virtual  void SetPenColor(SDFInterfaces.IPlottedWave argWave, SDFInterfaces.IPainter painter){
uint color=0;

  // Filtered waves have their color blended toward the background by the parent's
  // FilteredWavesBlend setting.
  if (argWave.GetProperty_Filtered())
    color = PainterFunctions.ModifyColor(argWave.GetProperty_ParentChart().GetProperty_Parent().GetProperty_FilteredWavesBlend(),
      argWave.GetProperty_Color(),argWave.GetProperty_ParentChart().GetProperty_DocumentOptions().GetProperty_BackgroundColor());
  else
    color = argWave.GetProperty_Color();
  painter.SetPenColor(color);
}

/*
  Function: TDrawWave.SetPenWidth

  Description: Set pen width
*/
protected virtual  void SetPenWidth(SDFInterfaces.IPlottedWave argWave, SDFInterfaces.IPainter painter){
  // The active wave, or every wave when BoldWaves is on, gets a doubled pen of 20 times
  // XScaleFactor instead of 10.
  if (argWave == argWave.GetProperty_ParentChart().GetProperty_ActiveWave() || argWave.GetProperty_ParentChart().GetProperty_DocumentOptions().GetProperty_BoldWaves())
    painter.SetPenWidth((int)Math.Round(20 * painter.GetProperty_XScaleFactor()));
  else
    painter.SetPenWidth((int)Math.Round(10 * painter.GetProperty_XScaleFactor()));
}

/*
  Function: TDrawWave.DrawWaveData

  Description: Draw wave
*/
protected virtual void DrawWaveData(SDFInterfaces.IPlottedWave argWave, List<TPoint> d,
  int startIndex, int endIndex, SDFInterfaces.IPainter painter,int zeroXPos, int zeroYPos){

// This helper draws one segment in d's unscaled coordinates.
void DrawLine(TPoint p1, TPoint p2){
  painter.DoMoveTo(p1.X, p1.Y);
  painter.DoLineTo(p2.X, p2.Y);
}

  if ( startIndex > endIndex) 
    return;
  
  
  SDFInterfaces.IChart chart = argWave.GetProperty_ParentChart();

  // One point with the simulation stopped becomes a circle. While running, a single point falls
  // through, and neither loop runs because i < endIndex fails, so nothing is drawn.
  if ( !chart.GetProperty_SimRunning() && (startIndex == endIndex )){
    DrawSinglePointWave(d[startIndex].X, d[startIndex].Y, painter);
    return;
  }
  
  SDFInterfaces.IPlot plot = chart.GetPlotByWave(argWave);

  double xScaleFactor = painter.GetProperty_XScaleFactor();
  double yScaleFactor = painter.GetProperty_YScaleFactor();
  // The grid rect is scaled into the same screen pixels that PointToScreen produces, so visibility
  // and slope tests compare like units.
  TRect rect = TRectHelper.Create( (int)Math.Round(plot.GetProperty_GridLeft() * xScaleFactor),
    (int)Math.Round(plot.GetProperty_GridTop()  * yScaleFactor),
          (int)Math.Round(plot.GetProperty_GridRight() * xScaleFactor),
          (int)Math.Round(plot.GetProperty_GridBottom() * yScaleFactor));

  int  i = startIndex;
  // Fourier charts draw a vertical stem from the zero level to each point before endIndex. A point
  // on the grid's left edge is moved right by 10 and written back into d, so later markers use the
  // moved point.
  if (chart.GetProperty_FourierFlag()){
    while (i < endIndex){
      if (d[i].X == zeroXPos)
        d[i] = TPointHelper.Create(d[i].X + 10,d[i].Y);
      painter.DoMoveTo(d[i].X, zeroYPos);
      painter.DoLineTo(d[i].X, d[i].Y);
      ++i;
    }
  }
  else{
    
    // Consecutive points are merged into as few lines as possible. Segments that are invisible in
    // the grid are skipped; other runs are drawn as one line from d[i] to d[j].
    while (i < endIndex){
      int j = i + 1;  //j always > i
      TPoint c1 = PointToScreen(d[i], xScaleFactor, yScaleFactor);
      TPoint c2 = PointToScreen(d[j], xScaleFactor, yScaleFactor);
      double slope;
      if (!IsLineVisibleInRect(c1, c2, rect, out slope)){
        i = j;
        continue;
      }
      // A non-vertical segment is extended while the next segments stay visible and non-vertical
      // with exactly the same screen slope. Example: (0,0),(1,1),(2,2),(3,5) have slopes 1, 1, 3,
      // so one line (0,0)-(2,2) is drawn and i becomes 2.
      if (c1.X != c2.X){
        while (j < endIndex) {
          c1 = c2;
          c2 = PointToScreen(d[j+1], xScaleFactor, yScaleFactor);
          double nextSlope;
          if ((c1.X == c2.X) || (!IsLineVisibleInRect(c1, c2, rect, out nextSlope)
            || nextSlope != slope)) break;
          ++j;
        }
      }
      else{
        TPoint pos_min, pos_max, point_min, point_max;
        if (c2.Y > c1.Y) {
          pos_min = c1;
          pos_max = c2;
          point_min = d[i];
          point_max = d[j];
        }
        else{
          pos_min = c2; 
          pos_max = c1;
          point_min = d[j];
          point_max = d[i];
        }
        while (j < endIndex){
          c2= PointToScreen(d[j+1],xScaleFactor, yScaleFactor);
          if (c2.X != c1.X) break;
          if (c2.Y > pos_max.Y) {
            pos_max = c2;
            point_max = d[j + 1];
          }
          else if (c2.Y < pos_min.Y) {
            pos_min = c2;
            point_min = d[j + 1];
          }
          ++j;
        }
        DrawLine(point_min, point_max);
      }
      // i moves to j, so each run's end point starts the next run and the drawn path has no gaps.
      DrawLine(d[i], d[j]);
      i = j;
    }
  }
}

/// <summary>
/// Screen positions are used only for the tests; drawing still uses the unscaled d values.
/// </summary>
private TPoint PointToScreen(TPoint p, double xScaleFactor, double yScaleFactor) {
  return new TPoint() {
    X = (int)Math.Round(p.X * xScaleFactor),
    Y = (int)Math.Round(p.Y * yScaleFactor)
  };
}

/// <summary>
/// Slope is left at double.MaxValue for vertical segments and is also read by the caller to merge
/// runs. The test is conservative: it may report visible for a segment that only its infinite line
/// crosses.
/// </summary>
private bool IsLineVisibleInRect(TPoint p1, TPoint p2, TRect r, out double slope) {
  slope = double.MaxValue;
  // Both endpoints beyond the same rect side means the segment cannot cross the rect.
  if( (p1.X < r.Left && p2.X < r.Left) || (p1.Y < r.Top && p2.Y < r.Top) ||
      (p1.X > r.Right && p2.X > r.Right) || (p1.Y > r.Bottom &&  p2.Y > r.Bottom))
    return false;
  double x1 = (double)p1.X, y1 = (double)p1.Y, x2 = (double)p2.X, y2 = (double)p2.Y;
  double denominator = x1 - x2;
  
  if (denominator == 0) return true;
  slope = (y1-y2) / denominator;
  // This is the intercept of y = slope * x + b through both points. Example: (2,5) and (4,9) give
  // slope 2 and b = (18 - 20) / -2 = 1.
  double b = (x1 * y2 - x2 * y1) / denominator;
  double yLeft = r.Left * slope + b, yRight = r.Right * slope +  b;
  // The line is rejected when it passes wholly above or wholly below the rect at both its left and
  // right edges.
  if ((yLeft < r.Top && yRight < r.Top) || (yLeft > r.Bottom && yRight > r.Bottom))
    return false;
  return true;
}

/*
  Function: TDrawWave.DrawWave

  Description: Draw wave
*/
protected virtual  void DrawWave(SDFInterfaces.IPlottedWave argWave, int startIndex, SDFInterfaces.IPainter painter){
  SDFInterfaces.IChart chart = argWave.GetProperty_ParentChart();
  SDFInterfaces.IPlot plot = chart.GetPlotByWave(argWave);
  // The caller's clip rect is saved so RestoreSettings can put it back.
  TRect intClipRect = painter.GetClipRect();
  SDFInterfaces.IDocumentOptions documentOptions = chart.GetProperty_DocumentOptions();

// RestoreSettings runs in finally, so the clip, the foreground pen and font colors and the base
// pen width are reset after early returns and exceptions too.
void RestoreSettings()  
  { uint color = documentOptions.GetProperty_ForegroundColor();
    painter.SetClipRect(intClipRect);
    painter.SetPenColor(color);
    painter.SetPenWidth((int)Math.Round(10 * painter.GetProperty_XScaleFactor()));
    painter.SetFontColor(color); 
  }
// Any exception abandons the drawing without a report; the finally block still restores the
// painter.
try{
  int pointCount = argWave.GetProperty_PointCount();
  SetPenColor(argWave, painter);
  // The pen color is already set at this point, but nothing is drawn when there are no points or
  // startIndex is past the data.
  if ((pointCount == 0) || startIndex >= pointCount) 
    return;
  
  SetPenWidth(argWave, painter);
  SDFInterfaces.IXAxis xAxis = plot.GetProperty_XAxis();
  SDFInterfaces.IPlotAxis yAxis = plot.GetAxisForWave(argWave);

  // Both ranges go through MiscUtils.GetValidRange before GetXPosition and GetYPosition divide by
  // them.
  double xRange = MiscUtils.GetValidRange(xAxis.GetProperty_ZoomXRange());

  // The Y span is the division size times the division count.
  double yRange = MiscUtils.GetValidRange(yAxis.GetProperty_YDivSize() * yAxis.GetProperty_YDivisions());

  Rt_SimView.TSimViewChartType chartType = chart.GetProperty_ChartType();
  BasicTypes.TScaleMode xScaleMode = xAxis.GetProperty_XScaleMode();
int xLogScaleBase = xAxis.GetProperty_LogScaleBase();
  BasicTypes.TScaleMode yScaleMode = yAxis.GetProperty_ScaleMode();
  int yLogScaleBase = yAxis.GetProperty_LogScaleBase();
  // d is sized before the log adjustment below, so when point 0 is skipped the final entry stays
  // unfilled and endIndex excludes it.
  List<TPoint> d = new List<TPoint>(new TPoint[pointCount - startIndex]);
  //Draw the wave 
  if (xAxis.GetProperty_XScaleMode() == BasicTypes.TScaleMode.eLog && startIndex == 0 && pointCount > 1  &&
    (double)IWaveExtensions.XReal(argWave, 0) == 0)
    startIndex = 1;

  TDataValueList dataList = IPlottedWaveExtensions.GetDataList(argWave);
  Rt_SimView.TDataType dataType = argWave.GetProperty_DataType();
  Rt_SimView.TDataType xDataType = argWave.GetProperty_XDataType();

  int gridLeft = plot.GetProperty_GridLeft();
  int gridTop = plot.GetProperty_GridTop();
  int gridRight = plot.GetProperty_GridRight();
  int gridBottom = plot.GetProperty_GridBottom();
  int gridWidth = plot.GetProperty_GridWidth();
  int gridHeight = plot.GetProperty_GridHeight();
  double cellularYMin = plot.GetProperty_CellularYMin();
  double cellularYMax = plot.GetProperty_CellularYMax();
  double zoomXOffset = xAxis.GetProperty_ZoomXOffset();
  double xMin = xAxis.GetProperty_XMin();
  double yOffset = yAxis.GetProperty_YOffset();
  int yDivisions = yAxis.GetProperty_YDivisions();
  int i;
  // The plotted X extent is collected so DrawDesignationSymbols places symbols only over the
  // wave's data.
  double xPlotMin = double.MaxValue;
  double xPlotMax = double.MinValue;
  for (i = startIndex; i < pointCount; ++i){
    double xPlot = 0;
    double yPlot =0; 
    GetWavePlotPoint(i, chartType, xScaleMode, xLogScaleBase, yScaleMode, yLogScaleBase, 
      dataList, dataType,xDataType, ref xPlot,  ref yPlot);
    xPlotMin =  Math.Min(xPlotMin, xPlot);
    xPlotMax = Math.Max(xPlotMax , xPlot);
    int x = GetXPosition(zoomXOffset, gridWidth, xMin, xPlot, xRange, gridLeft);
    int y = GetYPosition(yDivisions, gridHeight, -1, yPlot, yRange, yOffset, cellularYMin, cellularYMax, gridTop);
    d[i - startIndex] = TPointHelper.Create(x,y);
  }
  int zeroXPos = gridLeft;
  // zeroYPos is the screen Y of value 0, used for Fourier stems and histogram bars; zeroXPos is
  // the grid's left edge.
  int zeroYPos= GetYPosition(yDivisions, gridHeight, -1, 0.0, yRange, yOffset, cellularYMin, cellularYMax, gridTop);
  // Drawing is clipped to the grid, with the bottom extended by 10 units but never past the canvas
  // height.
  painter.SetClipRect(chart.GetClipRect(gridLeft, gridTop, gridRight ,
    Math.Min(gridBottom + 10, painter.GetProperty_CanvasHeight_Mils()), painter));
  
  // endIndex is the last filled index of d. Example: 5 points from startIndex 0 give 4; with the
  // log skip (startIndex 1) they give 3.
  int endIndex = i - startIndex - 1;

  //last draw point for first of list of points
  if (xAxis.GetProperty_XScaleMode() == BasicTypes.TScaleMode.eLog && startIndex == 1  && pointCount > 1 &&
    (double)IWaveExtensions.XReal(argWave, 0) == 0)
    startIndex = 0;
  // On incremental draws, d[0] is replaced by the stored position of the last point drawn, so new
  // lines join exactly where the previous draw ended. Resetting startIndex above keeps this from
  // overwriting the shifted d[0] in the log-skip case.
  if (startIndex > 0)
    d[0] = TPointHelper.Create(argWave.GetProperty_PrimaryLastPlottedX(), argWave.GetProperty_PrimaryLastPlottedY());
  // Multi-trace waves are split into runs where X keeps moving in the direction set by the first
  // two X values, so the jump back between traces is not drawn. Example: ascending screen Xs 10,
  // 20, 30, 5, 15 are drawn as runs 0..2 and 3..4.
  if (argWave.GetProperty_MultiTrace()){
    bool ascendingX = argWave.GetProperty_PointCount() > 1 &&
      (double)IWaveExtensions.XReal(argWave, 1) >= (double)IWaveExtensions.XReal(argWave, 0);
    int j = 0;
    int previous = 0;
    while (j < endIndex){
      while (j < endIndex){
        if ((ascendingX && (d[j + 1].X < d[j].X)) || (!ascendingX && (d[j + 1].X > d[j].X))) break;
        ++j;
      }
      DrawWaveData(argWave, d, previous, j, painter, zeroXPos, zeroYPos);
      previous = ++j;
    }
  }
  else
    DrawWaveData(argWave, d, 0, endIndex, painter, zeroXPos, zeroYPos);
  // The last plotted position and index are stored for the next Export_ToScreen_Update, which
  // restarts at this point.
  argWave.SetProperty_PrimaryLastPlottedX(d[endIndex].X);
  argWave.SetProperty_PrimaryLastPlottedY(d[endIndex].Y);
  argWave.SetProperty_LastUpdateIndex(i - 1);
  // The pen is reset to base width so data-point circles are not drawn with the bold pen.
  painter.SetPenWidth((int)Math.Round(10 * painter.GetProperty_XScaleFactor()));

  //Show Data points.
  if (documentOptions.GetProperty_ShowDataPoints()){
    // Only points that fall inside the grid get a data-point marker.
    for(i = 0; i <= endIndex; ++i)
      if(MiscUtils.Inside(d[i].X, d[i].Y, gridLeft, gridTop, gridRight, gridBottom))
        ShowDataPoint(d[i], painter);
  }
   
  //Show wave Symbols
if (documentOptions.GetProperty_ShowWaveSymbols())
  DrawDesignationSymbols(plot, xAxis, yAxis, argWave, -1, painter, xRange, yRange, xPlotMin, xPlotMax);
} catch (Exception){
  return;
 }finally{RestoreSettings();}
  }

/*
  Function: TDrawWave.DrawDesignationSymbols

  Description: Show wave data points by symbols
*/
protected void DrawDesignationSymbols(SDFInterfaces.IPlot argPlot,
  SDFInterfaces.IXAxis argXAxis, SDFInterfaces.IPlotAxis argYAxis,
  SDFInterfaces.IPlottedWave argWave, int argDigitalSlotNum, SDFInterfaces.IPainter painter, 
  double argXRange, double argYRange, double argXPlotMin,  double argXPlotMax){
  
int gridLeft = argPlot.GetProperty_GridLeft(); 
int gridTop = argPlot.GetProperty_GridTop();
int gridRight = argPlot.GetProperty_GridRight(); 
int gridBottom = argPlot.GetProperty_GridBottom();
int gridWidth = argPlot.GetProperty_GridWidth();
int gridHeight = argPlot.GetProperty_GridHeight();
// The designator picks the symbol shape and phase; waves without a label use 0.
int designator = argWave.GetProperty_WaveLabel() != null 
    ? argWave.GetProperty_WaveLabel().GetProperty_WaveIndex() 
    : 0 ;
  
double cellularYMin= argPlot.GetProperty_CellularYMin(); 
double cellularYMax = argPlot.GetProperty_CellularYMax();
double zoomXRange = MiscUtils.GetValidRange(argXAxis.GetProperty_ZoomXRange());
double zoomXOffset = argXAxis.GetProperty_ZoomXOffset();
double xMin = argXAxis.GetProperty_XMin();
double yOffset = argYAxis.GetProperty_YOffset();
int yDivisions = argYAxis.GetProperty_YDivisions();
  
  // Eight symbol slots fit per zoomed X range, and each wave is shifted by an eighth of a slot per
  // designator. Example: range 8, xMin 0, offset 0, designator 2 give dx 1 and symbols at 0.375,
  // 1.375, and so on while below 8.
  double dx = zoomXRange / 8.0 ;
  double x = xMin + zoomXOffset + dx/8.0 * ((designator + 1 ) % 8);
  double xLimit = xMin + zoomXOffset +  zoomXRange  ;  
  while (x < xLimit){
    // Samples before the wave's first plotted X are skipped, and the loop ends after its last one.
    if (x >= argXPlotMin){
      if (x > argXPlotMax) break;
      int xPos = GetXPosition(zoomXOffset, gridWidth, xMin, x, argXRange, gridLeft);
      // The Y value at the sample X is read from the wave itself, not from d.
      double yPlot = argWave.GetProperty_YValue( x);
      int yPos = GetYPosition(yDivisions, gridHeight, argDigitalSlotNum, yPlot, argYRange, yOffset, 
        cellularYMin, cellularYMax, gridTop);
      if (MiscUtils.Inside(xPos, yPos, gridLeft, gridTop, gridRight ,gridBottom))
        painter.DrawDesignationSymbol( xPos, yPos, designator);
    }          
    x += dx;
  }
}

/*
  Function: TDrawWave.Export.ToScreen.Paint

  Description: Draw wave
*/
public override  void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.IPainter painter){
SDFInterfaces.IPlottedWave wave;

  // A full paint always starts at index 0.
  if (Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
    DrawWave(wave, 0, painter);
}

/*
  Function: TDrawWave.Export.ToScreen.Update

  Description: Update Wave
*/
  public override  void Export_ToScreen_Update(SDFInterfaces.IPrimitive argPrimitive, double argNewXPlotValue, SDFInterfaces.IPainter painter){
SDFInterfaces.IPlottedWave wave;

  if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
    return;
  SDFInterfaces.IChart chart = wave.GetProperty_ParentChart();
  
  double newTime =  Utils.GetTotalSeconds();

  // Updates are throttled to one per 0.1 of GetTotalSeconds' units once the wave has more than one
  // point.
  if (wave.GetProperty_PointCount() > 1 && newTime - wave.GetProperty_LastUpdateTime() < 0.1)
    //Just update the wave if enough time has elapsed.
    return;
   
  // The timestamp is recorded before the visibility checks, so updates to hidden plots still reset
  // the throttle.
  wave.SetProperty_LastUpdateTime(newTime);
  
  SDFInterfaces.IPlot plot = chart.GetPlotByWave(wave);
  
  if (plot == null)
    return;
  //Check if the plot is visible right now.
  if (!plot.GetProperty_Visible())
    return;
  
  bool rescaleXAxis = false;
  bool rescaleYAxis = false;
  
  //Record the initial Y (wave) range and increase it by 10 percent as needed to see how the wave
  //will update.

  double y1 = 0;
  double y2 = 0;
  SDFInterfaces.IPlotAxis yAxis = plot.GetAxisForWave(wave);
  yAxis.GetScaleDetails(ref y1, ref y2);
  // Each Y limit is widened outward by 10% according to its sign. Example: -2 and 5 become -2.2
  // and 5.5; a limit of 0 stays 0.
  if (y2 > 0) y2 *= 1.1; else y2 *= 0.9;
  if (y1 > 0) y1 *= 0.9; else y1 *= 1.1;
  
  //Record the initial X range and increase it by 10 percent as needed to see how the wave
  //will update.
  SDFInterfaces.IXAxis xAxis = plot.GetProperty_XAxis();
  
  double x1 = xAxis.GetProperty_XMin();
  double x2 = xAxis.GetProperty_XMax();
  bool autoXMin = xAxis.GetProperty_AutoXMin();
  bool autoXMax = xAxis.GetProperty_AutoXMax();
  bool autoYMin = yAxis.GetProperty_AutoYMin();
  bool autoYMax = yAxis.GetProperty_AutoYMax();
  Rt_SimView.TSimViewChartType chartType = chart.GetProperty_ChartType();
  BasicTypes.TScaleMode xScaleMode = xAxis.GetProperty_XScaleMode();
  int xLogScaleBase = xAxis.GetProperty_LogScaleBase();
  BasicTypes.TScaleMode yScaleMode = chart.GetProperty_YScaleMode();
  int yLogScaleBase = chart.GetProperty_LogScaleBase();
  TDataValueList dataList = IPlottedWaveExtensions.GetDataList(wave);
  Rt_SimView.TDataType dataType = wave.GetProperty_DataType();
  Rt_SimView.TDataType xDataType = wave.GetProperty_XDataType();

  // Only points added since LastUpdateIndex are checked. A point below the minimum with auto-min,
  // or above the maximum with auto-max, marks that axis for rescaling once.
  if ((autoXMin || autoXMax || autoYMin || autoYMax)){//There is at least one Auto Scale active.
    //Evaluate the new Plot points and record the X or Y values out of range of the initial ranges.
    for (int i = wave.GetProperty_LastUpdateIndex(); i < wave.GetProperty_PointCount();++i){
      double yPlot = 0;
      double xPlot = 0;
      GetWavePlotPoint(i, chartType, xScaleMode, xLogScaleBase, yScaleMode, yLogScaleBase, 
        dataList, dataType,xDataType, ref xPlot,  ref yPlot);
      if (!rescaleXAxis)
        if (xPlot < x1 && autoXMin || xPlot > x2 && autoXMax)
          rescaleXAxis = true;
      if (!rescaleYAxis)
        if (yPlot < y1 && autoYMin || yPlot > y2 && autoYMax)
          rescaleYAxis = true;
    }
    //Perform scaling so each can be individually evaluated by the developer.
    if (rescaleXAxis)
      plot.RescaleXAxis();
    if (rescaleYAxis)
      yAxis.RescaleAxis();
  }

  // After any rescale the windows are invalidated for a full repaint instead of an incremental
  // draw.
  if (rescaleXAxis || rescaleYAxis){
    wave.GetProperty_ParentChart().GetProperty_Parent().GetProperty_ViewManager().InvalidateWindows();
  }
  else
    DrawWave(wave, wave.GetProperty_LastUpdateIndex(), painter);
}
}


/*
   TDrawStandardWave
*/

/*
  Function: TDrawStandardWave.GetYPosition

  Description: Get y position
*/
public class TDrawStandardWave : TDrawWave {protected override int GetYPosition(int argYDivisions, int argGridHeight, int argDigitalSlotNum, double argYPlot, double argYRange, double argYOffset, double argCellularYMin, double argCellularYMax, int argTop){
double shiftedY = argYPlot + argYOffset;

  // Zero sits Math.Round(divisions / 2) divisions below the top, and higher values move up.
  // Example: top 100, height 800, 8 divisions, range 4, y 1 give 100 + 400 - 200 = 300. With 5
  // divisions, 2.5 rounds to even 2.
  return MiscUtils.TruncateDouble(argTop + Math.Round(argYDivisions / 2.0 )* argGridHeight / argYDivisions - 
    MiscUtils.TruncateDouble(shiftedY / argYRange * argGridHeight));
}
};



/*
   TDrawPoleZeroStandardWave
*/

public class TDrawPoleZeroStandardWave : TDrawStandardWave{
/*
  Function: TDrawPoleZeroStandardWave.SetPenWidth

  Description: Set Pen Width
*/
protected override  void SetPenWidth(SDFInterfaces.IPlottedWave argWave, SDFInterfaces.IPainter painter){
  // Pole-zero markers use heavier pens: 30 or 20 times XScaleFactor instead of 20 or 10.
  if (argWave == argWave.GetProperty_ParentChart().GetProperty_ActiveWave() || argWave.GetProperty_ParentChart().GetProperty_DocumentOptions().GetProperty_BoldWaves())
    painter.SetPenWidth((int)Math.Round(30 * painter.GetProperty_XScaleFactor()));
  else
    painter.SetPenWidth((int)Math.Round(20 * painter.GetProperty_XScaleFactor()));
}

/*
  Function: TDrawPoleZeroStandardWave.DrawWaveData

  Description: Draw the wave
*/
protected override  void DrawWaveData(SDFInterfaces.IPlottedWave argWave, List <TPoint> d,  int startIndex, int endIndex, SDFInterfaces.IPainter painter, int zeroXPos, int zeroYPos)
  {

  if (startIndex > endIndex) return;
  
  // Every point of the given range is marked; the multi-trace split calls this again for
  // each trace.
  for (int i = startIndex; i <= endIndex; ++i)
    DrawPZwaveData(argWave.GetProperty_Name(), d[i].X, d[i].Y, painter);
}

};

/*
   TDrawHistogramStandardWave
*/

public class TDrawHistogramStandardWave : TDrawStandardWave {
/*
  Function: TDrawHistogramStandardWave.DrawWaveData

  Description: Draw the wave
*/
protected override  void DrawWaveData(SDFInterfaces.IPlottedWave argWave, List<TPoint> d, int startIndex, int endIndex, SDFInterfaces.IPainter painter, int zeroXPos, int zeroYPos){
TRect bRect;
uint brushColor;
  
  // Each bar spans from one point's X to the next point's X, so at least two points are needed and
  // the last point gets no bar.
  if (startIndex >= endIndex) 
    return;
    
  // SetBrushColor returns the previous brush, which is restored afterwards; bars are filled in the
  // wave's pen color down to zeroYPos.
  brushColor = painter.SetBrushColor(painter.GetPenColor());
  for (int i = startIndex; i < endIndex; ++i){
    bRect.Left = d[i].X;
    bRect.Top = d[i].Y;
    bRect.Right = d[i+1].X;
    bRect.Bottom = zeroYPos;
    painter.DoFillRect(bRect);
  }
  painter.SetBrushColor(brushColor);
  // Filtered waves get no outline; other waves are outlined in a darkened pen color, and the
  // previous pen color is restored after the outlines.
  if (!argWave.GetProperty_Filtered() ) {
    uint penColor = painter.SetPenColor(MiscUtils.DarkenColor(painter.GetPenColor()));
    for (int i = startIndex; i < endIndex; ++i ){
      bRect.Left = d[i].X;
      bRect.Top = d[i].Y;
      bRect.Right = d[i+1].X;
      bRect.Bottom = zeroYPos;
      painter.DrawRect(bRect, 0);
    }
    painter.SetPenColor(penColor);
  }
}

};
} // namespace SimView
