/*
 * Passes the component, subcircuit manager, sheet and graphical view to a runner built on the
 * shared container and returns the runner's result.
 */
using Autofac;
using SCHInterfaces;
using Melnotro.Sch.SchematicDialogs.UI;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    internal sealed class SelectSubcircuitDialog : ISelectSubcircuitDialog
    {
        public SelectSubcircuitDialog (IContainer container)
        {
            this.container = container;
        }

        public bool Run(ISchComponent component, ISubcircuitManager subcircuitMngr,
        ISCH_GraphicalViewInterface graphicalInterface, ISheet sheet)
        {
            // The runner takes sheet before the graphical interface, which is the reverse of this
            // method's parameter order.
            return new SelectSubcircuitDialogRunner(container).Run(
                component,
                subcircuitMngr,
                sheet,
                graphicalInterface);
        }

        private readonly IContainer container;
    }
}
