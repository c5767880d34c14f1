/*
 * Runs and displays a DC power-delivery simulation for one PCB board. The constructor resolves the
 * project, builds the layer stack and creates the settings and overlay helpers. Run then checks
 * the board, prepares a working directory holding the copied ODB++ archive and a log, and loops:
 * it writes a solver script and runs the external solver until every voltage regulator reports
 * stable. Next it finds the newest Results folder, loads the mesh, virtual-pin, pin and via files
 * into simulateResult, maps layers and nets, and checks them against the pass criteria. Drawing
 * calls PrepareToUpdateMeshes, ClearMeshDisplay, RedrawMesh and FinalisateAfterMeshesUpdating in
 * that order. Progress events are posted back to the thread that built the manager.
 */
using Melnotro;
using EDP;
using PCB;
using DXP;
using DCAnalyzer;
using CSharpPlugin;
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using PDNAnalyzer.Source_Code.WorstCasesHighlighting;
using System.Threading;
using PDNAnalyzer.Common;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using System.Diagnostics.Eventing.Reader;
using PDNAnalyzer.Interface;
using PDNAnalyzer.Source_Code.CurrentDirectionArrows;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Common.MelnotroInterface;
using PDNAnalyzer.Serialization;
using System.Drawing.Printing;
using PDNA.DataModel;
using PDNAnalyzer.WPF.PickProbe;
using PDNA.Services;
using PDNAnalyzer.Source_Code.VoltageShifting;
using PDNA.Common;
using PDNAnalyzer.Source_Code.Report.Messages;

namespace PDNAnalyzer.Source_Code
{
	public class SimulatorManager
	{
		public delegate void DataReceivedEventHandler(object sender, OutputDataReceivedEventArgs e);
		/// <summary>
		/// Raised by OutputMessage for every non-blank message. Solver output reaches it only after
		/// the solver has printed an error marker.
		/// </summary>
		public event DataReceivedEventHandler OutputDataReceived;

		/// <summary>
		/// Raised only at the end of a LoadAndAnalyzeResult in which the mesh, pins and vias files
		/// were all present.
		/// </summary>
		public event EventHandler ResultLoaded;

		/// <summary>
		/// Starts with an empty handler so it is never null. The TemplateModified setter raises it
		/// only when the value actually changes.
		/// </summary>
		public event EventHandler OnTemplateModified = delegate
		{

		};

		public delegate void SimulationProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
		/// <summary>
		/// Raised only through ProgressReporter, which NotifySimulateProgressChanged posts via
		/// asyncOperation.
		/// </summary>
		public event SimulationProgressChangedEventHandler SimulationProgressChanged;

		/// <summary>
		/// Cached delegate to ProgressReporter, so each progress post reuses one callback instance.
		/// </summary>
		private readonly SendOrPostCallback progressReporter;

		public WorstCasesHighlighting.Helper WorstCasesHighlightingHelper { get; private set; }

		public CurrentDirectionArrows.Helper CurrentDirectionArrowsHelper { get; private set; }

		/// <summary>
		/// Unlike the other helpers this one can be replaced. ClearMeshDisplay, RedrawMesh and the
		/// touchability toggles all call it, so any replacement must be non-null.
		/// </summary>
		public PDNAnalyzer.WPF.PickProbe.Helper PickProbePointsHelper { get; set; }

		public SynchronousTimer SynchronousTimer { get; private set; }

		public Report.SimulationReport Report { get; private set; }

		/// <summary>
		/// Replaced with a fresh instance only by RemoveResults. PreProcess clears its meshes but
		/// keeps the same object.
		/// </summary>
		SimulateResult simulateResult = new SimulateResult(); // The latest simulation result

		public SimulationSettings Settings { get; set; }

		/// <summary>
		/// Overwritten on every GetWorkingDirectory call, so it follows the current Name.
		/// </summary>
		private string workingDirectory = "";

		private IProject project;

		private IPCB_Board pcbBoard;

		private List<NetworkModel> networks;

		private List<VoltageRegulatorModel> voltageRegulators;

		IList<LayerObject> layers;

		private IADService melnotroDesignerService;

		/// <summary>
		/// errorLog and isFoundError are reset once per Run in PreProcess. They are filled by the
		/// solver output handler across all VRM iterations of that run.
		/// </summary>
		private string errorLog = "";
		private bool isFoundError = false;
		/// <summary>
		/// Lower bound for FindSolverResultFolderInfo. Until the first run it is DateTime.MinValue,
		/// so any existing Results folder qualifies when loading old results.
		/// </summary>
		private DateTime startTime;

		// log writer
		StreamWriter logWriter = null;

		/// <summary>
		/// AsyncOperationManager captures the SynchronizationContext current at construction, so
		/// posted progress events run on that thread.
		/// </summary>
		private AsyncOperation asyncOperation = null;

		/// <summary>
		/// Empty default handler lets RefreshCalculationState invoke it without a null check.
		/// </summary>
		public event Action<bool> CalculationStateChanged = delegate (bool isRunning) {};

		private bool templateModified = false;

		/// <summary>
		/// The order matters here. The project must be resolved from the board file before
		/// BoardInfo is looked up. The designer service and the empty layers list must exist before
		/// BuildLayerInfo, which calls the service for electrical layers and checks names against
		/// layers.
		/// </summary>
		public SimulatorManager(IPCB_Board board)
		{
			Report = new Report.SimulationReport(this);
			CurrentTemplateFile = "";
			this.pcbBoard = board;
			this.melnotroDesignerService = PDNAServiceProvider.ADService;
			this.project = melnotroDesignerService.GetProjectByDocumentName(board.GetState_FileName());

			networks = new List<NetworkModel>();
			voltageRegulators = new List<VoltageRegulatorModel>();
			BoardInfo = GlobalPdnaProjects.GetPdnaProject(project).GetBoardInfo(board);
			layers = new List<LayerObject>();
			BuildLayerInfo();

			Settings = new SimulationSettings();
			// Settings get a back reference to this manager right after creation.
			Settings.SetSimulator(this);

			IsRunningSimulation = false;
			logWriter = null;
			BoardFileName = board.GetState_FileName();

			progressReporter = ProgressReporter;
			// The operation is created here so that progress posts go to the constructing thread's
			// context, not to the solver's output thread.
			asyncOperation = AsyncOperationManager.CreateOperation(null);

			WorstCasesHighlightingHelper = new WorstCasesHighlighting.Helper(this);
			CurrentDirectionArrowsHelper = new CurrentDirectionArrows.Helper(this);
			PickProbePointsHelper = new PDNAnalyzer.WPF.PickProbe.Helper(this);

			// The timer callback only invalidates the board view, and only when it is told meshes
			// need updating.
			SynchronousTimer = new SynchronousTimer((needUpdateMeshes) =>
			{
				if (needUpdateMeshes)
					PrepareToUpdateMeshes();
			}, 20); // 20 miliseconds

			VoltageShiftingHelper = new VoltageShifting.Helper(this);
		}

		/// <summary>
		/// The setter compares first, so assigning the same value raises nothing.
		/// </summary>
		public bool TemplateModified
		{
			get
			{
				return templateModified;
			}
			set
			{
				if (templateModified != value)
				{
					templateModified = value;
					OnTemplateModified?.Invoke(this, new EventArgs());
				}
			}
		}

		public IList<LayerObject> Layers => layers;

		public SimulateResult SimulateResult => simulateResult;

		/// <summary>
		/// Nets and Components read through BoardInfo, so they change whenever BoardInfo is
		/// reassigned.
		/// </summary>
		public IEnumerable<NetObject> Nets => BoardInfo.Nets;

		public IEnumerable<ComponentObject> Components => BoardInfo.Components;

		/// <summary>
		/// The live list is exposed, so callers' edits change what the next run simulates.
		/// </summary>
		public IList<NetworkModel> Networks => networks;

		public IList<VoltageRegulatorModel> VoltageRegulators => voltageRegulators;

		public IProject Project => project;

		public IPCB_Board Board => pcbBoard;

