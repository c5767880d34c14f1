/*
 * Runs the external solver on an ODB input and turns its output into simulation results.
 * RunSimulationAsync prepares the working directory and moves the network list into it. It then
 * launches the solver through ProcessRunner with a generated token and an argument string, and
 * scans the resulting log for error lines. When the solver exits with code 0 and has written an
 * output folder, it reads results.json and attaches each non-JSON output file to the result whose
 * net names match that file's name. It then clears the working directory and deletes the log if no
 * errors were found. Any other outcome throws a SimulationException that carries the log path.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.Exceptions;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.Contracts.Simulation;
using SIAnalyzer.Engine.Keysight.DataModel;
using SIAnalyzer.Engine.Keysight.Properties;

namespace SIAnalyzer.Engine.Keysight;

public class KeysightSimulator : ISISimulator
{
    private readonly ISimulationLogger? logger;

    public KeysightSimulator(ISimulationLogger? logger)
    {
        this.logger = logger;
    }

    public async Task<IEnumerable<ISimulationResult>> RunSimulationAsync(ISIADocument document, string workingDirectory, CancellationToken cancellationToken, string odbDir,
        string networkListPath, int numberOfNetsInOdb, string logPath)
    {            
        // Emptying the folder first stops files left by an earlier run from being matched to this
        // run's results.
        Helper.PrepareResultDirectory(workingDirectory);

        string solverExe = GetSolverPath();
        if (!File.Exists(solverExe))
            throw new Exception(string.Format(Resources.SolverNotFoundException, solverExe));

        string token = SecurityToken.GenerateToken(numberOfNetsInOdb);

        string outputDirectory = Path.Combine(workingDirectory, "solver_results");
        var copiedNetworkListPath = Path.Combine(workingDirectory, Path.GetFileName(networkListPath));
        // The file is moved, not copied, so it no longer exists at networkListPath afterwards. The
        // target folder was just emptied, so no file with that name is already there.
        File.Move(networkListPath, copiedNetworkListPath);

        string args = $"--melnotro-token={token}" +
                      $" --input=\"{odbDir}\"" +
                      $" --output=\"{outputDirectory}\"" +
                      $" --net-file=\"{copiedNetworkListPath}\"" +
                      $" --save-Sparams" +
                      $" --format-Sparams=\"snp\"" +
                      $" --pair-separator=\";\"";
        var processRunner = new ProcessRunner(solverExe, args, logPath, cancellationToken);
        logger?.ReportSimulationLog(document, SimulationLogItemSeverity.Info, Resources.SimulationRunSolverMessage);
        await processRunner.RunProcess();
        // If the run was cancelled, the process was killed, and this throws before any partial
        // output is read.
        cancellationToken.ThrowIfCancellationRequested();

        bool hasErrors = await Helper.ReportErrorsFromLog(logger, document, logPath);

        // Both conditions must hold. A nonzero exit code or a missing output folder falls through
        // to the throw below.
        if (processRunner.ProcessExitCode == 0 && Directory.Exists(outputDirectory))
        {
            var resultsPath = Path.Combine(outputDirectory, "results.json");
            List<SimulationResult>? results;
            using (var file = File.OpenText(resultsPath))
            {
                var serializer = new JsonSerializer();
                results = (List<SimulationResult>?)serializer.Deserialize(file, typeof(List<SimulationResult>));
            }

            var directory = new DirectoryInfo(outputDirectory);
            var files = directory.EnumerateFiles();
            foreach (var fileInfo in files)
            {
                if (!fileInfo.Extension.ToLowerInvariant().Equals(".json"))
                {
                    // Each result's expected file stem is the lower-cased NetName, or
                    // NetName_NetName2 when NetName2 is set, with invalid characters replaced. For
                    // example, "CLK/P" with "B" gives "clk_p_b", which matches a file
                    // "CLK_P_B.s4p". The first match wins. Files that match no result are skipped.
                    var simulationResult = results!.Select(r => new { name = (string.IsNullOrEmpty(r.NetName2) ? ReplaceInvalidFileNameChars(r.NetName.ToLowerInvariant())
                                                                    : ReplaceInvalidFileNameChars((r.NetName + "_" + r.NetName2).ToLowerInvariant())), result = r })
                                                .FirstOrDefault(n => n.name.Equals(Path.GetFileNameWithoutExtension(fileInfo.Name).ToLowerInvariant()))?.result;
                    if (simulationResult != null)
                    {
                        var sParamResult = new SParamResult(fileInfo.FullName);
                        simulationResult.SParamResult = sParamResult;
                    }
                }
            }

            Helper.CleanUpResultDirectory(workingDirectory);

            if (!hasErrors)
                File.Delete(logPath);
            return results!;
        }

        throw new SimulationException(string.Format(Resources.SolverFailedException, Path.GetFileName(solverExe)), logPath);
    }

    private string ReplaceInvalidFileNameChars(string fileName)
    {
        // Every invalid character becomes one underscore: "a:b|c" gives "a_b_c".
        return string.Join("_", fileName.Split(Path.GetInvalidFileNameChars()));
    }

    private string GetSolverPath()
    {
        return Path.Combine(Helper.GetKeysightEngineFolder(), "epscan_cli.exe");
    }
}
