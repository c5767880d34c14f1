using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    /// <summary>
    /// Represents a view model for a <see cref="LayerModel"/>.
    /// </summary>
    public class LayerViewModel : LayerViewModelBase<LayerModel>, ILayerSelectorItem
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerViewModel"/> class with the specified source.
        /// </summary>
        /// <param name="model">An instance of a <see cref="LayerModel"/>.</param>
        public LayerViewModel(LayerModel model)
            : base(model)
        { }

        #endregion

        #region Properties

        /// <summary>
        /// A new brush is built from the model colour on every read, so the brush always reflects
        /// the current model value.
        /// </summary>
        public Brush Color
        {
            get { return new SolidColorBrush(PcbHelper.PcbToWpfColor(Model.Color)); }
        }

        public string Name
        {
            get { return Model.Name; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Display text comes from the model.
        /// </summary>
        public override string ToString() => Model.ToString();

        #endregion
    }
}