		// Template file name
		public string CurrentTemplateFile { set; get; }

		// Can not run other functions while simulation is running
		public bool IsRunningSimulation { get; set; }

		// pdna log service
		public ILogService LogService { get; set; }

		public BoardInformation BoardInfo { get; set; }

		public VoltageShifting.Helper VoltageShiftingHelper { get; private set; }

		/// <summary>
		/// Any exception is swallowed and reported as false. PreProcess does not check the result,
		/// so a failure shows up later when the ODB copy or the log writer runs.
		/// </summary>
		private bool CreateWorkingDirectory()
		{
			try
			{
				string directory = GetWorkingDirectory();
				if (!Directory.Exists(directory))
				{
					Directory.CreateDirectory(directory);
				}
				return Directory.Exists(directory);
			}
			catch (Exception)
			{

			}
			return false;
		}

		/// <summary>
		/// Points the native DLL search directory at this assembly's folder for the signing call.
		/// The finally block resets it with null even if signing throws, so the change never
		/// outlasts the call.
		/// </summary>
		private void SignMe(string filePath)
		{
			try
			{
				NativeUtils.SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
				NativeUtils.SignFile(filePath);
			}
			finally
			{
				NativeUtils.SetDllDirectory(null);
			}
		}

		/// <summary>
		/// Case-insensitive match on the ODB name. Entries without Info are skipped, the first
		/// match wins, and null comes back when none match.
		/// </summary>
		public LayerObject GetLayerObject(string layerName)
		{
			foreach (LayerObject layerObject in layers)
			{
				if (layerObject.Info != null && layerObject.Info.OdbName.Equals(layerName, StringComparison.InvariantCultureIgnoreCase))
				{
					return layerObject;
				}
			}
			return null;
		}

		/// <summary>
		/// Case-insensitive match on the board net name; returns the first match or null.
		/// </summary>
		public NetObject GetNetObject(string netName)
		{
			foreach (NetObject netObject in Nets)
			{
				if (netObject.Name.Equals(netName, StringComparison.InvariantCultureIgnoreCase))
				{
					return netObject;
				}
			}
			return null;
		}
		/// <summary>
		/// Builds a new list of every network that holds the net. The list is empty, never null,
		/// when no network matches.
		/// </summary>
		public List<NetworkModel> GetNetworksByNet(string netName)
		{
			List<NetworkModel> targetNetworks = new List<NetworkModel>();
			foreach (NetworkModel networkObject in this.networks)
			{
				if (networkObject.FindNetObjectByName(netName) != null)
				{
					targetNetworks.Add(networkObject);
				}
			}
			return targetNetworks;
		}

