/*
 * COM-visible runner for one output job. The constructor resolves the output type from the
 * settings and creates the matching generator once. That generator then answers both file-name
 * queries and generation requests, and Dispose releases it when it is disposable.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using IStrings = RT_CommonInterfaces.IStrings;

namespace Melnotro.BOM.Output.OutputJob
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class OutputHost
    {
        private readonly string targetFolder;
        private readonly IBaseOutputGenerator generator;

        public OutputHost(OutputSettings settings, string targetFolder)
        {
            // A null folder becomes an empty string, so Path.Combine in GetOutputFileNames returns
            // the generator's names unchanged.
            this.targetFolder = targetFolder ?? string.Empty;

            generator = CreateOutputGenerator(settings);
        }

        public void GetOutputFileNames(IStrings fileNames)
        {
            generator.GetOutputFileNames().ForEach(fn =>
                fileNames.Add(Path.Combine(targetFolder, fn)));
        }

        public void GenerateOutput()
        {
            // The nulls make the generator derive the folder and file name from its configuration,
            // which received this host's target folder. Generation notifications are turned on.
            generator.GenerateOutput(null, null, true, true, false, false);
        }

        public void Dispose()
        {
            (generator as IDisposable)?.Dispose();
        }

        private IBaseOutputGenerator CreateOutputGenerator(OutputSettings settings)
        {
            OutputConfiguration configuration = new OutputConfiguration(settings, targetFolder);
            // A violations report takes only the job configuration. The other types also get a BOM
            // configuration built from the stored settings parameters. Any other enum value throws
            // ArgumentOutOfRangeException.
            switch (configuration.OutputType)
            {
                case BomOutputType.ViolationsReport:
                    return new BomViolationsOutputGenerator(configuration);
                case BomOutputType.Bom:
                    return new BomOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                case BomOutputType.BomCompare:
                    return new BomCompareOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                case BomOutputType.ManufacturingBom:
                    return new ManufacturingOutputGenerator(configuration, new Config.BomOutputConfiguration(settings.Settings));
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
