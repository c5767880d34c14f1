/*
 * Forwards the prompt and text to a runner built on the shared container; text is passed by ref so
 * the runner can replace it.
 */
using Autofac;
using SCHInterfaces;
using Melnotro.Sch.SchematicDialogs.UI;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    public class MultipleLineTextEditorDialog : IMultipleLineTextEditorDialog
    {
        public MultipleLineTextEditorDialog (IContainer container)
        {
            this.container = container;
        }

        public bool Run(string prompt, ref string text)
        {
            return new MultipleLineTextEditorDialogRunner(container)
                .Run(prompt, ref text);
        }

        private readonly IContainer container;
    }
}
