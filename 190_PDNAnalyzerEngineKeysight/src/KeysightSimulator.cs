using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PDNA.Simulation.Contracts;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Services;

namespace PDNAnalyzer.Engine.Keysight;

/// <summary>
/// The Keysight PDN engine's run (registered by 271 under the key "Keysight"; no file of the tree
/// held it): the document's networks written as a SIPI design file into the working directory,
/// then the engine, an outside program in the <c>Solver</c> folder beside this assembly, started on
/// it. Written from its callers.
/// </summary>
public class KeysightSimulator : IPDNASimulator
{
    /// <summary>The engine's program in the Solver folder (the tree names none: the stand-in's).</summary>
    public const string EngineFileName = "pdn_engine.exe";

    private readonly ISimulationLogger? logger;

    public KeysightSimulator(ISimulationLogger? logger)
    {
        this.logger = logger;
    }

    public string Id => "Keysight";

    public string Name => "Keysight";

    public string IconKey => "Keysight";

    public async Task<SimulationResultStatus> RunSimulationAsync(IPDNADocument document, string workingDirectory, CancellationToken cancellationToken, params INetworkDataModel[] networks)
    {
        if (networks == null || networks.Length == 0)
            networks = document.Networks.ToArray();

        var designFile = Path.Combine(workingDirectory, "design.sipi.xml");
        if (File.Exists(designFile))
            File.Delete(designFile);
        new SIPIDesignFileSerializer().Save(designFile, document, networks, document.PcbBoard);

        var engine = Path.Combine(Path.GetDirectoryName(typeof(KeysightSimulator).Assembly.Location) ?? string.Empty, "Solver", EngineFileName);
        if (!File.Exists(engine))
            throw new FileNotFoundException("The Keysight PDN engine is not found: " + engine, engine);

        var resultsFile = Path.Combine(workingDirectory, "results.txt");
        var start = new ProcessStartInfo(engine, $"\"{designFile}\" \"{resultsFile}\"")
        {
            UseShellExecute = false,
            CreateNoWindow = true,
            RedirectStandardOutput = true,
            WorkingDirectory = workingDirectory
        };
        using var process = Process.Start(start)!;
        var output = await Task.Run(() => process.StandardOutput.ReadToEnd(), cancellationToken);
        process.WaitForExit();
        foreach (var line in output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            logger?.ReportSimulationLog(document, line.StartsWith("Error", StringComparison.OrdinalIgnoreCase) ? SimulationLogItemSeverity.Error : SimulationLogItemSeverity.Info, line);

        return process.ExitCode == 0 && File.Exists(resultsFile) ? SimulationResultStatus.Success : SimulationResultStatus.Failed;
    }

    public void ReCalculateSimulationResults(IPDNADocument document, INetworkDataModel[] networks)
    {
        // The results are the engine's: nothing is kept to recompute them from.
    }
}
