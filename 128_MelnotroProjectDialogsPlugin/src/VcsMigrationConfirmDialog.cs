/*
 * Shows a confirmation dialog through a runner built on a fresh container and returns the runner's
 * yes/no result to interop callers.
 */
using Melnotro.ProjectDialogs.UI;
using RT_ProjectDialogs;
using System.Runtime.InteropServices;

namespace Melnotro.ProjectDialogs.Plugin;

internal class VcsMigrationConfirmDialog : IVcsMigrationConfirmDialog
{
    [return: MarshalAs(UnmanagedType.I1)]
    public bool Run([In, MarshalAs(UnmanagedType.Interface)] IVcsMigrationConfirmDialogParameters argParameters)
    {
        // The using block disposes the container once the runner returns.
        using (var container = ContainerHelper.Build(false))
        {
            var runner = new VcsMigrationConfirmDialogRunner(container);

            return runner.Run(argParameters);
        }
    }
}
