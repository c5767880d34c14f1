/*
 * Loads the editor assembly from the directory of the executing assembly, looks up the
 * ExternalDataAccess type by full name and returns a new instance of it as IExternalDataAccess.
 */
using System;
using System.IO;
using System.Reflection;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Editor;
using NLog;

namespace Melnotro.Sch.Core.InterfaceProviders
{
    public static class ExternalDataAccessProvider
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static IExternalDataAccess GetExternalDataAccess()
        {
            string directoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            try
            {
                Type externalAccess = Assembly
                    .LoadFrom(PathHelper.GetAssemblyFilePath(directoryPath, "Melnotro.Sch.Editor.dll"))
                    .GetType("Melnotro.Sch.Editor.ExternalDataAccess.ExternalDataAccess");
                // A missing type, or one not implementing the interface under the as cast, yields
                // null; load or construction errors are logged as fatal and rethrown.
                if (externalAccess != null)
                    return Activator.CreateInstance(externalAccess) as IExternalDataAccess;
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
                throw;
            }

            return null;
        }
    }
}
