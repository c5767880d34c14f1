/*
 * Exposes .NET services to a native COM host. DotNetToolsConstructor creates a DotNetTools and
 * returns a status code instead of throwing. The host then uses the IDotNetTools interface to
 * initialize through Initializer, create objects from assembly files, collect garbage, release
 * unused COM wrappers, report interface GUIDs and post callbacks to a dispatcher. Both
 * object-creation paths return an ObjectHandle that the caller must unwrap. The loading-progress
 * dialog is reached through reflection on a type that is resolved lazily and shared by all
 * instances.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Windows.Threading;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Microsoft.CSharp.RuntimeBinder;

namespace Melnotro.DotNetSupport
{
    public static class DotNetToolsConstructor
    {
        public static int CreateDotNetTools([MarshalAs(UnmanagedType.Interface)] out object result)
        {
            try
            {
                // Any constructor failure is turned into a negative status code with a null
                // result, so no exception crosses into native code.
                result = new DotNetTools();
            }
            catch (Exception)
            {
                result = null;
                return -0x7FFFBFFB;
            }

            return 0;
        }
    }

    public delegate int CreateDotNetToolsDelegate([MarshalAs(UnmanagedType.Interface)] out object result);

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8D1C3E2C-836D-44AC-800C-D9685B1CFA82")]
    public interface IDotNetTools
    {
        void Initialize();
        void InitializeExternalApp();
        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateObject(String assemblyFileName, String className);
        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateObjectInOwnContext(String assemblyFileName, String className, String contextName);
        Boolean CleanupRuntimeCallableWrappers();
        void ForceGarbageCollect(Int32 generation);
        void StartLoadingProgress(String title, String description);
        void StopLoadingProgress();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetComInterfaceGuids([MarshalAs(UnmanagedType.Interface)] Object intf);
        void EnqueueInUIThread([MarshalAs(UnmanagedType.Interface)] IEnqueueUIThreadCallback callback, [MarshalAs(UnmanagedType.BStr)] String ID);
        void SetClientInterface([MarshalAs(UnmanagedType.Interface)] object clientIntf);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4A8E13A8-C887-46DC-BC9E-28DEED7E68BF")]
    public interface IEnqueueUIThreadCallback
    {
        void Invoke(String ID);
    }

    public class DotNetTools : IDotNetTools
    {
        [DllImport("kernel32.dll")]
        static extern uint GetCurrentThreadId();

        public void Initialize()
        {
            Initializer.Initialize();
            InitializeCrashReport();
        }

        public void InitializeExternalApp()
        {
            Initializer.InitializeExternalApp();
        }

        private void InitializeCrashReport()
        {
            var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var crashReportModulePath = Path.Combine(directory, @"Melnotro.CrashReport.dll");
            // Create new instance and get underlying object/instance
            dynamic handle = CreateObject(crashReportModulePath, @"Melnotro.CrashReport.CrashReporter");
            // CreateObject returns an ObjectHandle, so Unwrap is needed to reach the actual
            // CrashReporter instance.
            var crashReporter = handle.Unwrap();
            // This is the native id of the thread that called Initialize, which is recorded as the
            // main thread.
            var threadId = GetCurrentThreadId();
            // Set main thread
            crashReporter.SetMainThreadId((Int32)threadId);
        }

        public Boolean CleanupRuntimeCallableWrappers()
        {
            Initializer.CheckServerCertificateValidationCallback();

            // Returns true only when there were COM objects to clean up and the cleanup ran in the
            // current context.
            if (Marshal.AreComObjectsAvailableForCleanup())
            {
                Marshal.CleanupUnusedObjectsInCurrentContext();
                return true;
            }
            return false;
        }

        public void ForceGarbageCollect(Int32 generation)
        {
            // Any negative value, such as -1, requests a collection of all generations.
            if (generation < 0)
            {
                generation = GC.MaxGeneration;
            }
            GC.Collect(generation);
        }

        public Object CreateObject(String assemblyFileName, String className)
        {
            return Activator.CreateInstanceFrom(assemblyFileName, className);
        }

        public Object CreateObjectInOwnContext(String assemblyFileName, String className, String contextName)
        {
            var directory = Path.GetDirectoryName(assemblyFileName);
            // A bare file name such as "Foo.dll" has an empty directory, so a full path is
            // required because dependencies are resolved from that directory.
            if (String.IsNullOrWhiteSpace(directory))
                throw new InvalidOperationException($"assemblyFileName `{assemblyFileName}` must be full path");
            // A new context is created on every call. The name only labels it, so two calls with
            // the same name still load separate copies.
            var context = new ServerAssemblyLoadContext(contextName, directory);
            var assembly = context.LoadFromAssemblyPath(assemblyFileName);
            var type = assembly.GetType(className) ?? throw new InvalidOperationException($"Cannot find type `{className}` in assembly `{assemblyFileName}`");
            var instance = Activator.CreateInstance(type) ?? throw new InvalidOperationException($"Cannot create instance of type `{className}` from assembly `{assemblyFileName}`");

            // The instance is wrapped the same way as the result of CreateObject, so callers
            // unwrap both kinds of result identically.
            return new ObjectHandle(instance);
        }

        /// <summary>
        /// Passed as the third argument to ShowLoadingProgressDialog.
        /// </summary>
        Int32 loadingProgressDelayMs = 500;

        public void StartLoadingProgress(String title, String description)
        {
            try
            {
                InitDialogService();
                // If no dialog service is configured, dialogServiceType stays null and the call
                // does nothing. Exceptions are swallowed so that progress display can never fail
                // the host's operation.
                dialogServiceType?.GetMethod("ShowLoadingProgressDialog")?.Invoke(null, new Object[] { title, description, loadingProgressDelayMs });
            }
            catch (Exception)
            {
            }
        }

        public void StopLoadingProgress()
        {
            try
            {
                // Only StartLoadingProgress resolves the dialog type, so this call does nothing
                // until Start has succeeded at least once.
                dialogServiceType?.GetMethod("HideLoadingProgressDialog")?.Invoke(null, new Object[] { });
            }
            catch (Exception)
            {
            }
        }

        public String GetComInterfaceGuids(Object intf)
        {
            return ComInterfacesSupport.GetInterfaceGuids(intf.GetType());
        }

        public void EnqueueInUIThread(IEnqueueUIThreadCallback callback, String ID)
        {
            if (callback != null)
            {
                // CurrentDispatcher belongs to the calling thread, so the callback runs later on
                // that same thread once its dispatcher processes Background-priority work. The ID
                // is passed back unchanged.
                Dispatcher.CurrentDispatcher.BeginInvoke(
                    new Action(() => callback.Invoke(ID)),
                    DispatcherPriority.Background
                );
            }
        }

        public void SetClientInterface([MarshalAs(UnmanagedType.Interface)] object clientIntf)
        {
            Initializer.SetClientInterface(clientIntf);
        }

        private static Type dialogServiceType;

        private readonly Object syncObject = new Object();

        private void InitDialogService()
        {
            if (dialogServiceType != null)
            {
                return;
            }

            lock (syncObject)
            {
                // If the module or class name is empty, nothing is resolved, and every later call
                // tries again.
                if (!String.IsNullOrEmpty(Initializer.DialogServiceModule) && !String.IsNullOrEmpty(Initializer.DialogServiceClass))
                {
                    // Load strips the directory and extension and loads the assembly by its simple
                    // name.
                    var assembly = NetAssemblyManager.Load(Initializer.DialogServiceModule);
                    dialogServiceType = assembly.GetType(Initializer.DialogServiceClass);
                }
            }
        }

        [Conditional(@"DEBUG")]
        private static void WriteDebugMessage(String format, params Object[] args)
        {
        }

    }
}
