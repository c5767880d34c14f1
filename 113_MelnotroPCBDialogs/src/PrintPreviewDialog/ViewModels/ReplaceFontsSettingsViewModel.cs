using System.Runtime.CompilerServices;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels
{
    /// <summary>
    /// The advanced settings' stroke font replacement block: whether fonts are replaced and which
    /// replaces the default, serif and sans serif fonts (kept in the block, which the repository
    /// saves); turning replacement on or off is told to the pages.
    /// </summary>
    public class ReplaceFontsSettingsViewModel : BaseSettingsBlockViewModel<ReplaceFontsSettings>
    {
        public ReplaceFontsSettingsViewModel(ReplaceFontsSettings model, IPrintSettingsRepository repository, IPrintPreviewViewModelFactory factory)
            : base(model, repository, factory)
        {
        }

        public override bool IsValid => true;

        public bool EnableFontReplacement
        {
            get => Model.EnableFontReplacement;
            set
            {
                Model.EnableFontReplacement = value;
                RaisePropertyChanged();
                Factory.Messenger.Send(new FontReplacementChangedMessage(this, value));
            }
        }

        public bool ReplaceDefaultFont { get => Model.ReplaceDefaultFont; set => Write(() => Model.ReplaceDefaultFont = value); }

        public string DefaultFont { get => Model.DefaultFont; set => Write(() => Model.DefaultFont = value); }

        public bool ReplaceSerifFont { get => Model.ReplaceSerifFont; set => Write(() => Model.ReplaceSerifFont = value); }

        public string SerifFont { get => Model.SerifFont; set => Write(() => Model.SerifFont = value); }

        public bool ReplaceSansSerifFont { get => Model.ReplaceSansSerifFont; set => Write(() => Model.ReplaceSansSerifFont = value); }

        public string SansSerifFont { get => Model.SansSerifFont; set => Write(() => Model.SansSerifFont = value); }

        private void Write(System.Action write, [CallerMemberName] string propertyName = null)
        {
            write();
            RaisePropertyChanged(propertyName);
        }
    }
}
