/*
 * COM-visible factory that creates stack walkers; each walker captures the logger held at creation
 * time, so SetLogger must run before CreateStackWalker for that walker to log.
 */
using System.Runtime.InteropServices;
using RT_ExceptionHandlingInterfaces;
using RT_LoggerInterfaces;

namespace Melnotro.Performance.DxpSdk;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class DxpExceptionHandlingFactory : IExceptionHandlingFactory
{
    private ILogger logger;

    public RT_ExceptionHandlingInterfaces.IStackWalker CreateStackWalker()
    {
        return new DxpStackWalker(logger);
    }

    public void SetLogger([In] [MarshalAs(UnmanagedType.Interface)] ILogger argLogger)
    {
        logger = argLogger;
    }
}
