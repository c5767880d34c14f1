/*
 * Exposes library migrator feature flags through COM. Each method returns a one-byte boolean, and
 * IsSupported is declared first, so it holds the first method slot after IUnknown.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4D930AF4-1A37-4A43-B25F-4B5A143536C0")]
    public interface ILibraryMigratorFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSupported();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ModelsOnlyMode();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean OptimizedMode();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean DuplicatedModelCheck();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ReleaseComponentsWithoutModels();
    }
}
