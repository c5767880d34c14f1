/*
 * Defines three chart primitives: a wave label, a chart title and a measurement cursor. Each is a
 * TPrimitive that sets its primitiveId in its constructor and keeps its state behind
 * GetProperty_/SetProperty_ method pairs, and its C# properties forward to those methods. The
 * label and the title hold a reference to their owning wave or chart and hand it out as an
 * interface through Utils.Supports. The title reads its text from the chart on each call instead
 * of storing it. The cursor's viewable id depends on its wave's chart view, and Replicate copies a
 * cursor onto another wave. All three start invisible.
 */
using System;
using System.Numerics;
using Melnotro.Dxp.Interfaces;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;

namespace SimView
{
    /******************************************************************************
                                TWaveLabel
    ******************************************************************************/
    public class TWaveLabel : TPrimitive, SDFInterfaces.IWaveLabel
    {
        /// <summary>
        /// Concrete owning wave, set once by the constructor; callers only reach it as
        /// SDFInterfaces.IPlottedWave through GetProperty_ParentWave.
        /// </summary>
        private TPlottedWave    parentWave;
        private Boolean         visible;
        private Int32           waveIndex;

        public TWaveLabel(TPlottedWave argWave)
        {
            parentWave          =   argWave;
            primitiveId         =   BasicTypes.TPrimitiveId.ePrimitive_WaveLabel;
            visible             =   false;
            // A new label starts hidden and at index 0 until the owner assigns a position.
            waveIndex           =   0;
        }

        /// <summary>
        /// Passes the stored concrete wave to Utils.Supports to get its IPlottedWave interface, and
        /// returns whatever that call places in result.
        /// </summary>
        public SDFInterfaces.IPlottedWave GetProperty_ParentWave()
        {
            SDFInterfaces.IPlottedWave  result;
            Utils.Supports(this.parentWave, out result);
            return result;
        }

        public Boolean GetProperty_Visible()
        {
            return this.visible;
        }

        public void SetProperty_Visible(Boolean value)
        {
            this.visible = value;
        }

        public Int32 GetProperty_WaveIndex()
        {
            return this.waveIndex;
        }

        public void SetProperty_WaveIndex(Int32 value)
        {
            waveIndex = value;
        }


        //Property Implementations
        public Boolean Visible
        {
            get { return this.GetProperty_Visible(); }
            set { this.SetProperty_Visible(value); }
        }

        /// <summary>
        /// Forwards to the method pair, which accepts any Int32 without range checks.
        /// </summary>
        public Int32 WaveIndex
        {
            get { return this.GetProperty_WaveIndex(); }
            set { this.SetProperty_WaveIndex(value); }
        }
    }


    /******************************************************************************
                                    TChartTitle
    ******************************************************************************/
    public class TChartTitle : TPrimitive, SDFInterfaces.IChartTitle
    {
        /// <summary>
        /// Owning chart, set once by the constructor; it supplies both the interface returned by
        /// GetProperty_ParentChart and the title text.
        /// </summary>
        private TWaveChart parentChart;
        private Boolean visible;

        public TChartTitle(TWaveChart argChart)
        {
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_ChartTitle;
            parentChart = argChart;
            visible = false;
        }

        /// <summary>
        /// Gets the chart's interface through Utils.Supports, the same way TWaveLabel gets its
        /// parent wave.
        /// </summary>
        public SDFInterfaces.IChart GetProperty_ParentChart()
        {
            SDFInterfaces.IChart result;
            Utils.Supports(this.parentChart, out result);
            return result;
        }

        public Boolean GetProperty_Visible()
        {
            return this.visible;
        }

        public void SetProperty_Visible(Boolean value)
        {
            this.visible = value;
        }

        /// <summary>
        /// Reads the title from the parent chart each time, so a changed chart title shows without
        /// updating this object; this needs the constructor to have been given a non-null chart.
        /// </summary>
        public string GetProperty_TitleText()
        {
            return this.parentChart.GetProperty_Title();
        }
    }

    /******************************************************************************
                                    TMeasurementCursor
    ******************************************************************************/
    public class TMeasurementCursor : TPrimitive, SDFInterfaces.IMeasurementCursor
    {
        /// <summary>
        /// The integer positions and the double values are separate fields with separate setters,
        /// and nothing here keeps the two pairs in step.
        /// </summary>
        private int                     xPos;
        private int                     yPos;
        private double                  xVal;
        private double                  yVal;
        /// <summary>
        /// Single-character cursor name, 'a' by default.
        /// </summary>
        private char                    label;
        /// <summary>
        /// Attached wave, held only as an interface; it may be null, and
        /// GetProperty_ViewablePrimitiveId handles that case.
        /// </summary>
        private SDFInterfaces.IPlottedWave  wave;
        private Boolean                 selected;
        private Boolean                 visible;

