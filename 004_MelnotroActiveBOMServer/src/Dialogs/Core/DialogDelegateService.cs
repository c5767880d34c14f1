/*
 * A scripted IDialogService that answers dialogs from registered delegates instead of showing
 * windows. Modal-window answers are keyed by view-model type, and task-dialog answers use a single
 * slot. Each answer is used up by the dialog it answers, and showing a dialog with nothing
 * registered throws. The options of the last task dialog are kept for inspection.
 */
using static Melnotro.ActiveBOM.Server.Common.TaskDialog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ActiveBOM.Server.Dialogs.Core
{
    using Options = Melnotro.ActiveBOM.Server.Common.TaskDialog.Options;

    public class DialogDelegateService : IDialogService
    {
        public Options LastTaskDialog { get; private set; }
        private Func<Options, SelectionOption> onNextTaskDialog;
        private readonly Dictionary<Type, Func<object, bool?>> viewModelsRelatedMocks
            = new Dictionary<Type, Func<object, bool?>>();

        public void ResetLastTaskDialog()
        {
            LastTaskDialog = null;
        }

        public void OnNextDialog<TViewModel>(Func<TViewModel, bool?> mockFunc)
        {
            var mockType = typeof(TViewModel);
            // Registering again for the same type replaces the earlier answer.
            viewModelsRelatedMocks[mockType] = (o) => mockFunc((TViewModel)o);
        }


        public void OnNextTaskDialogChoose(string buttonTitle)
        {
            // With a null title the dialog returns null; otherwise First throws if no command
            // button has that visible title.
            OnNextTaskDialog(oo => buttonTitle == null ? null : oo.CommandButtons.First(btn => btn.VisibleTitle() == buttonTitle));
        }

        public void OnNextTaskDialog(Func<Options, SelectionOption> buttonSelector)
        {
            onNextTaskDialog = buttonSelector;
        }

        bool? IDialogService.ShowModalWindowFor(object viewModel)
        {
            var modelType = viewModel.GetType();

            // The lookup uses the exact runtime type, so an answer registered for a base type or
            // an interface does not match.
            if (!viewModelsRelatedMocks.TryGetValue(modelType, out var mock))
            {
                throw new InvalidOperationException($"No mock defined for {modelType}");
            }

            viewModelsRelatedMocks.Remove(modelType);

            return mock(viewModel);
        }

        SelectionOption IDialogService.ShowTaskDialog(Options options)
        {
            if (onNextTaskDialog is null)
            {
                throw new InvalidOperationException("OnNextTaskDialog mock delegate has not been defined");
            }

            LastTaskDialog = options;
            var result = onNextTaskDialog?.Invoke(options);
            onNextTaskDialog = null;
            return result;
        }
    }
}
