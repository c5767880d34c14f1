/*
 * Hands the alternate pin functions dialog to a runner built on the shared container and returns
 * the runner's result.
 */
using Autofac;
using SCHInterfaces;
using Melnotro.Sch.SchematicDialogs.UI;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    public class AlternatePinFunctionsDialog : IAlternatePinFunctionsDialog
    {
        public AlternatePinFunctionsDialog (IContainer container)
        {
            this.container = container;
        }

        public bool Run(ISchPin schPin)
        {
            // A null pin returns false without building a runner, so the caller sees the same
            // result as a cancel.
            if (schPin == null)
            {
                return false;
            }

            return new AlternatePinFunctionsDialogRunner(container)
                .Run(schPin);
        }

        private readonly IContainer container;
    }
}
