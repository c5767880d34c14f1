/*
 * Looks up exports of an already loaded module by passing its base address, which serves as the
 * module handle, to GetProcAddress. GetProcedure also keeps the module's file name for error
 * messages.
 */
using System.Diagnostics;
using System.IO;

namespace Melnotro.Dxp.Interfaces
{
    public static class ProcessModuleExtensions
    {
        public static nint GetProcedureAddress(this ProcessModule module, string name)
        {
            return WindowsApi.GetProcAddress(module.BaseAddress, name);
        }

        public static T GetProcedureDelegate<T>(this ProcessModule module, string name)
        {
            return WindowsApi.GetProcedureDelegate<T>(module.BaseAddress, name);
        }

        public static ExternalMethod<T> GetProcedure<T>(this ProcessModule module, string name)
        {
            string fileName = Path.GetFileName(module.FileName);
            return new ExternalMethod<T>(module.GetProcedureDelegate<T>(name), fileName, name);
        }
    }
}
