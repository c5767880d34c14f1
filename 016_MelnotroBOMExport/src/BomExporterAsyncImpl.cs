/*
 * Lets a subclass implement only ExportAsync. Export blocks on that task and rethrows the first
 * inner exception with its original stack trace, not the AggregateException wrapper.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Melnotro.BOM.Export
{
    public abstract class BomExporterAsyncImpl : BomExporterImpl
    {
        public override string[] Export()
        {
            try
            {
                return ExportAsync().Result;
            }
            catch (AggregateException exception)
            {
                ExceptionDispatchInfo.Capture(exception.Flatten().InnerException).Throw();
                throw;
            }
        }
    }
}
