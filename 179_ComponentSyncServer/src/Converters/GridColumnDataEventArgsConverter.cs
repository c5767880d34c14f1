using ComponentSync.Server.ViewModels.Preview;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Grid;

namespace ComponentSync.Server.Converters;

public class GridColumnDataEventArgsConverter : EventArgsConverterBase<GridColumnDataEventArgs>
{
    #region Methods

    #region Protected methods

    /// <summary>
    /// The sender must be an Melnotro grid and the row a ComponentViewModel, otherwise the casts
    /// throw.
    /// </summary>
    protected override object Convert(object sender, GridColumnDataEventArgs args)
    {
        var grid = (Melnotro.Controls.Wpf.Grid)sender;

        // The row is looked up by its list source index, not by visible position, so sorting and
        // filtering do not change it.
        return new UnboundDataEventArgs(
            args,
            (ComponentViewModel)grid.GetRowByListIndex(args.ListSourceRowIndex));
    }

    #endregion

    #endregion
}
