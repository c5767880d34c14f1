/*
 * Exposes constraint manager feature flags through COM. Each member returns a one-byte boolean,
 * and the member order defines the binary layout that native callers rely on.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8B1A507C-3886-4D90-AE71-39945B30A03D")]
    public interface IConstraintManagerFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean TopologyGraphViewAvailable();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ImportFromDirectives();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ProjectMigrationWizard();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ScopeGroupsAvailable();
    }
}
