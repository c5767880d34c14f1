/*
 * Shows a message box built from a dialog process context and writes the user's choice back into
 * that context. Run calls GetDefaultButton and GetAvailableButtons, which turn the context's
 * DialogProcessResult values into DialogButtons through one shared conversion. It then shows the
 * box and maps the returned DialogResult back to a DialogProcessResult stored in Context.Result.
 */
using System.Collections.Generic;
using System.Windows;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Wpf.Interactivity;
using MessageBox = Melnotro.Controls.Wpf.Dialogs.MessageBox;

namespace Melnotro.LayerStackManager.Module.DxpIntegration
{
    public class DxpDialogProcess(DialogProcessContext context, IDIContainer container) : InteractiveProcessBase<DialogProcessContext>(context, container)
    {
        public override void Run()
        {
            // The returned DialogResult is mapped case by case onto the DialogProcessResult of the
            // same name; for example, Retry becomes Retry.
            DialogResult dialogResult = MessageBox.Show(Context.DisplayName, Context.Description, GetDefaultButton(), MessageBoxImage.Information, GetAvailableButtons());
            switch (dialogResult)
            {
                case DialogResult.OK:
                    Context.Result = DialogProcessResult.OK;
                    break;
                case DialogResult.Yes:
                    Context.Result = DialogProcessResult.Yes;
                    break;
                case DialogResult.No:
                    Context.Result = DialogProcessResult.No;
                    break;
                case DialogResult.Cancel:
                    Context.Result = DialogProcessResult.Cancel;
                    break;
                case DialogResult.Retry:
                    Context.Result = DialogProcessResult.Retry;
                    break;
                case DialogResult.Ignore:
                    Context.Result = DialogProcessResult.Ignore;
                    break;
                // Any result not listed above leaves Context.Result unchanged instead of
                // overwriting it.
                default:
                    return;
            }
        }

        private DialogButtons GetDefaultButton()
        {
            return ConvertDialogResultToDialogButton(Context.DefaultDialogResult);
        }

        private DialogButtons[] GetAvailableButtons()
        {
            // When no available results are given, whether null or empty, the box falls back to a
            // single OK button.
            if(Context.AvailableDialogResults == null || Context.AvailableDialogResults.Length == 0)
            {
                return new[] { DialogButtons.OK };
            }

            // Each requested result becomes one button, in the same order. Duplicates are kept,
            // and a None entry yields a DialogButtons.None entry.
            List<DialogButtons> availableButtons = [];
            foreach (DialogProcessResult dialogProcessResult in Context.AvailableDialogResults)
            {
                availableButtons.Add(ConvertDialogResultToDialogButton(dialogProcessResult));
            }

            return availableButtons.ToArray();
        }

        private DialogButtons ConvertDialogResultToDialogButton(DialogProcessResult? result)
        {
            // A null result, as when the context has no default, maps to DialogButtons.None.
            if (result == null)
            {
                return DialogButtons.None;
            }

            switch (result)
            {
                case DialogProcessResult.None:
                    return DialogButtons.None;
                case DialogProcessResult.OK:
                    return DialogButtons.OK;
                case DialogProcessResult.Yes:
                    return DialogButtons.Yes;
                case DialogProcessResult.No:
                    return DialogButtons.No;
                case DialogProcessResult.Cancel:
                    return DialogButtons.Cancel;
                case DialogProcessResult.Ignore:
                    return DialogButtons.Ignore;
                case DialogProcessResult.Retry:
                    return DialogButtons.Retry;
            }

            // Reached only for values outside the listed cases, which also map to None.
            return DialogButtons.None;
        }
    }
}
