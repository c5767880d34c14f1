/*
 * Chart series view models that each hold an array of argument-value points, a selection flag and
 * the chart they belong to. Both the points and the selection are assigned through the base Set
 * helper. Bound series also keep the line series they belong to. The three concrete bound classes
 * only pass their arguments through and differ by type alone.
 */
using Melnotro.Controls.Wpf;

using System.Collections.Generic;
using System.Linq;

namespace SIAnalyzer.UI.ViewModels.Charting
{
    public abstract class ArgumentValueSeriesBase : NotifyPropertyChangedBase
    {
        private bool isSelected;
        private ArgumentValuePoint[] dataSeries;

        #region Constructors...

        protected ArgumentValueSeriesBase(ChartViewModel parent, IEnumerable<ArgumentValuePoint> dataSeries)
        {
            Parent = parent;
            // ToArray copies the sequence once, so later changes to the source enumerable do not
            // reach the series. A null sequence throws here.
            DataSeries = dataSeries.ToArray();
        }

        #endregion Constructors...


        #region NotifyPropertyChangedBase implementation...

       
        public ArgumentValuePoint[] DataSeries
        {
            get => dataSeries;
            // Only derived classes can replace the whole point array.
            protected set => Set(ref dataSeries, value);
        }

        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value);
        }

        #endregion NotifyPropertyChangedBase implementation...

        public ChartViewModel Parent { get; }
    }

    public class BoundSeriesModel : ArgumentValueSeriesBase
    {
        /// <summary>
        /// The line series whose bound this series draws.
        /// </summary>
        public LineSeriesModel Owner { get; }

        #region Constructors...

        /// <summary>
        /// The parent must be a losses chart, which the base stores as a plain ChartViewModel.
        /// </summary>
        public BoundSeriesModel(LossesChartViewModel parent, LineSeriesModel owner, IEnumerable<ArgumentValuePoint> dataSeries) : base(parent, dataSeries)
        {
            Owner = owner;
        }

        #endregion Constructors...
    }

    #region Concrete bound models...

    public class LowerBoundLineSeriesModel : BoundSeriesModel
    {
        public LowerBoundLineSeriesModel(LossesChartViewModel parent, LineSeriesModel owner, IEnumerable<ArgumentValuePoint> dataSeries) : base(parent, owner, dataSeries) { }
    }

    public class UpperBoundAreaSeriesModel : BoundSeriesModel
    {
        public UpperBoundAreaSeriesModel(LossesChartViewModel parent, LineSeriesModel owner, IEnumerable<ArgumentValuePoint> dataSeries) : base(parent, owner, dataSeries) { }
    }

    public class UpperBoundLineSeriesModel : BoundSeriesModel
    {
        public UpperBoundLineSeriesModel(LossesChartViewModel parent, LineSeriesModel owner, IEnumerable<ArgumentValuePoint> dataSeries) : base(parent, owner, dataSeries) { }
    }

    #endregion Concrete bound models...

}