		private string GetProjectDirectory()
		{
			// The trailing separator lets callers append a folder name directly.
			return Path.GetDirectoryName(project.DM_ProjectFullPath()) + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// The path is built as project working directory / board file name without extension /
		/// Name. For example, board Main.PcbDoc with a blank Name gives .../Main/output. It is
		/// recomputed on every call, so renaming changes where the log, script and results go.
		/// </summary>
		public string GetWorkingDirectory()
		{
			string boardName = Path.GetFileNameWithoutExtension(Board.GetState_FileName());
			string name = Name;
			if (string.IsNullOrWhiteSpace(name))
			{
				name = "output";
			}
			workingDirectory = Path.Combine(GlobalPdnaProjects.GetPdnaProject(project).WorkingDirectory, boardName, name);
			return workingDirectory;
		}

		/// <summary>
		/// Creates the folder as a side effect, so callers always get a folder that exists.
		/// </summary>
		public string GetDefaultConfigFolder()
		{
			string configFolder = Path.Combine(GetProjectDirectory(), "PDNAnalyzer_Config\\");
			if (!Directory.Exists(configFolder))
			{
				Directory.CreateDirectory(configFolder);
			}
			return configFolder;
		}

		private string GetLogFilePath()
		{
			return Path.Combine(GetWorkingDirectory(), "PDNAnalyzer.log");
		}

		private string GetScriptFileName()
		{
			// The script is named after the board, e.g. Main.PcbDoc gives Main.py inside the
			// working directory.
			return Path.Combine(GetWorkingDirectory(), Path.GetFileNameWithoutExtension(Board.GetState_FileName()) + ".py");
		}

		private string GetODBppZipFileFullName()
		{
			return BoardInfo.OdbFile;
		}

		/// <summary>
		/// A blank message is dropped entirely. Otherwise the message goes, in order, to the log
		/// file, the external log service, OutputDataReceived subscribers and the simulation
		/// report.
		/// </summary>
		public void OutputMessage(MessageClass messageClass, string msg)
		{
			if (string.IsNullOrWhiteSpace(msg))
				return;

			WriteLog(string.Format("{0} {1}", messageClass, msg));

			// output log from other module
			if (LogService != null)
			{
				LogService.OutputMessage(Path.GetFileName(Board.GetState_FileName()), messageClass, msg);
			}
			if (OutputDataReceived != null)
			{
				OutputDataReceived(this, new OutputDataReceivedEventArgs(msg));
			}

			Report.Add(new SimulationReportMessageSystem(messageClass, msg));
		}

		/// <summary>
		/// Deletes every file except those whose name contains ignoreFile as a substring; an empty
		/// ignoreFile deletes all files. Subfolders are always deleted recursively.
		/// </summary>
		private void ClearFolder(string path, string ignoreFile = "")
		{
			if (Directory.Exists(path))
			{
				DirectoryInfo di = new DirectoryInfo(path);
				foreach (FileInfo file in di.GetFiles())
				{
					if (string.IsNullOrEmpty(ignoreFile) || !file.Name.Contains(ignoreFile))
						file.Delete();
				}
				foreach (DirectoryInfo dir in di.GetDirectories())
				{
					dir.Delete(true);
				}
			}
		}

		/// <summary>
		/// Power nets from all networks, plus the sense-plus net of each sensing switched-mode
		/// regulator. Duplicates are kept.
		/// </summary>
		public IEnumerable<NetObject> GetPowerNets()
		{
			List<NetObject> netObjects = new List<NetObject>();
			foreach (NetworkModel networkModel in networks)
			{
				netObjects.AddRange(networkModel.PowerNets);
			}
			foreach (VoltageRegulatorModel voltageRegulatorModel in VoltageRegulators)
			{
				if (voltageRegulatorModel is SwitchedModeSenseVRMModel)
				{
					SwitchedModeSenseVRMModel model = (SwitchedModeSenseVRMModel)voltageRegulatorModel;
					netObjects.Add(model.SensePlusTerminal.Net);
				}
			}
			return netObjects;
		}

		/// <summary>
		/// Mirrors GetPowerNets, using ground nets and the sense-minus terminal's net.
		/// </summary>
		public IEnumerable<NetObject> GetGroundNets()
		{
			List<NetObject> netObjects = new List<NetObject>();
			foreach (NetworkModel networkModel in networks)
			{
				netObjects.AddRange(networkModel.GroundNets);
			}
			foreach (VoltageRegulatorModel voltageRegulatorModel in VoltageRegulators)
			{
				if (voltageRegulatorModel is SwitchedModeSenseVRMModel)
				{
					SwitchedModeSenseVRMModel model = (SwitchedModeSenseVRMModel)voltageRegulatorModel;
					netObjects.Add(model.SenseMinusTerminal.Net);
				}
			}
			return netObjects;
		}

		private string LayerNameToODBLayerName(string layerName)
		{
			// Every character outside dot, letters, digits, underscore, plus and minus becomes an
			// underscore, e.g. "Top Layer" gives "Top_Layer".
			string odbLayerName = Regex.Replace(layerName, @"[^\.\d\w_+-]", "_");
			string result = odbLayerName;
			int index = 1;
			// Uniqueness is checked only against layers already added. A second "Top Layer"
			// therefore becomes "Top_Layer_1", and a third "Top_Layer_2".
			while (layers.Any(x => x.Info.OdbName == result))
			{
				result = odbLayerName + "_" + index;
				index++;
			}
			return result;
		}

		// Create a layer stack
		// RT_PCB.IPCB_LayerStack, PCB.IPCB_Layer, PCB.IPCB_ElectricalLayer, PCB.IPCB_DielectricLayer
		private void BuildLayerInfo()
		{
			// Cleared first because PreProcess rebuilds the list from the current stack before
			// every run.
			layers.Clear();
			IPCB_LayerStack pcbLayerStack = pcbBoard.GetState_LayerStack();
			// Walks the physical layers from the first to the last with First/Next.
			IPCB_LayerObject layerObj = pcbLayerStack.First(TLayerClassID.eLayerClass_Physical);
			double z = 0;
			// z is the running stack height, summed from each layer's thickness. z2d is a fixed
			// step on the same scale as the thicknesses and is used for the evenly spaced Z2D
			// values.
			double z2d = EDP.Utils.CoordToMMs(10000) / 1000;
			int electricalLayerIndex = 0;
			// Non-solder-mask dielectric layers get the ODB names substrate-1, substrate-2 and so
			// on, counting only those layers.
			int substrateLayerIndex = 1;
			while (layerObj != null)
			{
				string layerName = layerObj.GetState_LayerName();
				string layerOdbName = LayerNameToODBLayerName(layerName);
				// This counts every physical layer visited, including dielectric and skipped ones.
				// The third layer visited therefore gets Z2D = 3 * z2d, whatever its thickness.
				electricalLayerIndex++;

				V7_Layer layer = new V7_Layer(layerObj.V7_LayerID());

				if (layer.InDielectricLayers())
				{
					IPCB_DielectricLayer dielectricLayer = layerObj as IPCB_DielectricLayer;
					double thickness = EDP.Utils.CoordToMMs(dielectricLayer.GetState_DielectricHeight()) / 1000;
					// Invariant culture keeps a dot as the decimal separator whatever the user's
					// locale.
					string dielConst = dielectricLayer.GetState_DielectricConstant().ToString(CultureInfo.InvariantCulture);
					if (!layer.IsSolderMaskLayer())
					{
						layerOdbName = "substrate-" + substrateLayerIndex;
						substrateLayerIndex++;
					}

					var layerInfo = new LayerInfo()
					{
						LayerName = layerName,
						IsElectricalLayer = layer.IsElectricalLayer(),
						Z2D = z2d * electricalLayerIndex,
						OdbName = layerOdbName,
						Z = z,
						Thickness = thickness,
						DielConst = dielConst
					};

					layers.Add(new LayerObject() { Info = layerInfo, LayerObj = layerObj });

					// z grows only after this layer's record is made, so Z is the height at which
					// the layer starts.
					z = z + thickness;

				}
				else if (layer.InElectricalLayers())
				{
					double thickness = EDP.Utils.CoordToMMs((layerObj as IPCB_ElectricalLayer).GetState_CopperThickness()) / 1000;

					var layerInfo = new LayerInfo()
					{
						LayerName = layerName,
						IsElectricalLayer = layer.IsElectricalLayer(),
						Z2D = z2d * electricalLayerIndex,
						OdbName = layerOdbName,
						Z = z,
						Thickness = thickness
					};
					// Only copper layers get a partition-based ODB name.
					layerInfo.NameByPartition = melnotroDesignerService.GetLayerObjectODBNameByLayerPartition(layer);


					layers.Add(new LayerObject() { Info = layerInfo, LayerObj = layerObj });

					z = z + thickness;
				}
				else
				{
					// Layers that are neither dielectric nor electrical add no record and leave z
					// unchanged.
					layerObj = pcbLayerStack.Next(TLayerClassID.eLayerClass_Physical, layerObj);
					continue;
				}
				layerObj = pcbLayerStack.Next(TLayerClassID.eLayerClass_Physical, layerObj);
			}
		}

		/// <summary>
		/// Reads the live board stack, not the cached layers list, and stops at the first bad
		/// layer. Dielectric layers need a thickness above zero and a dielectric constant of at
		/// least 1. Copper layers need a thickness above zero.
		/// </summary>
		public bool IsLayerStackValidForSimulation(out string errorMessage)
		{
			errorMessage = "";
			IPCB_LayerStack pcbLayerStack = pcbBoard.GetState_LayerStack();
			IPCB_LayerObject layerObj = pcbLayerStack.First(TLayerClassID.eLayerClass_Physical);
			while (layerObj != null)
			{
				string layerName = layerObj.GetState_LayerName();
				V7_Layer layer = new V7_Layer((layerObj.V7_LayerID()));

				if (layer.InDielectricLayers())
				{
					IPCB_DielectricLayer dielectricLayer = layerObj as IPCB_DielectricLayer;
					double thickness = EDP.Utils.CoordToMMs(dielectricLayer.GetState_DielectricHeight()) / 1000;
					if (thickness <= 0)
					{
						errorMessage = string.Format(SimulationConstants.LayerThicknessisZeroErrorMessage, layerName);
						return false;
					}
					double dielConst = dielectricLayer.GetState_DielectricConstant();
					if (dielConst < 1)
					{
						errorMessage = string.Format(SimulationConstants.LayerDielectricConstantLessThanOneErrorMessage, layerName);
						return false;
					}
				}
				else if (layer.InElectricalLayers())
				{
					double thickness = EDP.Utils.CoordToMMs((layerObj as IPCB_ElectricalLayer).GetState_CopperThickness()) / 1000;
					if (thickness <= 0)
					{
						errorMessage = string.Format(SimulationConstants.LayerThicknessisZeroErrorMessage, layerName);
						return false;
					}
				}
				else
				{
					layerObj = pcbLayerStack.Next(TLayerClassID.eLayerClass_Physical, layerObj);
					continue;
				}
				layerObj = pcbLayerStack.Next(TLayerClassID.eLayerClass_Physical, layerObj);
			}
			return true;
		}

		public IEnumerable<CompPinModel> GetNetworkModels()
		{
			List<CompPinModel> allNetworkModels = new List<CompPinModel>();
			foreach (NetworkModel networkModel in networks)
			{
				allNetworkModels.AddRange(networkModel.PinModels);
			}
			// Distinct drops repeats where one model is listed by more than one network.
			return allNetworkModels.Distinct();
		}

		// Source + Load + VRM
		private IEnumerable<CompPinModel> GetAllPinModels()
		{
			List<CompPinModel> compPinModels = new List<CompPinModel>();
			// Regulators are appended after the network models without removing duplicates.
			// GetAllPinObjects removes duplicate pins afterwards.
			compPinModels.AddRange(GetNetworkModels());
			compPinModels.AddRange(VoltageRegulators);
			return compPinModels;
		}
		public IEnumerable<PassiveModel> GetNetWorkPassives()
		{
			return GetNetworkModels().Where(x => x is PassiveModel).Select(x => x as PassiveModel);
		}

		public IEnumerable<SeriesElementModel> GetSeriesElementModels()
		{
			return GetNetworkModels().Where(x => x is SeriesElementModel).Select(x => x as SeriesElementModel);
		}

		// Get all pins from networks and voltage regulators
		public IEnumerable<PinObject> GetAllPinObjects()
		{
			// Flattens every pin of every model and drops repeated pins.
			return GetAllPinModels().SelectMany(x => x.AllPins).Distinct();
		}

		public void GenerateScriptFile(bool showMessage)
		{
			// Writes the solver settings script for the current networks, regulators and settings.
			ISolverSettingsGenerator settingsGenerator = new SolverSettingsGenerator(this);
			string scriptFileName = GetScriptFileName();
			settingsGenerator.GenerateSettingsFile(scriptFileName);
			// The message and the signing happen only if the generator actually produced the file.
			if (File.Exists(scriptFileName))
			{
				if (showMessage)
				{
					OutputMessage(MessageClass.eMessage_Info, "Generated the settings file: " + scriptFileName);
				}
				SignMe(scriptFileName);
			}
		}

		private string GetSolver()
		{
			// The solver executable is expected in a Solver subfolder next to this assembly.
			return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Solver\\melnotro_plugin_AMD64.exe";
		}

		// Run the solver and wait for it to exit
		private void RunSolver()
		{
			string solver = GetSolver();
			if (!File.Exists(solver))
			{
				// Thrown before any tracking starts. Run's catch reports the message.
				throw new Exception("Can not find solver: " + solver);
			}
			PDNAnalyzerServerModule.TrackFeatureStart("RunSolver");
			try
			{
				// The solver gets the quoted script path with -i.
				string arguments = "-i " + PDNA.Common.StringUtils.AddQuotes(GetScriptFileName());
				Process process = new Process()
				{
					StartInfo = new ProcessStartInfo()
					{
						FileName = PDNA.Common.StringUtils.AddQuotes(solver),
						Arguments = arguments,
						RedirectStandardOutput = true,
						RedirectStandardError = true,
						CreateNoWindow = true,
						UseShellExecute = false,
						EnvironmentVariables =
					{
						["PATH"] = "",
						["PYTHONPATH"] = ""
					}
					},
					EnableRaisingEvents = true
				};
				// Handlers are attached before Start so that no early output or exit notice is
				// missed.
				process.OutputDataReceived += SimulatorManager_OutputDataReceived;
				process.Exited += Process_Exited;
				process.Start();
				// Standard error is drained too, so the solver never blocks on it.
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
				// The parameterless WaitForExit also waits for redirected asynchronous output to
				// reach end of stream. The handler's final null-Data call has therefore run before
				// RunSolver returns. A non-zero exit code does not throw here.
				process.WaitForExit();
			}
			finally
			{
				PDNAnalyzerServerModule.TrackFeatureStop("RunSolver");
			}
		}

		// Find the results directory
		// Resultsxxxx...
		public DirectoryInfo FindSolverResultFolderInfo()
		{
			if (!Directory.Exists(GetWorkingDirectory()))
			{
				return null;
			}
			DirectoryInfo parentFolder = new DirectoryInfo(GetWorkingDirectory());
			DirectoryInfo result = null;
			DateTime lastWriteTime = startTime;
			foreach (DirectoryInfo childFolder in parentFolder.GetDirectories("Results*", SearchOption.TopDirectoryOnly))
			{
				if (childFolder.LastWriteTime > lastWriteTime)
				{
					result = childFolder;
					lastWriteTime = childFolder.LastWriteTime;
				}
			}
			return result;
		}
		/// <summary>
		/// Analyze and update colors of meshes
		/// </summary>
		public void AnalyzeResult()
		{
			// Nothing is analysed until the result reports it is ready.
			if (!simulateResult.ReadyToAnalyze())
				return;

			// Voltage shifting is refreshed before the analysis runs.
			VoltageShiftingHelper.Refresh();

			simulateResult.AnalyzeResult(this, Settings.Conductors, networks, voltageRegulators);

			if (simulateResult.JsonResult != null)
			{
				// Only a positive maximum current density is tracked, truncated to a whole number.
				if (simulateResult.GetMaximumCurrentDensity() > 0)
					PDNAnalyzerServerModule.TrackFeatureValue("Result.MaxCurrentDensity", Convert.ToInt64(simulateResult.GetMaximumCurrentDensity()));
			}

			if (!SimulateResult.IsPassCritieria())
			{
				OutputMessage(MessageClass.eMessage_Info, SimulationConstants.FoundViolationMessage);
			}
			else
			{
				OutputMessage(MessageClass.eMessage_Info, SimulationConstants.NoViolationMessage);
			}
		}

		public void RefreshCalculationState()
		{
			CalculationStateChanged(IsRunningSimulation);
		}

		private void BackupConfigFileToResultFolder()
		{
			string backupConfigFileName = BackupConfigFileName;
			if (!string.IsNullOrEmpty(backupConfigFileName))
			{
				IPDNASerializtionService serializtionService = new PDNASerializtionService();
				serializtionService.SaveSimulatorToFile(this, backupConfigFileName, false);
			}
		}

		/// <summary>
		/// Empty when there is no fresh result folder or Name is blank. Otherwise it is
		/// &lt;Name&gt;.pdna inside that folder.
		/// </summary>
		public string BackupConfigFileName
		{
			get
			{
				var resultFolderFinfo = FindSolverResultFolderInfo();
				if (resultFolderFinfo != null)
				{
					if (!string.IsNullOrWhiteSpace(Name))
					{
						string fileName = Name + ".pdna";
						return Path.Combine(resultFolderFinfo.FullName, fileName);
					}
				}
				return "";
			}
		}

		/// <summary>
		/// The status starts as failed and becomes successful only when the mesh, pins and vias
		/// files all exist. Only the first missing one is reported. The virtual-pin files are not
		/// checked here. Loading follows a fixed order: the layer refresh needs the mesh JSON, and
		/// the analysis needs the layers. Exceptions are only logged, and then no progress
		/// notification is sent.
		/// </summary>
		public void LoadAndAnalyzeResult()
		{
			try
			{
				OutputMessage(MessageClass.eMessage_Info, SimulationConstants.LoadAndAnalyzeResult + Name);

				// Cleared at the start, because loading also runs outside Run when existing
				// results are opened.
				IsRunningSimulation = false;
				string progressMessage = SimulationConstants.RunFailedMessage;
				ProgressStatus status = ProgressStatus.EndFailed;

				// Just set up a system of filenames
				DirectoryInfo resultDirInfo = FindSolverResultFolderInfo();
				if (resultDirInfo != null)
				{
					string meshFileName = Path.Combine(resultDirInfo.FullName, SimulationConstants.MeshFileName);
					string pinsResultFile = Path.Combine(resultDirInfo.FullName, SimulationConstants.CsvPinsResultFile);
					string viasResultFile = Path.Combine(resultDirInfo.FullName, SimulationConstants.CsvViasResultFile);

					string networkPin2VirtualPinFile = Path.Combine(resultDirInfo.FullName, SimulationConstants.CsvVpin2PinResultFile);
					string virtualPinsResultFile = Path.Combine(resultDirInfo.FullName, SimulationConstants.CsvVPinsResultFile);
					string virtualCompIdFile = Path.Combine(resultDirInfo.FullName, SimulationConstants.CsvVComp2IdFile);

					if (!File.Exists(meshFileName))
					{
						meshFileName = "";
						OutputMessage(MessageClass.eMessage_Error, SimulationConstants.NoMeshResultFile);
					}
					else if (!File.Exists(pinsResultFile))
					{
						pinsResultFile = "";
						OutputMessage(MessageClass.eMessage_Error, SimulationConstants.NoPinsResultFile);
					}
					else if (!File.Exists(viasResultFile))
					{
						viasResultFile = "";
						OutputMessage(MessageClass.eMessage_Error, SimulationConstants.NoViassResultFile);
					}
					else
					{
						// Set the mesh files
						LoadMeshFromFile(meshFileName);

						LoadVirtualPinsResult(virtualPinsResultFile, networkPin2VirtualPinFile, virtualCompIdFile);

						LoadPinsResultFile(pinsResultFile);
						LoadViasResultFile(viasResultFile);
						simulateResult.MarkDataQualityAsLoaded(Settings);

						status = ProgressStatus.EndSuccessfullly;
						progressMessage = SimulationConstants.RunSuccessfulMessage;

						// Must follow the mesh load, since it maps the mesh's layer and net names
						// onto board objects.
						RefreshLayersAfterResultsLoaded();

						AnalyzeResult();
						Settings.Visualisation.ReinitAfterMeshLoaded();
						ResultLoaded?.Invoke(this, new EventArgs());

						RefreshCalculationState();
					}
				}
				// Sent whether or not the files were found, carrying the failed status when they
				// were not.
				NotifySimulateProgressChanged(progressMessage, status, 0);
			}
			catch (Exception ex)
			{
				OutputMessage(MessageClass.eMessage_Error, "Analyze Result Failed: " + ex.Message);
			}
		}

		private void Process_Exited(object sender, EventArgs e)
		{
			Process process = sender as Process;
			// Written only to the log file, not to the message output.
			string info = $@"Solver Process {process.Id} exited with code {process.ExitCode}.";
			WriteLog(info);
		}

		/// <summary>
		/// Blank lines are ignored. A null line marks the end of the stream and triggers the
		/// success or failure telemetry. Once a line containing the error marker appears,
		/// isFoundError stays true until the next PreProcess. Every later line, even from a later
		/// VRM iteration, is then added to errorLog and shown as an error.
		/// </summary>
		private void SimulatorManager_OutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(e.Data))
			{
				if (e.Data == null)
				{
					// end of output
					if (isFoundError == false)
					{
						PDNAnalyzerServerModule.TrackFeature("SimulationResult.Succeeded");
					}
					else
					{
						PDNAnalyzerServerModule.TrackFeature("SimulationResult.Failed");

						string exitCodeStr = "";
						// Takes the error log from the first "exit code " onward, e.g. "exit code
						// 3 ..." up to the end. It stays empty when that phrase is absent.
						int indexOfExitCode = errorLog.IndexOf("exit code ");
						if (indexOfExitCode >= 0)
						{
							exitCodeStr = errorLog.Substring(indexOfExitCode);
						}
						PDNAnalyzerServerModule.TrackException(new SolverException(exitCodeStr, errorLog), errorLog);

						if (exitCodeStr.Length > 0)
						{
							string exitCode;
							if (PDNA.Common.StringUtils.ExtractSolverExitCode(exitCodeStr, out exitCode))
							{
								PDNAnalyzerServerModule.TrackFeature("SolverExitCode." + exitCode);
							}
						}
					}
				}
				return;
			}
			WriteLog(e.Data);
			if (e.Data.Contains("<<error>>"))
			{
				isFoundError = true;
			}
			if (isFoundError)
			{
				errorLog += e.Data + Environment.NewLine;
				OutputMessage(MessageClass.eMessage_Error, e.Data);
			}
		}

