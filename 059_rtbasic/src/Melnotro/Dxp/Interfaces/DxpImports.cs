/*
 * Binds managed code to functions exported by the host's client module. The static constructor
 * resolves each export once by name, and a static wrapper then returns the COM interface or string
 * that the native call fills in. GetClientModuleHandle picks the module to search,
 * ProcessModuleExtensions.GetProcedure turns each export into an ExternalMethod, and
 * ExternalMethod records whether the lookup succeeded. Five wrappers check Exists and return null
 * for a missing export. The other four read Method directly, which throws when the export was not
 * found. All lookups happen on first use of DxpImports, so later calls do no resolution.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_DotNetHelperFactory;
using RT_UIThemes;

namespace Melnotro.Dxp.Interfaces
{
    public class DxpImports
    {
        /// <summary>
        /// Each field is assigned only in the static constructor. When the module has no export of
        /// that name, the field holds a wrapper whose Exists is false.
        /// </summary>
        private static readonly ExternalMethod<ClientApiGetClientInterfaceDelegate> ClientApiGetClientInterfaceMethod;
        private static readonly ExternalMethod<ClientApiGetHelpTopicDelegate> ClientApiGetHelpTopicMethod;
        private static readonly ExternalMethod<ClientApiGetServerNameDelegate> ClientApiGetServerNameMethod;
        private static readonly ExternalMethod<ClientApiGetInternalOptionsDelegate> ClientApiGetInternalOptionsMethod;
        private static readonly ExternalMethod<ClientApiGetProductInfoDelegate> ClientApiGetProductInfoMethod;
        private static readonly ExternalMethod<ClientApiGetClientApiDelegate> ClientApiGetClientApiMethod;
        private static readonly ExternalMethod<ClientApiGetClientApiAgileDelegate> ClientApiGetClientApiAgileMethod;
        private static readonly ExternalMethod<ClientApiGetUiThemeManagerDelegate> ClientApiGetUiThemeManagerMethod;
        private static readonly ExternalMethod<GetDotNetHelperFactoryDelegate> GetDotNetHelperFactoryMethod;

        /// <summary>
        /// Every import here uses stdcall. The out parameter receives a COM interface pointer,
        /// which the marshaller wraps as a managed interface reference.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void ClientApiGetClientInterfaceDelegate([MarshalAs(UnmanagedType.Interface)] out IClient client);

        /// <summary>
        /// The native function returns a one-byte boolean, hence I1. The id is passed as a BSTR,
        /// and the name comes back as a BSTR that the marshaller converts into a string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool ClientApiGetHelpTopicDelegate([MarshalAs(UnmanagedType.BStr)] string helpTopicId, [MarshalAs(UnmanagedType.BStr)] out string helpTopicName);

        /// <summary>
        /// This return value has no MarshalAs, so it is marshalled as a four-byte Win32 BOOL rather
        /// than the one-byte form used by the help-topic import.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool ClientApiGetServerNameDelegate([MarshalAs(UnmanagedType.BStr)] string dllName, [MarshalAs(UnmanagedType.BStr)] out string serverName);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiGetInternalOptionsDelegate([MarshalAs(UnmanagedType.Interface)] out IInternalOptions internalOptions);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiGetProductInfoDelegate([MarshalAs(UnmanagedType.Interface)] out IProductInfo productInfo);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiGetClientApiDelegate([MarshalAs(UnmanagedType.Interface)] out IClientAPI_Interface clientApi);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiGetClientApiAgileDelegate([MarshalAs(UnmanagedType.Interface)] out IClientAPI_AgileInterface clientApi);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiGetUiThemeManagerDelegate([MarshalAs(UnmanagedType.Interface)] out IUIThemeManager themeManager);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void GetDotNetHelperFactoryDelegate([MarshalAs(UnmanagedType.Interface)] out IDotNetHelperFactory factory);

        /// <summary>
        /// Runs once, on first use of any DxpImports member. A missing export does not throw here;
        /// it just yields a wrapper with Exists false. An exception raised here surfaces as
        /// TypeInitializationException.
        /// </summary>
        static DxpImports()
        {
            ProcessModule clientModule = GetClientModuleHandle();

            ClientApiGetClientInterfaceMethod = clientModule.GetProcedure<ClientApiGetClientInterfaceDelegate>("ClientAPI_GetClientInterface");
            ClientApiGetHelpTopicMethod = clientModule.GetProcedure<ClientApiGetHelpTopicDelegate>("ClientAPI_GetHelpTopic");
            ClientApiGetServerNameMethod = clientModule.GetProcedure<ClientApiGetServerNameDelegate>("ClientAPI_GetServerName");
            ClientApiGetInternalOptionsMethod = clientModule.GetProcedure<ClientApiGetInternalOptionsDelegate>("ClientAPI_GetInternalOptions");
            ClientApiGetProductInfoMethod = clientModule.GetProcedure<ClientApiGetProductInfoDelegate>("ClientAPI_GetProductInfo");
            ClientApiGetClientApiMethod = clientModule.GetProcedure<ClientApiGetClientApiDelegate>("ClientAPI_GetClientAPI");
            ClientApiGetClientApiAgileMethod = clientModule.GetProcedure<ClientApiGetClientApiAgileDelegate>("ClientAPI_GetClientAPIAgile");
            ClientApiGetUiThemeManagerMethod = clientModule.GetProcedure<ClientApiGetUiThemeManagerDelegate>("ClientAPI_GetUIThemeManager");
            GetDotNetHelperFactoryMethod = clientModule.GetProcedure<GetDotNetHelperFactoryDelegate>("GetDotNetHelperFactory");
        }

        /// <summary>
        /// Scans the modules loaded in this process for DefaultClientWrapper.dll. It compares only
        /// the file name and ignores case, so the folder it was loaded from does not matter. If
        /// that module is not loaded, the exports are looked up in the process's main executable
        /// instead.
        /// </summary>
        private static ProcessModule GetClientModuleHandle()
        {
            Process currentProcess = Process.GetCurrentProcess();
            
            foreach (ProcessModule module in currentProcess.Modules)
            {
                if (Path.GetFileName(module.FileName).Equals("DefaultClientWrapper.dll", StringComparison.InvariantCultureIgnoreCase))
                {
                    return module;
                }
            }

            return currentProcess.MainModule;
        }

        public static IClient ClientApiGetClientInterface()
        {
            // There is no Exists check here, so if the export was missing, reading Method throws
            // instead of this returning null.
            ClientApiGetClientInterfaceMethod.Method(out IClient client);
            return client;
        }

        public static bool ClientApiGetHelpTopic(string helpTopicId, out string helpTopicName)
        {
            // Reads Method without an Exists check, so a missing export throws here. Otherwise the
            // native boolean result is passed straight back.
            return ClientApiGetHelpTopicMethod.Method(helpTopicId, out helpTopicName);
        }

        public static bool ClientApiGetServerName(string dllName, out string serverName)
        {
            return ClientApiGetServerNameMethod.Method(dllName, out serverName);
        }

        public static IInternalOptions ClientApiGetInternalOptions()
        {
            // This export is optional: a missing function yields null instead of the exception
            // Method would throw.
            if (!ClientApiGetInternalOptionsMethod.Exists)
            {
                return null;
            }

            ClientApiGetInternalOptionsMethod.Method(out IInternalOptions internalOptions);
            return internalOptions;
        }

        public static IProductInfo ClientApiGetProductInfo()
        {
            if (!ClientApiGetProductInfoMethod.Exists)
            {
                return null;
            }

            ClientApiGetProductInfoMethod.Method(out IProductInfo productInfo);
            return productInfo;
        }

        public static IClientAPI_Interface ClientApiGetClientApi()
        {
            if (!ClientApiGetClientApiMethod.Exists)
            {
                return null;
            }

            ClientApiGetClientApiMethod.Method(out IClientAPI_Interface clientApi);
            return clientApi;
        }

        public static IClientAPI_AgileInterface ClientApiGetClientApiAgile()
        {
            if (!ClientApiGetClientApiAgileMethod.Exists)
            {
                return null;
            }

            ClientApiGetClientApiAgileMethod.Method(out IClientAPI_AgileInterface clientApi);
            return clientApi;
        }

        public static IUIThemeManager ClientApiGetUiThemeManager()
        {
            if (!ClientApiGetUiThemeManagerMethod.Exists)
            {
                return null;
            }

            ClientApiGetUiThemeManagerMethod.Method(out IUIThemeManager themeManager);
            return themeManager;
        }

        public static IDotNetHelperFactory GetDotNetHelperFactory()
        {
            // Like the client-interface wrapper, this reads Method without checking Exists, so a
            // missing export throws.
            GetDotNetHelperFactoryMethod.Method(out IDotNetHelperFactory factory);
            return factory;
        }

    }

    /// <summary>
    /// Pairs a resolved native delegate with its module and export names. A failed lookup can then
    /// be tested through Exists, or reported by name when Method is read.
    /// </summary>
    public class ExternalMethod<T>
    {
        private readonly T method;
        
        public string ModuleName
        {
            get;
        }

        public string MethodName
        {
            get;
        }

        public ExternalMethod(T method, string moduleName, string methodName)
        {
            this.method = method;
            ModuleName = moduleName;
            MethodName = methodName;
        }

        public bool Exists
        {
            get
            {
                // A failed lookup stores default(T), which is null for every delegate type this
                // class is used with here.
                return method != null;
            }
        }

        public T Method
        {
            get
            {
                if (!Exists)
                {
                    // The error is raised at call time, not at resolution time, so a missing
                    // export fails only when its wrapper is actually used.
                    throw new Exception($"Method {MethodName} does not exists in the {ModuleName}");
                }

                return method;
            }
        }

    }
}
