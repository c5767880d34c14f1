/*
 * Runs delegates on the main thread's synchronization context, which is resolved through
 * IoCProvider. The static MainContextSync overloads run the delegate inline when already on the
 * main thread. Off the main thread in no-GUI mode they skip it. Otherwise they post it through a
 * TaskFactory bound to that context and block until it finishes. An instance decides per call, by
 * its ExecutionContext, whether to marshal at all.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Dxp.Interfaces.Utilities;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// This class is used to switch between main and off-main context while executing commands.
    /// </summary>
    public class ContextSwitcher
    {
        /// <summary>
        /// The action receives null as its Task argument, and its return value is discarded.
        /// </summary>
        public static void MainContextSync(Func<Task, object> action)
        {
            var syncContext = IoCProvider.Resolve<ISynchronizationContext>();
            
            if (syncContext.IsMainThread())
            {
                action(null);
                return;
            }

            var globalSettings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
            // stack overflow for "No GUI Settings" after 100.63.29354
            if (globalSettings.IsNoGUIMode()) return;
            
            var taskFactory = new TaskFactory(syncContext.SyncContext);
            // GetAwaiter().GetResult() blocks this thread until the main thread has run the
            // action. It rethrows the action's exception unwrapped, not as an AggregateException.
            taskFactory.StartNew(() => action(null)).GetAwaiter().GetResult();
        }

        public static void MainContextSync(Action action)
        {
            var syncContext = IoCProvider.Resolve<ISynchronizationContext>();
            
            if (syncContext.IsMainThread())
            {
                action();
                return;
            }

            var globalSettings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
            // stack overflow for "No GUI Settings" after 100.63.29354
            if (globalSettings.IsNoGUIMode()) return;
            
            var taskFactory = new TaskFactory(syncContext.SyncContext);
            taskFactory.StartNew(action).GetAwaiter().GetResult();
        }

        public static T MainContextSync<T>(Func<T> action)
        {
            var syncContext = IoCProvider.Resolve<ISynchronizationContext>();
            
            if (syncContext.IsMainThread())
            {
                return action();
            }

            // In no-GUI mode off the main thread the function is not run and default(T) is
            // returned, so callers get null, false or zero.
            var globalSettings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
            // stack overflow for "No GUI Settings" after 100.63.29354
            if (globalSettings.IsNoGUIMode()) return default;
            
            var taskFactory = new TaskFactory(syncContext.SyncContext);
            return taskFactory.StartNew(action).GetAwaiter().GetResult();
        }


        public ExecutionContext Context { get; set; }

        private readonly TaskFactory taskFactory;

        public ContextSwitcher(ExecutionContext context)
        {
            Context = context;
            // The context is resolved once here, so later Invoke calls use the synchronization
            // context that existed at construction.
            taskFactory = new TaskFactory(IoCProvider.Resolve<ISynchronizationContext>().SyncContext);
        }

        public void Invoke(Action action)
        {
            // OffMainThread runs the action on the calling thread. OnMainThread runs it inline
            // only when already on the main thread and marshals it otherwise.
            if (Context == ExecutionContext.OffMainThread || IoCProvider.Resolve<ISynchronizationContext>().IsMainThread())
            {
                action();
            }
            else if (Context == ExecutionContext.OnMainThread)
            {
                taskFactory.StartNew(action).GetAwaiter().GetResult();
            }
        }

        public T Invoke<T>(Func<T> action)
        {
            if (Context == ExecutionContext.OffMainThread || IoCProvider.Resolve<ISynchronizationContext>().IsMainThread())
            {
                return action();
            }
            else if (Context == ExecutionContext.OnMainThread)
            {
                return taskFactory.StartNew(action).GetAwaiter().GetResult();
            }

            // Reached only for an ExecutionContext value outside its two members. Invoke(Action)
            // silently does nothing in that case.
            throw new ArgumentException("Cannot call Invoke<T> method in OnlyIfOnMainThread context");
        }

        public enum ExecutionContext
        {
            OffMainThread,
            OnMainThread
        }
    }
}