        /// <summary>
        /// Returns the secondary id only when the wave exists, its parent chart exists and that
        /// chart's view is eGraphEditorView. A cursor with no wave, or whose wave has no chart,
        /// falls back to the standard id.
        /// </summary>
        public override BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId()
        {
            // For the graph view, we need the secondary cursor which is on the x axis next to the cursor
            if (this.wave != null &&
                this.wave.GetProperty_ParentChart() != null &&
                this.wave.GetProperty_ParentChart().GetProperty_View() == BasicTypes.TChartView.eGraphEditorView)
            {
                return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_SecondaryMeasurementCursor;
            }
            return BasicTypes.TViewablePrimitiveId.eViewablePrimitive_StandardMeasurementCursor;
        }

        public Int32 GetProperty_XPos()
        {
            return xPos;
        }

        public void SetProperty_XPos(Int32 value)
        {
            this.xPos = value;
        }

        public Int32 GetProperty_YPos()
        {
            return yPos;
        }

        public void SetProperty_YPos(Int32 value)
        {
            this.yPos = value;
        }

        public double GetProperty_XVal()
        {
            return this.xVal;
        }

        public void SetProperty_XVal(double value)
        {
            this.xVal = value;
        }

        public double GetProperty_YVal()
        {
            return this.yVal;
        }

        public void SetProperty_YVal(double value)
        {
            yVal = value;
        }

        public char GetProperty_Label()
        {
            return this.label;
        }

        public void SetProperty_Label(char value)
        {
            this.label = value;
        }

        public SDFInterfaces.IPlottedWave GetProperty_WaveInterface()
        {
            return this.wave;
        }

        public void SetProperty_WaveInterface(SDFInterfaces.IPlottedWave value)
        {
            this.wave = value;
        }

        public Boolean GetProperty_Selected()
        {
            return this.selected;
        }

        public void SetProperty_Selected(Boolean value)
        {
            this.selected = value;
        }

        public Boolean GetProperty_Visible()
        {
            return this.visible;
        }

        public void SetProperty_Visible(Boolean value)
        {
            this.visible = value;
        }

        /// <summary>
        /// Defaults: zero position and values, label 'a', no wave, not selected and hidden.
        /// </summary>
        public TMeasurementCursor()
        {
            primitiveId = BasicTypes.TPrimitiveId.ePrimitive_MeasurementCursor;

            xPos = 0;
            yPos = 0;
            xVal = 0;
            yVal = 0;
            label = 'a';
            wave = null;
            selected = false;
            visible = false;
        }

        /// <summary>
        /// Builds a new cursor with the same position, values, label, selection, visibility and
        /// BoundingRect, but attached to argWave instead of this cursor's wave. For example, cursor
        /// 'b' at XPos 120 on one wave, copied onto another wave, gives a 'b' cursor at XPos 120 on
        /// the new wave.
        /// </summary>
        public SDFInterfaces.IMeasurementCursor Replicate(SDFInterfaces.IPlottedWave argWave)
        {
            TMeasurementCursor result = new TMeasurementCursor();

            result.XPos = this.XPos;
            result.YPos = this.YPos;
            result.XVal = this.XVal;
            result.YVal = this.YVal;
            result.LabelChar = this.LabelChar;
            // The copy takes the new wave, so its viewable id follows argWave's chart view and not
            // the source wave's.
            result.Wave = argWave;
            result.Selected = this.Selected;
            result.Visible = this.Visible;
            // BoundingRect is inherited from TPrimitive; the constructor sets primitiveId, so only
            // the bounds need copying from the base.
            result.BoundingRect = this.BoundingRect;

            return result;
        }

        //Property Implementations
        public Int32 XPos
        {
            get { return this.GetProperty_XPos(); }
            set { this.SetProperty_XPos(value); }
        }

        public Int32 YPos
        {
            get { return this.GetProperty_YPos(); }
            set { this.SetProperty_YPos(value); }
        }

        public double XVal
        {
            get { return this.GetProperty_XVal(); }
            set { this.SetProperty_XVal(value); }
        }

        public double YVal
        {
            get { return this.GetProperty_YVal(); }
            set { this.SetProperty_YVal(value); }
        }

        /// <summary>
        /// Named LabelChar but backed by GetProperty_Label and SetProperty_Label.
        /// </summary>
        public char LabelChar
        {
            get { return this.GetProperty_Label(); }
            set { this.SetProperty_Label(value); }
        }

        /// <summary>
        /// Same field as GetProperty_WaveInterface; Replicate sets it through this property.
        /// </summary>
        public SDFInterfaces.IPlottedWave Wave
        {
            get { return this.GetProperty_WaveInterface(); }
            set { this.SetProperty_WaveInterface(value); }
        }

        public Boolean Selected
        {
            get { return this.GetProperty_Selected(); }
            set { this.SetProperty_Selected(value); }
        }

        public Boolean Visible
        {
            get { return this.GetProperty_Visible(); }
            set { this.SetProperty_Visible(value); }
        }
    }
}
