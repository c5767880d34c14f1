/*
 * Runs the interactive dialog process by wrapping the process context in a DialogProcessExView and
 * showing it.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf.Interactivity;
using Melnotro.LayerStackManager.Implementation.Interaction;
using Melnotro.LayerStackManager.UI.Views.Interactivity;

namespace Melnotro.LayerStackManager.UI.Interactivity
{
    public class DialogProcessEx : InteractiveProcessBase<DialogProcessContextEx>
    {
        public DialogProcessEx(DialogProcessContextEx context, IDIContainer container) : base(context, container)
        {
        }

        public override void Run()
        {
            var view = new DialogProcessExView(Context);
            // ShowDialog is modal, so Run does not return until the view closes.
            view.ShowDialog();
        }
    }
}
