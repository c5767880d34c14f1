// Stand-in for ADOCCWrapper (the managed wrapper over the native OpenCascade kernel): the kernel's
// libraries are not in the tree, so every object that would hold a kernel object refuses to be
// made, as the wrapper does when its native libraries cannot be loaded.
using System;

namespace ADOCCWrapper
{
    internal static class NativeKernel
    {
        public const String LibraryName = "TKernel.dll";

        public static Exception Missing()
        {
            return new DllNotFoundException($"Unable to load DLL '{LibraryName}': the OpenCascade kernel is not installed.");
        }
    }
}
