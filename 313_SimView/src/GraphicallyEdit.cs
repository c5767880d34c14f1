/*
 * Maps each viewable-primitive id to an editor object that knows how to hit-test and manipulate
 * that kind of primitive, and runs one editing pass for a click on a graphical view. The base
 * editor gives defaults: a popup-menu choice by primitive id, a bounding-rectangle hit test, and
 * mostly empty handlers that derived editors override. For each click, TGraphicalPrimitiveEditor
 * reads the view's last clicked point once and finds the editable primitive there. It then pushes
 * and clears the status bar and takes that primitive's editor from the table. Finally it
 * hit-tests, dispatches to zoom, drag, move or modify, and pops the status bar again.
 */
using System.Linq;
using rt_basic;
using SDFInterfaces;
using BasicTypes;

namespace SimView
{
	/// <summary>
	/// GraphicallyEdit
	/// </summary>
	public static class GraphicallyEdit
	{
		/// <summary>
		/// Collection of graphically edit primitives.
		/// </summary>
		public static readonly TGraphicallyEditPrimitive[] GvEditPrimitives;
		/// <summary>
		/// Runs once, before the table is first read, so every editor instance is shared by all
		/// clicks for the whole process lifetime.
		/// </summary>
		static GraphicallyEdit()
		{
			// The array has one slot per enum name and is indexed by the cast id, so each id value
			// must lie between zero and the name count minus one. Any id that can reach PreProcess
			// needs a non-null entry, because ProcessPrimitive calls the chosen editor without
			// checking it.
			GvEditPrimitives = new TGraphicallyEditPrimitive[ System.Enum.GetNames( typeof( TViewablePrimitiveId ) ).Length ];
			//vpi_nothing				
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_None] = (TGraphicallyEditPrimitive)null;
			//vpi_chart					
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardChart] = new TGraphicallyEditStandardChart();
			//vpi_cellular_chart			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularChart] = new TGraphicallyEditCellularChart();
			//vpi_table_chart
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_TableChart] = new TGraphicallyEditTableChart();
			//vpi_smoke_measurement_chart			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_MeasTableChart] = new TGraphicallyEditMeasTableChart();
			//vpi_smoke_sensitivity_chart			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_SensTableChart] = new TGraphicallyEditSensTableChart();
			//vpi_smoke_chart
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_SmokeTableChart] = new TGraphicallyEditSmokeTableChart();
			//vpi_plot					
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardPlot] = new TGraphicallyEditStandardPlot();
			//vpi_cellular_plot			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularPlot] = new TGraphicallyEditCellularPlot();
			//vpi_wave					
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardWave] = new TGraphicallyEditStandardWave();
			//vpi_cellular_wave			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularWave] = new TGraphicallyEditCellularWave();
			//vpi_poleZero_wave			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_PoleZeroStandardWave] = new TGraphicallyEditPoleZeroStandardWave();
			//vpi_poleZero_cellular_wave	
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_PoleZeroCellularWave] = new TGraphicallyEditPoleZeroCellularWave();
			//vpi_table_wave
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_TableWave] = new TGraphicallyEditTableWave();
			//vpi_wave_legend			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_WaveLegend] = new TGraphicallyEditWaveLegend();
			//vpi_wave_label				
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_WaveLabel] = new TGraphicallyEditWaveLabel();
			//vpi_scroll_arrow			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_ScrollArrow] = new TGraphicallyEditScrollArrow();
			//vpi_selection_button		
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_SelectionButton] = new TGraphicallyEditSelectionButton();
			//vpi_chart_title			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_ChartTitle] = new TGraphicallyEditChartTitle();
			//vpi_plot_title				
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_PlotTitle] = new TGraphicallyEditPlotTitle();
			//vpi_measurement_cursor		
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardMeasurementCursor] = new TGraphicallyEditStandardMeasurementCursor();
			//vpi_measurement_cursor_data
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_MeasurementCursorData] = new TGraphicallyEditMeasurementCursorData();
			//vpi_cellular_measurement_cursor	
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularMeasurementCursor] = new TGraphicallyEditCellularMeasurementCursor();
			//vpi_grid_area				
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardGridArea] = new TGraphicallyEditStandardGridArea();
			//vpi_cellular_grid_area		
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularGridArea] = new TGraphicallyEditCellularGridArea();
			//vpi_grid_lines				
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardGridlines] = new TGraphicallyEditStandardGridLines();
			//vpi_cellular_grid_lines		
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularGridlines] = new TGraphicallyEditCellularGridLines();
			//vpi_x_axis					
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardXAxis] = new TGraphicallyEditStandardXAxis();
			//vpi_cellular_x_axis			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularXAxis] = new TGraphicallyEditCellularXAxis();
			//vpi_y_axis					
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardYAxis] = new TGraphicallyEditStandardYAxis();
			//vpi_cellular_y_axis			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularYAxis] = new TGraphicallyEditCellularYAxis();
			//vpi_histogram_wave			
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_HistogramStandardWave] = new TGraphicallyEditHistogramStandardWave();
			//vpi_histogram_cellular_wave	
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_HistogramCellularWave] = new TGraphicallyEditHistogramCellularWave();
			//vpi_digital_wave		
			GvEditPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_DigitalWave] = new TGraphicallyEditDigitalWave();
		}
	}

	/// <summary>
	/// TGraphicallyEditPrimitive
	/// </summary>
	// This is the base class which provides stub methods that may be overridden.
	public class TGraphicallyEditPrimitive : TAbstractObjectWithRefCounting, SDFInterfaces.IGraphicallyEditPrimitive
	{
		/// <summary>
		/// Chooses the menu from the primitive's own id, not from the editor's type, so every
		/// editor that keeps this version answers the same for the same primitive. Ids not listed
		/// fall to pmNone: None, MeasTableChart, SensTableChart, SmokeTableChart and
		/// MeasurementCursorData.
		/// </summary>
		public virtual TPopupMenuType GetProperty_PopUpMenuType(IPrimitive argPrimitive)
		{
			switch ( argPrimitive.GetProperty_ViewablePrimitiveId() )
			{
			case TViewablePrimitiveId.eViewablePrimitive_ChartTitle:
			case TViewablePrimitiveId.eViewablePrimitive_WaveLegend:
			case TViewablePrimitiveId.eViewablePrimitive_PlotTitle:
			case TViewablePrimitiveId.eViewablePrimitive_ScrollArrow:
			case TViewablePrimitiveId.eViewablePrimitive_SelectionButton:
			case TViewablePrimitiveId.eViewablePrimitive_StandardChart:
			case TViewablePrimitiveId.eViewablePrimitive_StandardPlot:
			case TViewablePrimitiveId.eViewablePrimitive_StandardGridArea:
			case TViewablePrimitiveId.eViewablePrimitive_StandardGridlines:
			case TViewablePrimitiveId.eViewablePrimitive_CellularChart:
			case TViewablePrimitiveId.eViewablePrimitive_CellularPlot:
			case TViewablePrimitiveId.eViewablePrimitive_CellularGridArea:
			case TViewablePrimitiveId.eViewablePrimitive_CellularGridlines:
				{
					return TPopupMenuType.pmChart;
				}
			case TViewablePrimitiveId.eViewablePrimitive_WaveLabel:
			case TViewablePrimitiveId.eViewablePrimitive_StandardWave:
			case TViewablePrimitiveId.eViewablePrimitive_CellularWave:
			case TViewablePrimitiveId.eViewablePrimitive_PoleZeroStandardWave:
			case TViewablePrimitiveId.eViewablePrimitive_PoleZeroCellularWave:
			case TViewablePrimitiveId.eViewablePrimitive_HistogramStandardWave:
			case TViewablePrimitiveId.eViewablePrimitive_HistogramCellularWave:
			case TViewablePrimitiveId.eViewablePrimitive_DigitalWave:
				{
					return TPopupMenuType.pmWaveLabel;
				}
			case TViewablePrimitiveId.eViewablePrimitive_StandardMeasurementCursor:
			case TViewablePrimitiveId.eViewablePrimitive_CellularMeasurementCursor:
				{
					return TPopupMenuType.pmMeasurementCursor;
				}
			case TViewablePrimitiveId.eViewablePrimitive_StandardXAxis:
			case TViewablePrimitiveId.eViewablePrimitive_CellularXAxis:
				{
					return TPopupMenuType.pmXAxis;
				}
			case TViewablePrimitiveId.eViewablePrimitive_StandardYAxis:
			case TViewablePrimitiveId.eViewablePrimitive_CellularYAxis:
				{
					return TPopupMenuType.pmYAxis;
				}
			case TViewablePrimitiveId.eViewablePrimitive_TableChart:
				{
					return TPopupMenuType.pmTableChart;
				}
			case TViewablePrimitiveId.eViewablePrimitive_TableWave:
				{
					return TPopupMenuType.pmTableWave;
				}
			default:
				{
					return TPopupMenuType.pmNone;
				}
			}
		}
		/// <summary>
		/// Returns only Hit or Fail. ProcessPrimitive acts only on the zoom, drag, move and resize
		/// results, so an editor that keeps this version is never zoomed, dragged, moved or
		/// modified.
		/// </summary>
		public virtual THitTestResult GetState_HitTest(IPrimitive argPrimitive, int x, int y)
		{
			if (Utils.PtInRect(argPrimitive.GetProperty_BoundingRect(), TPointHelper.Create(x, y)))
			{
				return THitTestResult.eHitTest_Hit;
			}
			return THitTestResult.eHitTest_Fail;
		}
		/// <summary>
		/// Both filters must pass: the primitive's id must be in the requested set, and the virtual
		/// hit test must give anything other than Fail. An override that returns Drag therefore
		/// also counts as a hit here.
		/// </summary>
		public virtual IPrimitive GetState_HitPrimitive(IPrimitive argPrimitive, int x, int y, TViewablePrimitiveSetReference.Data argPrimSet, ISDFGraphicalView argGraphicalView)
		{
			if ( !argPrimSet.GetValues().Contains( argPrimitive.GetProperty_ViewablePrimitiveId() ) )
			{
				return (IPrimitive)null;
			}
			if (GetState_HitTest(argPrimitive, x, y) == THitTestResult.eHitTest_Fail)
			{
				return (IPrimitive)null;
			}
			return argPrimitive;
		}
		/// <summary>
		/// An empty string means no hint text for the primitive.
		/// </summary>
		public virtual string GetState_Hint(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
		{
			return "";
		}
		/// <summary>
		/// The highlight hooks do nothing in the base class; drag and left-click highlighting reach
		/// them through virtual calls.
		/// </summary>
		public virtual void SetAndShowNotHigh(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
		{

		}
		public virtual void SetAndShowHigh(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
		{

		}
		/// <summary>
		/// Drag highlighting falls back to the ordinary highlight unless a derived editor gives it
		/// its own look.
		/// </summary>
		public virtual void SetAndShowHighOnDrag(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
		{
			SetAndShowHigh ( argPrimitive, argGraphicalView );
		}
		public virtual void EditProperties(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
		{

		}
		/// <summary>
		/// A left click only highlights, through the virtual SetAndShowHigh, so overriding that
		/// method changes click behaviour too.
		/// </summary>
		public virtual void HandleLeftClick(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
		{
			SetAndShowHigh(argPrimitive, argGraphicalView);
		}
		public virtual void HandleMouseEnter(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
		{

		}
		public virtual void HandleMouseOver(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
		{

		}
		/// <summary>
		/// Blanks the same three status-bar fields that PreProcess clears, so text set while
		/// hovering does not remain after the pointer leaves.
		/// </summary>
		public virtual void HandleMouseLeave(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
		{
			DXP.Utils.StatusBarSetState( (int)TStatusBarType.compatible_text, "");
			DXP.Utils.StatusBarSetState( (int)TStatusBarType.compatible_text_ansi, "");
			DXP.Utils.StatusBarSetState( (int)TStatusBarType.x, "");
		}
		/// <summary>
		/// The manipulation hooks receive the click point captured when the editor pass was built,
		/// and they do nothing here.
		/// </summary>
		public virtual void DragPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
		{

		}
		public virtual void ZoomPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
		{

		}
		public virtual void MovePrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
		{

		}
		public virtual void ModifyPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
		{

		}
	}

	/// <summary>
	/// GraphicalPrimitiveEditorFunctions
	/// </summary>
	public static class GraphicalPrimitiveEditorFunctions
	{
		/// <summary>
		/// A new editor object is built for each call, so the click coordinates it reads are those
		/// the view holds at this moment.
		/// </summary>
		public static void DoChangePrimitiveGraphically(SDFInterfaces.ISDFGraphicalView argView, TShiftState argShiftState)
		{
			SimView.TGraphicalPrimitiveEditor graphicalPrimitiveEditor = new SimView.TGraphicalPrimitiveEditor(argView, argShiftState);
			graphicalPrimitiveEditor.Run();
		}
	}

	/// <summary>
	/// TGraphicalPrimitiveEditor
	/// </summary>
	public class TGraphicalPrimitiveEditor
	{
		private ISDFGraphicalView view;
		private TShiftState shift;
		/// <summary>
		/// Null until PreProcess looks it up from the table by the hit primitive's id; Run resets
		/// it to null first.
		/// </summary>
		private TGraphicallyEditPrimitive graphicalEditor;
		/// <summary>
		/// Copied once in the constructor, so every step of one pass uses the same point even if
		/// the view's last-click values change meanwhile.
		/// </summary>
		private int clickedX;
		private int clickedY;

		/// <summary>
		/// The four wrappers ignore a null primitive and pass the stored click point and view on to
		/// the chosen editor.
		/// </summary>
		private void ZoomPrimitive(IPrimitive p)
		{
			if (p == null )
			{
				return;
			}
			graphicalEditor.ZoomPrimitive(p, clickedX, clickedY, view);
		} //end ZoomPrimitive

		private void MovePrimitive(IPrimitive p)
		{
			if (p == null )
			{
				return;
			}
			graphicalEditor.MovePrimitive(p, clickedX, clickedY, view);
		} //end MovePrimitive

		/// <summary>
		/// Highlighting comes before the drag itself, so the primitive is shown as selected while
		/// the drag handler runs.
		/// </summary>
		private void DragPrimitive(IPrimitive p)
		{
			if (p == null )
			{
				return;
			}
			graphicalEditor.SetAndShowHighOnDrag(p, view);
			graphicalEditor.DragPrimitive(p, clickedX, clickedY, view);
		} //end DragPrimitive

		private void ModifyPrimitive(IPrimitive p)
		{
			if (p == null )
			{
				return;
			}
			graphicalEditor.ModifyPrimitive(p, clickedX, clickedY, view);
		} //end ModifyPrimitive

		/// <summary>
		/// Saves the current status bar on a stack and clears three fields; PostProcess pops it, so
		/// the two calls must stay paired. With no primitive, the editor stays null, and
		/// ProcessPrimitive returns before it uses the editor.
		/// </summary>
		private void PreProcess(IPrimitive p)
		{
			DXP.Utils.StatusBarPushStatus();
			DXP.Utils.StatusBarSetState( (int)TStatusBarType.compatible_text, "");
			DXP.Utils.StatusBarSetState( (int)TStatusBarType.compatible_text_ansi, "");
			DXP.Utils.StatusBarSetState( (int)TStatusBarType.x, "");
			if (p != null)  
			{
				graphicalEditor = GraphicallyEdit.GvEditPrimitives[(int) p.GetProperty_ViewablePrimitiveId() ];
			}
		} //end PreProcess

		/// <summary>
		/// Restores the status bar pushed in PreProcess; Run calls this even when no primitive was
		/// found, keeping the push and pop balanced.
		/// </summary>
		private void PostProcess(IPrimitive p)
		{
			DXP.Utils.StatusBarPopStatus();
		} //end PostProcess

		/// <summary>
		/// Only four hit results lead to an action. For example, the base hit test returns Hit for
		/// a point inside the bounding rectangle, which falls to the default branch and does
		/// nothing.
		/// </summary>
		private void ProcessPrimitive(IPrimitive p)
		{
			if ( p == null )
			{
				return;
			}
			THitTestResult hitTestResult = graphicalEditor.GetState_HitTest ( p,clickedX, clickedY);
			switch ( hitTestResult )
			{
			default:
				{
					return;
				}
			case THitTestResult.eHitTest_Zoom_Window:
				{
					this.ZoomPrimitive(p);
					return;
				}
			case THitTestResult.eHitTest_Drag:
				{
					this.DragPrimitive(p);
					return;
				}
			case THitTestResult.eHitTest_Move_Horizontal:
				{
					this.MovePrimitive(p);
					return;
				}
			case THitTestResult.eHitTest_Resize_Vertical:
				{
					this.ModifyPrimitive(p);
					return;
				}
			}
		} //end ProcessPrimitive

		/// <summary>
		/// Asks the view for any editable primitive under the point, not only for waves; the result
		/// may be null when nothing is there.
		/// </summary>
		private IPrimitive GetHitPrimitive()
		{
			IPrimitive returnValue;
			//Need to find all primitives because we may have clicked on a waveless primitive.
			returnValue = view.GetEditablePrimitiveAtXY(clickedX, clickedY);
			return returnValue;
		} //end GetHitPrimitive

		/// <summary>
		/// Steps run in a fixed order: find the primitive, choose the editor, act, then restore the
		/// status bar. Resetting the editor first keeps a reused object from acting with an editor
		/// chosen for an earlier primitive.
		/// </summary>
		public void Run()
		{
			graphicalEditor = null;
			IPrimitive p = this.GetHitPrimitive();
			this.PreProcess(p);
			this.ProcessPrimitive(p);
			this.PostProcess(p);
		} //end Run
 
		/// <summary>
		/// The shift state is stored, but none of the steps above read it.
		/// </summary>
		public TGraphicalPrimitiveEditor(ISDFGraphicalView argView, TShiftState argShiftState)
		{
			view = argView;
			shift = argShiftState;
			graphicalEditor = null;
			clickedX = view.GetProperty_LastClickedX();
			clickedY = view.GetProperty_LastClickedY();
		}
	}
}
