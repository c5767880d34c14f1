/*
 * Sets a process environment variable and hooks assembly resolution, so that three named
 * assemblies the runtime fails to find are loaded from the folder holding this assembly.
 * Initialise has to run before code that needs those assemblies triggers a load, and repeated
 * calls do nothing. Each resolved assembly is kept in a static field and returned on later
 * requests. Any other name is left unresolved.
 */
using System;
using System.IO;
using System.Reflection;

namespace Melnotro.Designer.Mechatronic.Utils
{
    public static class DxpServerSdkEnvironment
    {
        static Assembly assemblysdkids = null;
        static Assembly assemblysdkidscontact = null;
        static Assembly assemblyNewtonsoftJson = null;
        /// <summary>
        /// Makes Initialise subscribe the handler once, so repeated calls neither reset the
        /// variable nor add more handlers.
        /// </summary>
        static bool initialised = false;

        public static void Initialise()
        {
            if (initialised)
                return;
        
            Environment.SetEnvironmentVariable("MELNOTRO_RUNTIME_ENVIRONMENT", "EVS");
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            initialised = true;
        }

        static string RootFolder { get => Path.GetDirectoryName(new Uri(typeof(DxpServerSdkEnvironment).Assembly.CodeBase).LocalPath); }

        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Matching the simple name plus its trailing comma accepts any version, culture or key
            // token in the full display name, while a longer name such as 'Newtonsoft.Json.Bson,'
            // does not match.
            if (args.Name.StartsWith("Newtonsoft.Json,"))
            {
                // have to resolve this assembly manually
                if (null != assemblyNewtonsoftJson)
                    return assemblyNewtonsoftJson;

                assemblyNewtonsoftJson = Assembly.LoadFrom(Path.Combine(RootFolder, "Newtonsoft.Json.dll"));
                return assemblyNewtonsoftJson;
            }

            if (args.Name.StartsWith("Melnotro.Sdk.Ids.Contracts,"))
            {
                // have to resolve this assembly manually
                if (null != assemblysdkidscontact)
                    return assemblysdkidscontact;

                assemblysdkidscontact = Assembly.LoadFrom(Path.Combine(RootFolder, "Melnotro.Sdk.Ids.Contracts.dll"));
                return assemblysdkidscontact;
            }

            if (args.Name.StartsWith("Melnotro.Sdk.Ids,"))
            {
                // have to resolve this assembly manually
                if (null != assemblysdkids)
                    return assemblysdkids;

                assemblysdkids = Assembly.LoadFrom(Path.Combine(RootFolder, "Melnotro.Sdk.Ids.dll"));
                return assemblysdkids;
            }

            // Returning null leaves the request to other handlers or to the normal load failure.
            return null;
        }
    }
}
