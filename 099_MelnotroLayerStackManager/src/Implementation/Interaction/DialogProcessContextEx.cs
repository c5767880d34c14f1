using Melnotro.Infrastructure.Interactivity.Confirmation;

namespace Melnotro.LayerStackManager.Implementation.Interaction
{
    /// <summary>
    /// A question whose buttons carry their own captions: each available result comes with the text
    /// of its button. Result stays null when the dialog is closed without one.
    /// </summary>
    public class DialogProcessContextEx
    {
        public DialogProcessContextEx(string displayName, string description, DialogProcessResult? defaultDialogResult,
            params Tuple<DialogProcessResult, string>[] availableDialogResults)
        {
            DisplayName = displayName;
            Description = description;
            DefaultDialogResult = defaultDialogResult;
            AvailableDialogResults = availableDialogResults;
        }

        public string DisplayName { get; }
        public string Description { get; }
        public DialogProcessResult? DefaultDialogResult { get; }
        public Tuple<DialogProcessResult, string>[] AvailableDialogResults { get; }
        public DialogProcessResult? Result { get; set; }
    }
}
