// Stands in for the native host program's PCB editor exporting its current board to a Melmedex board
// database: as the editor does, it creates the exporter's converter and export options by name from the
// exporter's assembly (through DotNetSupport's CreateObject), loads the options from the settings file
// named (IMelmedexExportOptions.LoadFromXML), sets the database file where one is named, and hands the
// converter its server and the board (IMelmedexConverter.SavePCBToEDB). The import goes the other way
// (IMelmedexConverter.SaveEDBToPCB, with the import options, IMelmedexImportOptions): the database read onto
// the board, which is then printed. The interfaces are the exporter's own (part 174), so they are called by
// name here.
using System;
using System.Reflection;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;

namespace Host.Pcb
{
    public sealed partial class HostPcbServer
    {
        private const String ConverterClass = "Melnotro.Melmedex.Exporter.MelmedexConverter";
        private const String ExportOptionsClass = "Melnotro.Melmedex.Exporter.MelmedexExportOptions";
        private const String ImportOptionsClass = "Melnotro.Melmedex.Exporter.MelmedexImportOptions";

        private readonly IDotNetTools dotNetTools;

        private Boolean ExportMelmedexEdb(HostPcbBoard board, String converterAssembly, String settings, String file)
        {
            if (converterAssembly == null)
                throw new ArgumentException("no converter assembly (Converter=<dll>)");
            var converter = Create(converterAssembly, ConverterClass);
            var options = Create(converterAssembly, ExportOptionsClass);
            if (settings != null && !(Boolean)Call(options, "LoadFromXML", settings))
                throw new ArgumentException($"the export settings {settings} could not be read");
            if (file != null)
                Call(options, "SetOutputFileName", file);
            Call(converter, "SavePCBToEDB", Module, board.Implementation, options);
            output.WriteLine($"Host: exported {board.FileName} to {Call(options, "GetOutputFileName")}");
            return true;
        }

        private Boolean ImportMelmedexEdb(HostPcbBoard board, String converterAssembly, String settings, String file)
        {
            if (converterAssembly == null)
                throw new ArgumentException("no converter assembly (Converter=<dll>)");
            var converter = Create(converterAssembly, ConverterClass);
            var options = Create(converterAssembly, ImportOptionsClass);
            if (settings != null && !(Boolean)Call(options, "LoadFromXML", settings))
                throw new ArgumentException($"the import settings {settings} could not be read");
            if (file != null)
                Call(options, "SetInputFileName", file);
            Call(converter, "SaveEDBToPCB", Module, board.Implementation, options);
            output.WriteLine($"Host: imported {Call(options, "GetInputFileName")} into {board.FileName}");
            board.Describe(output);
            return true;
        }

        private Object Create(String assembly, String className)
        {
            var handle = dotNetTools.CreateObject(System.IO.Path.GetFullPath(assembly), className);
            return handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle;
        }

        private static Object Call(Object target, String method, params Object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }
    }
}
