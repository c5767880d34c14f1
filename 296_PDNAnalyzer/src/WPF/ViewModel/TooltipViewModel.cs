using PDNA.DataModel;
using PDNA.DataModel.Config;
using System.Collections.Generic;

namespace PDNAnalyzer.WPF.ViewModel
{
    /// <summary>
    /// ViewModel for viewing simulation results (available both during and after simulation)
    /// </summary>
    public class TooltipViewModel : ViewModelBase
    {
        /// <summary>
        /// Keyed values shown on the tooltip; the keys become the labels, so renaming a key changes
        /// what the user sees.
        /// </summary>
        public Dictionary<string, object> ResultData { get; set; }
        public Dictionary<string, object> CustomProperties { get; set; }
        
        /// <summary>
        /// Use this property to store some message on the tooltip panel (to guide user, for examples: waiting for mouse click...)
        /// </summary>
        public string Message { get; set; }
    }
    
    /// <summary>
    /// Element tooltips also carry per-terminal rows beyond the shared result and property maps.
    /// </summary>
    public class ElementTooltipViewModel : TooltipViewModel
    {
        public List<PDNAnalyzer.WPF.Dialogs.TerminalDataItem> TerminalsData { get; set; }
    }
    public class NetTooltipViewModel : TooltipViewModel { }
    public class NetworkTooltipViewModel : TooltipViewModel { }
}
