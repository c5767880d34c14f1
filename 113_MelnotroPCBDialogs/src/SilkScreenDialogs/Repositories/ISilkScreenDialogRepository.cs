/*
 * Three calls for the silk screen dialog: Initialize takes its view model, ApplyChanges the
 * settings model, and ChangeUnits takes no arguments.
 */
using Melnotro.PCB.Dialogs.SilkScreenDialogs.Models;
using Melnotro.PCB.Dialogs.SilkScreenDialogs.ViewModels;

namespace Melnotro.PCB.Dialogs.SilkScreenDialogs.Repositories
{
    public interface ISilkScreenDialogRepository
    {
        void ApplyChanges(ISilkScreenSettingsModel model);
        void Initialize(SilkScreenDialogViewModel model);
        void ChangeUnits();
    }
}
