using System;
using Melnotro.Plugins.ReuseTopology.PcbPrimitives;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Repositories
{
    /// <summary>
    /// A selection analysis that failed, with why; for a pin with no match, the component and pad
    /// that have none (the error dialog names the pad and its link highlights it on the board).
    /// </summary>
    internal class AnalyzeSelectionException : Exception
    {
        public AnalyzeSelectionException(AnalyzeSelectionErrorType errorType, PcbComponent component, PcbPad pad)
            : base(errorType.ToString())
        {
            ErrorType = errorType;
            Component = component;
            Pad = pad;
        }

        public AnalyzeSelectionErrorType ErrorType { get; }

        public PcbComponent Component { get; }

        public PcbPad Pad { get; }

        /// <summary>The pad as "designator-pad name", e.g. "U1-3"; empty without a pad.</summary>
        public string GetNoMatchedPadString() => Pad == null ? string.Empty : $"{Component?.Name ?? Pad.Component?.Name}-{Pad.Name}";

        /// <summary>
        /// Selects the pad alone and zooms the board's view onto it.
        /// </summary>
        public void HighlightPad()
        {
            var pad = Pad?.Primitive;
            if (pad == null)
                return;
            var board = pad.GetState_Board();
            board?.SelectedObjects_Clear();
            pad.SetState_Selected(true);
            const string zoom = "PCB:Zoom", parameters = "Action=Selected";
            (DXP.GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)
                ?.SendMessage(new System.Text.StringBuilder(zoom), new System.Text.StringBuilder(parameters), parameters.Length, DXP.GlobalVars.Client.GetCurrentView());
        }
    }
}
