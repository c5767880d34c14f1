namespace Melnotro.Edp.UI.Controls
{
    /// <summary>
    /// Plain data for one footprint row; both fields start as empty strings so bindings never see
    /// null.
    /// </summary>
    public class PcbFootprintData
    {
        public string Name = "";
        public string Description = "";
        public Melnotro.Edp.UI.Classes.PreviewInfo PcbPreviewModel;
        public string PinMap;
        public string Guid;
        public Melnotro.Controls.Wpf.ObservableCollectionEx<string> SelectedPins;
    }
}