		/// <summary>
		/// False when there is no board or no open document for its path.
		/// </summary>
		private bool IsBoardModified()
		{
			if (Board != null)
			{
				var serverDocument = melnotroDesignerService.GetDocumentByPath(Board.GetState_FileName());
				if (serverDocument != null)
					return serverDocument.GetModified();
				return false;
			}
			return false;
		}

		internal void NotifySimulateProgressChanged(string message, ProgressStatus status, int percent = 0)
		{
			ProgressChangedEventArgs e = new ProgressChangedEventArgs()
			{
				Message = message,
				Status = status,
				Percent = percent
			};
			// Posts through the captured context when available; otherwise it raises the event on
			// the calling thread.
			if (asyncOperation != null)
			{
				asyncOperation.Post(progressReporter, e);
			}
			else
			{
				progressReporter(e);
			}
		}

		private void ProgressReporter(object arg)
		{
			SimulationProgressChanged?.Invoke(this, arg as ProgressChangedEventArgs);
		}

		private void CreateLogWriter()
		{
			CloseLogWriter();

			// Overwrites any earlier log. AutoFlush puts each line on disk at once, so the log
			// survives even if the solver is killed.
			logWriter = new StreamWriter(GetLogFilePath(), false);
			logWriter.AutoFlush = true;
		}
		/// <summary>
		/// Exceptions on close are swallowed. Setting the field to null makes later WriteLog calls
		/// write nothing.
		/// </summary>
		private void CloseLogWriter()
		{
			try
			{
				if (logWriter != null)
				{
					logWriter.Close();
					logWriter = null;
				}
			}
			catch (Exception)
			{

			}
		}

