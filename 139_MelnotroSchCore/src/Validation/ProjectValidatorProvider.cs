/*
 * Loads the validation assembly from the directory of the assembly that holds ProjectValidator,
 * then creates its checker type by name through a parameterless constructor.
 */
using System;
using System.IO;
using System.Reflection;
using Melnotro.Sch.Base.Utils;
using NLog;

namespace Melnotro.Sch.Core.Validation
{
    public class ProjectValidatorProvider : IProjectValidatorProvider
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public ISchViolationsChecker GetChecker()
        {
            string assemblyDir = Path.GetDirectoryName(typeof(ProjectValidator).Assembly.Location);
            try
            {
                string schValidationAssemblyPath = PathHelper.GetAssemblyFilePath(assemblyDir, "Melnotro.Sch.Validation.dll");
                Assembly asm = Assembly.LoadFrom(schValidationAssemblyPath);
                Type checkerClassType = asm.GetType("Melnotro.Sch.Validation.CheckEngine.SchViolationsChecker");
                // Returns null when the type is absent or does not implement
                // ISchViolationsChecker.
                if (checkerClassType != null)
                    return Activator.CreateInstance(checkerClassType) as ISchViolationsChecker;
            }
            catch (Exception ex)
            {
                // Load or creation failures are logged as fatal and rethrown to the caller.
                Logger.Fatal(ex);
                throw;
            }

            return null;
        }
    }
}
