/*
 * Static helpers for the Keysight engine. They create or empty a results folder, find the solver
 * folder next to the running assembly, and scan a solver log for error lines. Each error line
 * found in the log is passed to an optional logger.
 */
using System.Reflection;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.Contracts.DataModel.Enums;

namespace SIAnalyzer.Engine.Keysight;

internal static class Helper
{
    public static void CleanUpResultDirectory(string workingDirectory)
    {
        var workingDirectoryInfo = new DirectoryInfo(workingDirectory);
        // Deletes each entry directly inside the folder, and subfolders with all their contents,
        // but keeps the folder itself.
        foreach (var dir in workingDirectoryInfo.EnumerateFileSystemInfos())
        {
            if (dir is DirectoryInfo directoryInfo)
            {
                directoryInfo.Delete(true);
            }
            else
            {
                dir.Delete();
            }
        }
    }

    public static void PrepareResultDirectory(string workingDirectory)
    {
        if (!Directory.Exists(workingDirectory))
        {
            Directory.CreateDirectory(workingDirectory);
        }
        else
        {
            CleanUpResultDirectory(workingDirectory);
        }
    }

    public static string GetKeysightEngineFolder()
    { 
        // Resolves to a folder named "Solver" that sits beside the executing assembly's file.
        return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? ""), "Solver");
    }

    public static async Task<bool> ReportErrorsFromLog(ISimulationLogger? logger, ISIADocument document, string logPath)
    {
        bool hasErrors = false;
        using var filestream = File.OpenText(logPath);
        while(true)
        {                                                  
            var line = await filestream.ReadLineAsync();
            if (line == null) break;

            // The match ignores case, so "ERROR: x" and "Error: x" both count. "error:" with no
            // space after it does not.
            if (line.ToLowerInvariant().Contains("error: "))
            {
                hasErrors = true;
                logger?.ReportSimulationLog(document, SimulationLogItemSeverity.Error, line);
            }
        }
        return hasErrors;
    }
}