		private void WriteLog(string message)
		{
			try
			{
				if (logWriter != null)
				{
					logWriter.WriteLine(message);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The steps run in order: the runability checks, then the working directory, then the log
		/// writer, so that every later message is logged. Next come ODB regeneration (only when id
		/// is 0), copying and signing the archive, and resetting error tracking and startTime. Last
		/// come the layer rebuild, deleting old Results folders and clearing the displayed result.
		/// </summary>
		private bool PreProcess(int id)
		{
			if (!IsRunable())
			{
				return false;
			}
			
			CreateWorkingDirectory();
			CreateLogWriter();

			// update ODB++ if needed
			if (id == 0 /* just for "Run" */ && GlobalPdnaProjects.GetPdnaProject(project).IsODBOutOfDate(BoardInfo))
			{
				OutputMessage(MessageClass.eMessage_Info, @"ODB file is out of date, regenerating it...");
				GlobalPdnaProjects.GetPdnaProject(project).UpdateODBIfNecessary(BoardInfo);
			}
			string odbFileFullName = GetODBppZipFileFullName();
			if (File.Exists(odbFileFullName))
			{
				string dest = Path.Combine(GetWorkingDirectory(), Path.GetFileName(odbFileFullName));
				// Copies the archive into the working directory, overwriting any earlier copy.
				File.Copy(odbFileFullName, dest, true);
				SignMe(dest);
			}
			else
			{
				// Run's catch reports this exception, and its finally still closes the log.
				throw new Exception(string.Format("Can not find odb file: {0}", odbFileFullName));
			}

			errorLog = "";
			isFoundError = false;
			// Set before the solver starts, so that a Results folder that could not be deleted
			// below is still ignored unless it is written again.
			startTime = DateTime.Now;

			BuildLayerInfo();

			// Delete Results... folders
			DirectoryInfo parentFolder = new DirectoryInfo(GetWorkingDirectory());
			foreach (DirectoryInfo childFolder in parentFolder.GetDirectories("Results*", SearchOption.TopDirectoryOnly))
			{
				try
				{
					childFolder.Delete(true);
				}
				catch (Exception)
				{

				}
			}

			ClearResult();

			return true;
		}

		private void PostProcess()
		{
			CloseLogWriter();
		}

		private void OutputDebugInfo(string message, bool outputToMessage)
		{
			if (outputToMessage)
			{
				OutputMessage(MessageClass.eMessage_Hint, message);
			}
		}

		/// <summary>
		/// Requires a non-empty IterStatusHistory for every linear and switched-mode regulator,
		/// since Last is called on it. Regulators of other kinds print an empty type and status.
		/// </summary>
		private void ShowStatusInfoOfVrms(string iterationInfo)
		{
			OutputDebugInfo(iterationInfo, true);
			foreach (VoltageRegulatorModel voltageRegulatorModel in VoltageRegulators)
			{
				string regulatorType = "";
				string statusInfo = "";
				if (voltageRegulatorModel is LinearVRMModel)
				{
					regulatorType = "Linear";
					LinearVRMModel model = voltageRegulatorModel as LinearVRMModel;
					LinearVRMStatusValues values = model.IterStatusHistory.Last();
					string Vout = "?";
					int count = model.IterStatusHistory.Count;
					// Vout is the latest Vin minus the previous iteration's V2. For example, Vin 5
					// and a previous V2 of 1.8 give 3.2. With only one entry it stays "?".
					if (count > 1)
					{
						LinearVRMStatusValues previousValues = model.IterStatusHistory[count - 2];
						Vout = (values.Vin - previousValues.V2).ToString();
					}
					statusInfo = string.Format("V2 {0}, Vin {1}, Vset {2}, Vref {3}, Sm {4}, Vout = {5}",
						values.V2, values.Vin, values.VSet, values.VRef, values.Sm, Vout);
				}
				else if (voltageRegulatorModel is SwitchedModeVRMModel)
				{
					regulatorType = "SMPS";
					statusInfo = (voltageRegulatorModel as SwitchedModeVRMModel)
						.IterStatusHistory.Last().ToString();
				}
				else if (voltageRegulatorModel is SwitchedModeSenseVRMModel)
				{
					regulatorType = "SMPS_S";
					statusInfo = (voltageRegulatorModel as SwitchedModeSenseVRMModel)
						.IterStatusHistory.Last().ToString();
				}
				string info = string.Format("VRM [{0}] [{1}] [{2}]: {3}",
						regulatorType
						, voltageRegulatorModel.OutNetwork.Name
						, voltageRegulatorModel.OutNetwork.GetID(voltageRegulatorModel)
						, statusInfo
						);
				OutputDebugInfo(info, true);
			}
		}

		/// <summary>
		/// Fails quietly when the client is quitting. A missing technology licence or a layer stack
		/// failing IsLayerStackValidForSimulation is reported as an error first.
		/// </summary>
		private bool IsRunable()
		{
			if (DXP.GlobalVars.Client.IsQuitting())
			{
				return false;
			}

			var serverSecurity = DXP.GlobalVars.Server as IServerSecurity;
			if (serverSecurity == null || !serverSecurity.IsTechnologySetSupported(SimulationConstants.TechSet))
			{
				OutputMessage(MessageClass.eMessage_Error, SimulationConstants.LicenseNotActivatedMessage);
				return false;
			}

			string errorMessage = "";
			if (!IsLayerStackValidForSimulation(out errorMessage))
			{
				OutputMessage(MessageClass.eMessage_Error, errorMessage);
				return false;
			}
			return true;
		}

		/// <summary>
		/// An id of 0 also regenerates an out-of-date ODB archive before the run. The finally block
		/// runs even when PreProcess returns false. It always reports completion, clears the
		/// running flag and closes the log.
		/// </summary>
		public void Run(int id)
		{
			try
			{
				if (!PreProcess(id))
				{
					return;
				}

				OutputMessage(MessageClass.eMessage_Info, string.Format("Begin analyzing {0}", Name));

				IsRunningSimulation = true;
				Report.Reinit();
				RefreshCalculationState();

				// A deferred query, evaluated again each time a regulator reads it in
				// ResetIterateStatus.
				var nominalVoltages = GlobalPdnaProjects.GetPdnaProject(project).DcnetManager.IdentifiedNets.Select(x => Tuple.Create(x.Name, x.NominalVoltage));

				foreach (VoltageRegulatorModel voltageRegulatorModel in VoltageRegulators)
				{
					voltageRegulatorModel.ResetIterateStatus(nominalVoltages, VoltageRegulators);
				}
				int iterationCount = 0;
				// The solver always runs at least once. The settings message is shown only on the
				// first pass unless VRM debug output is on.
				do
				{
					if (PDNAnalyzerServerModule.PDNServerOptions.DebugOptions.OutputVRMDebugInfo)
					{
						string iterationInfo = string.Format("vrm iteration {0}", iterationCount);
						ShowStatusInfoOfVrms(iterationInfo);
					}

					NotifySimulateProgressChanged(SimulationConstants.GenerateSettingsMessage, ProgressStatus.StartSettings);
					GenerateScriptFile(iterationCount == 0 || PDNAnalyzerServerModule.PDNServerOptions.DebugOptions.OutputVRMDebugInfo);
					NotifySimulateProgressChanged(SimulationConstants.GenerateSettingsMessage, ProgressStatus.FinishSettings);

					NotifySimulateProgressChanged(SimulationConstants.RunSolverMessage, ProgressStatus.StartSolver);
					RunSolver();

					iterationCount++;
				} while (UpdateVRMsAndCheckNeedRunAgain());

				if (PDNAnalyzerServerModule.PDNServerOptions.DebugOptions.OutputVRMDebugInfo)
				{
					ShowStatusInfoOfVrms("Last status of VRMS:");
				}

				// Results are loaded only if the solver wrote a Results folder after startTime.
				// The config backup goes into that same folder.
				if (FindSolverResultFolderInfo() != null)
				{
					LoadAndAnalyzeResult();
					BackupConfigFileToResultFolder();
				}
				else
				{
					OutputMessage(MessageClass.eMessage_Error, SimulationConstants.NoResultFolder);
				}
			}
			catch (Exception ex)
			{
				OutputMessage(MessageClass.eMessage_Error, ex.Message);
				PDNAnalyzerServerModule.TrackException(ex, ex.Message);
			}
			finally
			{
				OutputMessage(MessageClass.eMessage_Info, string.Format("Analysis Complete {0}", Name));
				IsRunningSimulation = false;
				RefreshCalculationState();

				PostProcess();
			}
		}

		/// <summary>
		/// Returns false, ending Run's loop, when there is no fresh result folder, no regulators,
		/// or any of the three virtual-pin files is missing. Otherwise it feeds the virtual-pin
		/// results to every regulator. It repeats only while some regulator is not yet stable, and
		/// it adjusts all regulators for the next pass only in that case.
		/// </summary>
		private bool UpdateVRMsAndCheckNeedRunAgain()
		{
			DirectoryInfo resultDirInfo = FindSolverResultFolderInfo();
			if (resultDirInfo != null && VoltageRegulators.Count > 0)
			{
				string networkPin2VirtualPinFile = Path.Combine(resultDirInfo.FullName, SimulationConstants.CsvVpin2PinResultFile);
				string virtualPinsResultFile = Path.Combine(resultDirInfo.FullName, SimulationConstants.CsvVPinsResultFile);
				string virtualCompIdFile = Path.Combine(resultDirInfo.FullName, SimulationConstants.CsvVComp2IdFile);
				if (!File.Exists(networkPin2VirtualPinFile) || !File.Exists(virtualPinsResultFile) || !File.Exists(virtualCompIdFile))
				{
					return false;
				}
				LoadVirtualPinsResult(virtualPinsResultFile, networkPin2VirtualPinFile, virtualCompIdFile);

				foreach (VoltageRegulatorModel voltageRegulatorModel in VoltageRegulators)
				{
					voltageRegulatorModel.UpdateIterateStatusFromSimulation(
						SimulateResult.VirtualPinsResult);
				}

				if (NeedCalculateVRMProgress())
				{
					double progress = CalculateVRMSimulationProgress();
					OutputMessage(MessageClass.eMessage_Info, $"Simulation Progress: {PDNA.Common.StringUtils.ToPercentString(progress, 4)}");
				}

				bool needRunSolverAgain = VoltageRegulators.Any(x => !x.IsStablelized());

				if (needRunSolverAgain)
				{
					foreach (VoltageRegulatorModel voltageRegulatorModel in VoltageRegulators)
					{
						voltageRegulatorModel.AdjustIterateStatusForNextSimulation();
					}
				}
				return needRunSolverAgain;
			}
			return false;
		}

		/// <summary>
		/// Progress is reported only when at least one regulator iterates.
		/// </summary>
		private bool NeedCalculateVRMProgress()
		{
			if (VoltageRegulators == null || VoltageRegulators.Count == 0)
			{
				return false;
			}
			return VoltageRegulators.Any(x => x.IsIterative());
		}

		/// <summary>
		/// Calculate VRM iteration progress
		/// </summary>
		/// <returns>The iteration progress.The value is between 0.1 and 1</returns>
		private double CalculateVRMSimulationProgress()
		{
			// maps x = 0.5 ~ SimulationConsts.VRMIterationChangeRatioLimit to y = 0.1 ~ 1

			double x0 = 0.5;
			double x1 = PDNA.Common.SimulationConsts.VRMIterationChangeRatioLimit;

			double y0 = 0.1;
			double y1 = 1;

			// A linear mapping with slope k1 and offset b1. It gives 0.1 at a change ratio of 0.5
			// and 1 at VRMIterationChangeRatioLimit.
			double k1 = (y1 - y0) / (x1 - x0);
			double b1 = y0 - x0 * k1;

			// The worst (largest) change ratio over all regulators drives the progress. The caller
			// guarantees the list is non-empty.
			double change = VoltageRegulators.Select(x => x.GetChangeRatio()).Max();
			// if double.MaxValue , set it as y0; otherwise set it as a value between [y0, y1]
			if (change == double.MaxValue)
				return y0;
			if (change < x1)
				return 1;
			// Between the two end points the value follows the line, then is clamped to [0.1, 1].
			double progress = change * k1 + b1;
			if (progress < y0)
				progress = y0;
			else if (progress > y1)
				progress = y1;
			return progress;
		}

		public void CancelSolver()
		{
			// kill solver
			try
			{
				// Kills every local process with these names, not only those started here. The
				// first failed kill skips the remaining ones. A killed solver lets RunSolver's
				// WaitForExit return.
				Process[] pluginProcesses = Process.GetProcessesByName("melnotro_plugin_AMD64");
				foreach (var process in pluginProcesses)
				{
					process.Kill();
				}

				Process[] solverProcesses = Process.GetProcessesByName("solverccd_AMD64");
				foreach (var process in solverProcesses)
				{
					process.Kill();
				}
			}
			catch (Exception)
			{

			}

			// Reported and the running flag cleared even if no process was found.
			OutputMessage(MessageClass.eMessage_Info, SimulationConstants.RunCancelledMessage);
			IsRunningSimulation = false;
			RefreshCalculationState();
		}

		private void ChangeToPIDCViewConfig(bool changeTo2DView)
		{
			// Sends the designer's view-configuration command with the 2D or 3D view configuration
			// name.
			string cmdStr = "PCB:ChangeViewConfiguration";
			string parameters = "";
			if (changeTo2DView)
			{
				parameters = string.Format("Kind=PCBView|_Value_={0}", PDNAnalyzer.Common.SimulationConstants.View2dConfigName);
			}
			else
			{
				parameters = string.Format("Kind=PCBView|_Value_={0}", PDNAnalyzer.Common.SimulationConstants.View3dConfigName);
			}
			melnotroDesignerService.RunADCommand(cmdStr, parameters);
		}

		public void ChangeToStandardViewConfig()
		{
			Settings.Visualisation.SetToStandardView();
		}

		private void LoadMeshFromFile(string fileName)
		{
			try
			{
				// Errors are shown in a dialog instead of being thrown, so loading goes on.
				// JsonResult may stay null, and later steps check for that.
				simulateResult.LoadMeshResultFromFile(fileName);
			}
			catch (Exception ex)
			{
				DXP.Utils.ShowError(ex.Message, "");
			}
		}

		/// <summary>
		/// Every layer is first marked as absent from the results. Layers named in the results are
		/// marked present under their board name. Names with no matching board layer are added as
		/// synthetic layers that use that name for both fields. Each result child is then linked to
		/// its layer and to the net whose ODB-form name matches.
		/// </summary>
		private void RefreshLayersAfterResultsLoaded()
		{
			if (simulateResult.JsonResult == null)
			{
				return;
			}
			var layerNames = simulateResult.JsonResult.GetAllLayers();
			foreach (var layer in Layers)
			{
				layer.PresentedInResults = false;
				layer.DisplayedName = "";
			}
			foreach (var layerName in layerNames)
			{
				LayerObject layer = LayerObject.FindByOdbName(layerName, Layers);
				if (layer != null)
				{
					layer.PresentedInResults = true;
					layer.DisplayedName = layer.Info.LayerName;
					layer.IsSynthetic = false;
				}
				else
				{
					LayerObject newLayer = new LayerObject();
					newLayer.IsSynthetic = true;
					newLayer.PresentedInResults = true;
					newLayer.DisplayedName = layerName;
					newLayer.Info = new LayerInfo();
					newLayer.Info.LayerName = layerName;
					newLayer.Info.OdbName = layerName;
					Layers.Add(newLayer);
				}
			}
			foreach (var jsonChild in simulateResult.JsonResult.Children)
			{
				jsonChild.LayerObject = LayerObject.FindByOdbName(jsonChild.Layer, Layers);
				// The search stops at the first match. An unmatched child keeps its ODB net name
				// and has no NetObject.
				foreach (var net in Nets)
				{
					// net in results is ODB++ format, need convert
					// backward compatiable: keep this 
					string odbNetName = this.BoardInfo.GetOdbNetName(net);

					if (jsonChild.Net.Equals(odbNetName, StringComparison.InvariantCultureIgnoreCase))
					{
						jsonChild.NetObject = net;
						jsonChild.Net = net.Name; // netname convert back (ODB++ syntax to Melnotro syntax)
						break;
					}
				}
			}
		}

		/// <summary>
		/// Runs the full update sequence once after results load: invalidate, clear, draw, reset
		/// highlights, finalise, then reset the view and zoom.
		/// </summary>
		public void FirstDrawingAfterLoading()
		{
			if (simulateResult != null && simulateResult.ReadyToAnalyze())
			{
				PrepareToUpdateMeshes();
				ClearMeshDisplay();
				RedrawMesh();
				WorstCasesHighlightingHelper.Refresh(WorstCasesHighlighting.Helper.ResetMode.Reset);
				FinalisateAfterMeshesUpdating();
				Settings.Visualisation.ResetView();
				ZoomToBoardBounds();
			}
		}

		public void ZoomToBoardBounds()
		{
			if (simulateResult.JsonResult == null)
				return;
			// The bounds are in mils relative to the board origin. The offsets, last set by
			// RedrawMesh, shift them back to board coordinates.
			BoundBox bounds = simulateResult.JsonResult.GetChildrenBounds();
			int left, bottom, right, top;
			if (bounds.Width > 0 && bounds.Height > 0)
			{
				left = EDP.Utils.MilsToCoord(bounds.DimensionX.Min + Settings.Visualisation.XOffsetMils);
				bottom = EDP.Utils.MilsToCoord(bounds.DimensionY.Min + Settings.Visualisation.YOffsetMils);
				right = EDP.Utils.MilsToCoord(bounds.DimensionX.Max + Settings.Visualisation.XOffsetMils);
				top = EDP.Utils.MilsToCoord(bounds.DimensionY.Max + Settings.Visualisation.YOffsetMils);
				Board.GraphicalView_ZoomOnRect(left, bottom, right, top);
			}
			else
			{
				// When the result bounds have zero width or height, the zoom falls back to the
				// board outline, or to the whole board if there is no outline.
				CoordRect boardRect = Board.BoundingRectangle();
				var boardOutline = Board.GetState_BoardOutline();
				if (boardOutline != null)
					boardRect = boardOutline.BoundingRectangle();
				Board.GraphicalView_ZoomOnRect(boardRect.Left, boardRect.Bottom, boardRect.Right, boardRect.Top);
			}
		}

		//Remove mesh displayed on the PCB doc
		internal void ClearMeshDisplay()
		{
			// Board meshes are always removed first. The helper lists and equipotential lines are
			// cleared only when result children exist.
			Board.ClearMeshes();

			if (simulateResult?.JsonResult?.Children != null)
			{
				WorstCasesHighlightingHelper.ClearMeshesList();
				CurrentDirectionArrowsHelper.ClearMeshesList();
				PickProbePointsHelper.ClearMeshesList();
				foreach (var jsonChild in simulateResult?.JsonResult?.Children)
				{
					jsonChild.RemoveEquipotentialLines(this);
				}
			}
			// The mesh id map is cleared every time, so stale ids are never reused by RedrawMesh.
			simulateResult?.ClearMeshesMap();
		}

		/// <summary>
		/// Load virtual pin result from file
		/// </summary>
		/// <param name="vpinsFileName">virtual pins current information</param>
		private void LoadVirtualPinsResult(string vpinsFileName, string vpin2pinFileName, string vcomp2IdFileName)
		{
			IEnumerable<PDNA.DataModel.PinObject> pinObjects = GetAllPinObjects();
			// A fresh generator rebuilds the virtual component ids in the same way
			// GenerateScriptFile's generator works, so the ids can be matched to the solver's
			// output.
			ISolverSettingsGenerator settingsGenerator = new SolverSettingsGenerator(this);
			IEnumerable<VirtualCompId> virtualCompIds = settingsGenerator.BuildVirtualCompIds();
			simulateResult.LoadVirtualPinsResult(BoardInfo, pinObjects, virtualCompIds, vpinsFileName, vpin2pinFileName, vcomp2IdFileName);
		}
		/// <summary>
		/// Load pins result file to simulate result based on csv file.
		/// </summary>
		/// <param name="fileName">Target file path</param>
		private void LoadPinsResultFile(string fileName)
		{
			IEnumerable<PDNA.DataModel.PinObject> pinObjects = GetAllPinObjects();
			simulateResult.LoadPinsResult(fileName, BoardInfo, pinObjects);
		}

		/// <summary>
		/// Load vias result file to simulate result based on csv file.
		/// </summary>
		/// <param name="fileName">Target file path</param>
		private void LoadViasResultFile(string fileName)
		{
			// Via results are read using the via wall thickness from the conductor settings.
			simulateResult.LoadViasResult(fileName, Board, Layers, Settings.Conductors.ViaWallThickness);
		}

		public void RedrawMesh()
		{
			if (simulateResult.JsonResult == null || simulateResult.JsonResult.Children == null)
				return;

			// Nothing is drawn, not even the legend, when the node filter has no selection.
			if (Settings.Visualisation.CurrentNodeFilter == null || !Settings.Visualisation.CurrentNodeFilter.HaveSelection())
				return;

			// The board origin is read on every redraw. These offsets are reused by
			// ZoomToBoardBounds.
			Settings.Visualisation.XOffsetMils = EDP.Utils.CoordToMils(Board.GetState_XOrigin());
			Settings.Visualisation.YOffsetMils = EDP.Utils.CoordToMils(Board.GetState_YOrigin());
			List<JsonResultChild> childrenNeedToDraw = simulateResult.JsonResult.GetChildrenWhichNeedToDraw(Settings.Visualisation);
			foreach (var child in childrenNeedToDraw)
			{
				string meshJsonString = child.ToJsonString(Settings.Visualisation);
				// Each added mesh id is recorded against its child so it can be found by id later.
				simulateResult.UpdateMeshIdMap(child, Board.AddMesh(meshJsonString));
			}
			// add the color legend
			Board.AddMesh(Settings.Visualisation.ToJsonColorLegend().ToJsonString());

			CurrentDirectionArrowsHelper.Refresh(childrenNeedToDraw);

			PickProbePointsHelper.Refresh();
		}

		private string GetTemplateComponentString(ComponentObject component)
		{
			// Pipe-separated fields: unique id, X, Y, designator.
			return string.Format("{0}|{1}|{2}|{3}", component.UniqueID, component.X, component.Y, component.Designator);
		}

		/// <summary>
		/// Clears the networks, regulators and settings. Loaded results are left alone.
		/// TemplateModified raises its event only if it was true.
		/// </summary>
		internal void Reset()
		{
			CurrentTemplateFile = "";
			networks.Clear();
			voltageRegulators.Clear();
			Settings.Reset();
			TemplateModified = false;
		}

		private void ClearResult()
		{
			// Clears the display, then returns visualisation to split-range voltage with the
			// filters reset.
			ClearMeshDisplay();
			Settings.Visualisation.ValueScaleBy = PDNAnalyzer.Data.Settings.VisualisationSettings.ValueScaleType.SplitRange;
			Settings.Visualisation.LoadMeshKind = PDNAnalyzer.Data.Settings.VisualisationSettings.MeshKind.Voltage;
			Settings.Visualisation.ResetFilters();
		}

		/// <summary>
		/// Changing Name moves the working directory and the backup file name.
		/// </summary>
		public string Name { get; set; }

		public string BoardFileName { get; internal set; }

		public bool IsConfigInStale { get; internal set; }

		/// <summary>
		/// Begin to update meshes on PCB view.
		/// Should be called before any sequence of operations which updates meshes
		/// </summary>
		public void PrepareToUpdateMeshes()
		{
			// Invalidates the whole board view so that mesh changes are repainted.
			Board.ViewManager_GraphicallyInvalidatePrimitive(Board);
		}

		/// <summary>
		/// Finalise the meshes updating. Should be called when all updating operations are finished.
		/// </summary>
		public void FinalisateAfterMeshesUpdating()
		{
			Board.Update_PCBGraphicalView(false, true);
			Board.ViewManager_FullUpdate();
		}

		/// <summary>
		/// Set the meshes that were added to highlight something by helpers as untouchable
		/// </summary>
		public void SetSyntheticMeshesAsUntouchable()
		{
			// Requires simulateResult.JsonResult to be non-null, since its children are read
			// without a check.
			WorstCasesHighlightingHelper.MakeMeshesUntouchable();
			CurrentDirectionArrowsHelper.MakeMeshesUntouchable();
			PickProbePointsHelper.MakeMeshesUntouchable();
			foreach (var child in simulateResult.JsonResult.Children)
			{
				child.MakeEquipotentialLinesUntouchable(this);
			}
		}

		/// <summary>
		/// Set the meshes that were added to highlight something by helpers as touchable
		/// </summary>
		public void SetSyntheticMeshesAsTouchable()
		{
			WorstCasesHighlightingHelper.MakeMeshesTouchable();
			CurrentDirectionArrowsHelper.MakeMeshesTouchable();
			PickProbePointsHelper.MakeMeshesTouchable();
			foreach (var child in simulateResult.JsonResult.Children)
			{
				child.MakeEquipotentialLinesTouchable(this);
			}
		}

		/// <summary>
		/// The synthetic overlays are made untouchable for the pick, so the point hits result
		/// meshes and not arrows or markers. The finally block restores them even if the pick
		/// throws. Coordinates are made relative to the board origin. via can be set even when
		/// false is returned, since true needs CalculatePatchValue to succeed.
		/// </summary>
		internal bool GetMeshValueByPoint(int x, int y, out double value, out int intersectX, out int intersectY, out int intersectZ, out string meshName, out string title, out string groundString, out CsvViaResultItem via)
		{
			intersectX = 0;
			intersectY = 0;
			intersectZ = 0;
			title = "Voltage";
			value = 0;
			meshName = "Voltage";
			groundString = "";
			via = null;
			if (Settings.Visualisation.LoadMeshKind == VisualisationSettings.MeshKind.CurrentDensity)
			{
				title = "Current Density";
			}
			if (simulateResult != null && simulateResult.JsonResult != null)
			{
				int kindOfObject = -1;
				int layerIndex = 0, primitiveKind = 0, primitiveIndex = 0;
				bool foundMesh = false;
				try
				{
					SetSyntheticMeshesAsUntouchable();
					foundMesh = Board.GetMeshPatchFromPoint(x, y, ref kindOfObject, ref layerIndex, ref primitiveKind,
									   ref primitiveIndex, ref intersectX, ref intersectY, ref intersectZ);
				}
				finally
				{
					SetSyntheticMeshesAsTouchable();
				}
				if (foundMesh)
				{
					intersectX = intersectX - Board.GetState_XOrigin();
					intersectY = intersectY - Board.GetState_YOrigin();
					var jsonResultChild = SimulateResult.FindJsonResultChild(kindOfObject);
					if (jsonResultChild?.LayerObject != null)
					{
						// try find via first
						via = simulateResult.FindVia(intersectX, intersectY, jsonResultChild.LayerObject);
					}

					if (simulateResult.CalculatePatchValue(kindOfObject, layerIndex, primitiveKind, primitiveIndex, intersectX, intersectY, intersectZ, Settings.Visualisation, out value, out meshName))
					{
						return true;
					}
				}
			}
			return false;
		}

		public TUnit GetBoardUnit()
		{
			// Falls back to imperial units when there is no board.
			if (Board != null)
				return Board.GetState_DisplayUnit();
			// return default
			return TUnit.eImperial;
		}

		internal void RemoveResults()
		{
			// The display is cleared before simulateResult is replaced, because ClearMeshDisplay
			// needs the old result's children.
			ClearResult();
			simulateResult = new SimulateResult();
			ChangeToStandardViewConfig();
			PDNAServiceProvider.ADService.ClearHighlightFilter(Board);
			try
			{
				DirectoryInfo workingFolder = new DirectoryInfo(GetWorkingDirectory());
				if (workingFolder.Exists)
				{
					// Deletion stops silently at the first folder that cannot be deleted.
					foreach (DirectoryInfo childFolder in workingFolder.GetDirectories("Results*", SearchOption.TopDirectoryOnly))
					{
						childFolder.Delete(true);
					}
				}
			}
			catch (Exception)
			{

			}
		}
	}
}
