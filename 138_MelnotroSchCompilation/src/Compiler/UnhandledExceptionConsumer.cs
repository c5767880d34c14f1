/*
 * Reports unhandled exceptions, keeping at most one report pending. Exceptions arriving before it
 * runs replace the stored one, so only the latest is sent.
 */
using System.Threading.Tasks;
using Melnotro.CrashReport;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.Compilation.Compiler
{
    public class UnhandledExceptionConsumer : IUnhandledExceptionConsumer
    {
        private readonly object syncObject = new object();
        private Exception? lastException;
        private bool pendingSend;

        public void Process(Exception? ex)
        {
            lock (syncObject)
            {
                lastException = ex;

                if (!pendingSend)
                {
                    pendingSend = true;
                    // Task.Run only queues the work, so holding the lock here does not block the
                    // report, which takes the same lock.
                    SendReport();
                }
            }
        }

        private void SendReport()
        {
            Task.Run(() =>
            {
                ContextSwitcher.MainContextSync(() =>
                {
                    lock (syncObject)
                    {
                        // The exception is read and the pending flag cleared under the lock, so a
                        // later Process call starts a fresh report.
                        CrashReporter.SendReport(lastException);
                        lastException = null;
                        pendingSend = false;
                    }
                });
            });
        }
    }
}
