/*
 * Runs one routing session from start to end: Run calls Initialize, then Route, Finallize and
 * PrintReport, and always ends with FinalCleanUp. Initialize makes a temporary session folder,
 * reads route guides, validates the primitive set, copies the engine, writes the command file and
 * exports the DSN design file. Route starts the engine in that folder and streams its output to
 * the progress handler while AbortWorker watches for Esc. Finallize imports the SES result,
 * applies pin swaps, glosses if asked and logs completion figures. RouteTracker times each phase
 * for the report.
 */
using DXP;
using PCB;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Path = System.IO.Path;

namespace ActiveRoute
{
    internal class ActiveRouterCore
    {
        private const String RouterFolder = "Router";
        private const String RouterExeFilename = "ActiveRoute.exe";
        private const String RouterDllFilename = "ActiveRoute.dll";
        private const String RouterScmdFilename = "ActiveRoute.scmd";
        private const String RouterGuideFilename = "RouteGuide.txt";
        private const String RouteGuideFromTosFilename = "RouteGuideFromTos.txt";
        private const String PinSwapFilename = "PinSwap.txt";
        private const String PinSwapFileExt = ".pinswap";
        private const String Msvcr1Filename = "msvcp100.dll";
        private const String Msvcr2Filename = "msvcr100.dll";

        /// <summary>
        /// When true, Finallize runs the gloss command over the new routes.
        /// </summary>
        private bool glossResults;
        private String pcbDocFileName;
        private List<String> extraScmd;
        /// <summary>
        /// Base parameter string for every route guide command; the constructor turns null into an
        /// empty string.
        /// </summary>
        private String paramsRouteGuide;
        private String paramsDsn;

        private RouteTracker tracker;
        private ScmdTemplate scmdTemplate;
        private PrimitiveSet primitiveSet;
        private List<String> activeRouteLog;
        private PinSwapMatcher pinSwapMatcher;
        private ProgressMessageHandler progress;

        /// <summary>
        /// Per-run temporary folder holding the DSN, SES, command file, guide files and engine
        /// copies; FinalCleanUp deletes it unless debug mode is on.
        /// </summary>
        private String sessionDir;
        private String inputFilePath;
        private String outputFilePath;
        private String scmdFilePath;
        private String projectDirectory;
        private String internalProjectName;
        /// <summary>
        /// Selection count read from the generated command file; zero makes Finallize use the
        /// engine's last reported completion instead of counting from-tos.
        /// </summary>
        private int selectionCount;
        /// <summary>
        /// From-to count taken after DSN export, used as the baseline that the count after routing
        /// is subtracted from.
        /// </summary>
        private int totalFromtosCount;
        /// <summary>
        /// GuideExists means the guide file listed nets; GuideError means it held guide_path lines
        /// but no nets; None covers every other case.
        /// </summary>
        private enum RouteGuideState
        {
            None,
            GuideError,
            GuideExists,
        }
        private RouteGuideState routeGuideState;
        private bool HasRouteGuide { get { return routeGuideState == RouteGuideState.GuideExists; } }
        /// <summary>
        /// Set when a pin swap replaced a net, which leads to the schematic update prompt.
        /// </summary>
        private bool hasPinSwapChanges;

        public ActiveRouterCore(
            string argPcbDocFileName,
            List<uint> argLayers,
            bool glossResults,
            List<String> argExtraScmd,
            String argParamsRouteGuide,
            String argParamsDsn)
        {
            this.pcbDocFileName = argPcbDocFileName;
            // A non-null list is used directly, so the later insertions and the removal of "route"
            // are made in the caller's list.
            this.extraScmd = (argExtraScmd == null) ? new List<String>() : argExtraScmd;
            this.paramsRouteGuide = (argParamsRouteGuide == null) ? String.Empty : argParamsRouteGuide;
            this.paramsDsn = (argParamsDsn == null) ? String.Empty : argParamsDsn;
            this.glossResults = glossResults;

            this.tracker = new RouteTracker();
            this.activeRouteLog = new List<string>();
            this.pinSwapMatcher = new PinSwapMatcher();
            // The primitive set and the progress handler share activeRouteLog, so their messages
            // appear in the report.
            this.primitiveSet = new PrimitiveSet(pcbDocFileName, argLayers, activeRouteLog);
            this.scmdTemplate = new ScmdTemplate(Path.GetDirectoryName(pcbDocFileName));
            this.progress = new ProgressMessageHandler(activeRouteLog);
        }

        public void Run()
        {
            Utils.IsEscPressed();
            this.progress.Init();
            this.tracker.Track();

            try
            {
                // The routing steps run only when the barrier reports that Initialize returned
                // true.
                if (Utils.ExceptionBarrier(Initialize))
                {
                    Utils.ExceptionBarrier(() =>
                    {
                        try
                        {
                            // A cancellation in Route or Finallize skips every later step,
                            // including the report.
                            Route();
                            Finallize();
                            PrintReport();
                        }
                        catch (OperationCanceledException)
                        {
                            // Do not proceed with Finallze if request is canceled.
                        }
                    });
                }                                
            }
            finally
            {
                // Runs after success, decline, cancellation or error alike, so progress always
                // closes and the session folder is removed.
                this.progress.Finish();
                Utils.ExceptionBarrier(() =>
                {
                    FinalCleanUp();
                });
            }
        }

        private void PrintReport()
        {            
            // Builds one message whose sub-items are the phase timings followed by the session
            // log; nothing is reported when no message manager is available.
            IDXPMessagesManager messageManager;
            if (Utils.TryGetMessageManager(out messageManager) == false)
                return;

            IDXPMessageItemDetails details = IDXPMessagesManagerHelper.CreateMesssageItemDetails(messageManager);

            IDXPMessageSubItem root = IDXPMessageItemDetailsHelper.GetRootItem(details);

            List<String> log = new List<string>();

            log.Add("ActiveRoute total time : " + Utils.TimeSpanToMinutes(tracker.TotalTime));
            log.Add("Initial setup : " + Utils.TimeSpanToMinutes(tracker.GetTiming(RouteTimings.Initialization)));
            log.Add("ActiveRoute : " + Utils.TimeSpanToMinutes(tracker.GetTiming(RouteTimings.Routing)));
            // The Finalization phase is shown under the net analyzer label.
            log.Add("Net analyzer : " + Utils.TimeSpanToMinutes(tracker.GetTiming(RouteTimings.Finalization)));
            log.Add("ActiveRoute session log :");
            log.AddRange(activeRouteLog);

            log.ForEach((string d) =>
            {
                root.AddSubItem(d, -1, "", "");
            });

            messageManager.AddMessage2("ActiveRoute",
                "Time : " + Utils.TimeSpanToMinutes(tracker.TotalTime),
                "ActiveRoute",
                Path.GetFileName(this.pcbDocFileName),
                "", "", 0,                
                false, "", "", details);
        }

        private void FinalCleanUp()
        {
            if (Utils.DebugMode == false)
            {
                // Debug mode keeps the session folder so its files can be inspected after the run.
                Directory.Delete(this.sessionDir, true);
            }

            // Cleared so a later cancellation cannot undo this run's board.
            AbortWorker.UndoBoard = null;

            const String PreferenceExt = ".arpref";

            // The preference file sits beside the PCB document and is named after the sanitized
            // document name.
            String preferenceFile = Path.Combine(projectDirectory, internalProjectName + PreferenceExt);

            if (File.Exists(preferenceFile))
            {
                File.Delete(preferenceFile);
            }
        }

        private bool Initialize()
        {
            // Only a successful setup keeps its timing and logs the layer and net counts; a
            // decline or cancellation discards the timing and returns false, and other errors are
            // rethrown to the barrier.
            this.tracker.Start(RouteTimings.Initialization);

            try
            {
                bool result = InitializeInternal();

                if (result)
                {
                    this.tracker.Stop();
                    this.tracker.Track("Layers.Count", primitiveSet.Layers.Count);
                    this.tracker.Track("Nets.Count", primitiveSet.Nets.Count);
                }
                else
                {
                    this.tracker.Cancel();
                }

                return result;
            }
            catch (OperationCanceledException)
            {
                this.tracker.Cancel();
                return false;
            }
            catch
            {
                this.tracker.Cancel();
                throw;
            }
        }

        private void Route()
        {
            // Timing is discarded on any exception, and the exception propagates so Finallize does
            // not run.
            this.tracker.Start(RouteTimings.Routing);
            try
            {
                RouteInternal();
                this.tracker.Stop();
            }
            catch
            {
                this.tracker.Cancel();
                throw;
            }
        }

        private void Finallize()
        {
            this.tracker.Start(RouteTimings.Finalization);
            try
            {
                FinallizeInternal();
                this.tracker.Stop();
            }
            catch
            {
                this.tracker.Cancel();
                throw;
            }

            // With no counted selection, completion comes from the engine's last progress line.
            if (this.selectionCount == 0)
            {
                this.activeRouteLog.Add("Completion of Selected Connections " + this.progress.LastCompletionStr);
                this.tracker.Track("Completion.Percent", progress.LastCompletionInt);
            }
            else
            {
                // Example: 50 from-tos before routing, 38 after, 10 selected, no guide: 50 - 38 =
                // 12, clamped to 10, so 100%. With a guide the selection is also subtracted: 50 -
                // 38 - 10 = 2, so 20%.
                int fromtosCount = this.totalFromtosCount - this.primitiveSet.GetFromToCount() - (this.HasRouteGuide ? this.selectionCount : 0);
                fromtosCount = fromtosCount > this.selectionCount ? this.selectionCount : fromtosCount;
                double completionPercent = ((double)fromtosCount / (double)this.selectionCount) * 100.0;
                activeRouteLog.Add($"Completion {completionPercent:0.0}% / Selected {selectionCount} / Routed {fromtosCount} / Failed {selectionCount - fromtosCount}");
                // Example: 3 of 8 routed logs 37.5% and tracks 38, as the midpoint rounds away
                // from zero.
                tracker.Track("Completion.Percent", Convert.ToInt32(Math.Round(completionPercent, MidpointRounding.AwayFromZero)));
            }

            if (this.hasPinSwapChanges)
            {
                if (DXP.Utils.ConfirmNoYes("Update Schematic with Pin Swap Changes?"))
                {
                    // Compares the project and updates the other side, so swapped pins reach the
                    // schematic only after the user confirms.
                    DXP.Utils.RunCommand("WorkspaceManager:Compare", "ObjectKind=Project|Action=UpdateOther", IClientHelper.GetCurrentView(DXP.GlobalVars.Client));
                }
            }
        }

        private bool InitializeInternal()
        {
            progress.Set(2, "Initializing...");
            hasPinSwapChanges = false;
            projectDirectory = Path.GetDirectoryName(pcbDocFileName);
            internalProjectName = Utils.GetCorrectFileName(Path.GetFileNameWithoutExtension(pcbDocFileName));
            // The folder name joins the project folder name and the sanitized document name behind
            // an "AR_" prefix.
            sessionDir = Utils.CreateTempFolder("AR_" + Path.GetFileName(projectDirectory) + "_" + internalProjectName);

            // Only the file names are written into the command file, because the engine runs with
            // the session folder as its current directory.
            inputFilePath = Path.Combine(sessionDir, "route.dsn");
            outputFilePath = Path.Combine(sessionDir, "route.ses");
            scmdFilePath = Path.Combine(sessionDir, RouterScmdFilename);

            List<String> selectedNetNames = new List<String>();
            List<String> routeGuideFile = new List<String>();

            // Read route guides before resolving connected pins or replacing Nets
            progress.Set(3);
            // Net names from the guide become selectedNetNames, which Validate receives.
            routeGuideState = CreateAndReadRouteGuideFile(routeGuideFile, selectedNetNames);

            if (routeGuideState == RouteGuideState.GuideError)
            {
                // Only an explicit Yes continues; No or Cancel ends the run, and Initialize then
                // returns false.
                if (DXP.Utils.ConfirmNoYesCancel("Can not resolve pins connected to selected connection lines. Would you like to continue without route guide?") != TDialogResult.mrYes)
                    return false;
            }

            // Pin swap groups are loaded from PinSwap.txt in the session folder before the DSN is
            // exported.
            pinSwapMatcher.LoadPinSwapGroups(Path.Combine(sessionDir, PinSwapFilename));

            // Check if any connections exist and remove 'route' ecommand accordingly.
            bool tuneWiresOnly = extraScmd.Any((i) => 
            { 
                // Matches "tune" in any letter case, while the removal below matches only the
                // exact string "route".
                return i.Equals("tune", StringComparison.OrdinalIgnoreCase); 
            });

            // Guide file lines are placed ahead of the caller's extra commands in the list passed
            // to ScmdFile.Generate.
            extraScmd.InsertRange(0, routeGuideFile);

            primitiveSet.Validate(selectedNetNames, this.scmdTemplate.IgnoredNetNames, tuneWiresOnly);

            // When tuning is requested and no net has connections, "route" is dropped so the
            // engine only tunes existing wires.
            if (tuneWiresOnly)
            {
                if (primitiveSet.Nets.All((n) => { return n.HasConnections == false; }))
                {
                    extraScmd.Remove("route");
                }
            }

            // Copy Active Router Engine files to the session directory.
            progress.Set(5);
            try
            {
                // The CodeBase URI is unescaped to a file path so the Router folder is found next
                // to this assembly.
                UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                String assemblyPath = Uri.UnescapeDataString(uri.Path);
                String engineFolder = Path.Combine(Path.GetDirectoryName(assemblyPath) ?? "", RouterFolder);

                Utils.CopyFile(RouterExeFilename, engineFolder, sessionDir);
                Utils.CopyFile(RouterDllFilename, engineFolder, sessionDir);

                // Copy redistributable runtime libraries to the session folder if exists.
                if (File.Exists(Path.Combine(engineFolder, Msvcr1Filename)) && File.Exists(Path.Combine(engineFolder, Msvcr2Filename)))
                {
                    Utils.CopyFile(Msvcr1Filename, engineFolder, sessionDir);
                    Utils.CopyFile(Msvcr2Filename, engineFolder, sessionDir);                    
                }
            }
            catch (UnauthorizedAccessException exc)
            {
                // Both copy failures become InformationMessageException with user-facing text;
                // access problems ask for a retry, missing files ask for a reinstall.
                throw new InformationMessageException("Cannot copy router executables." + Environment.NewLine + Environment.NewLine + "Please try again.", exc);
            }
            catch (Exception exc) when (exc is FileNotFoundException || exc is DirectoryNotFoundException)
            {
                throw new InformationMessageException("Cannot find router executables." + Environment.NewLine + Environment.NewLine + "Please try to reinstall Melnotro Designer.", exc);
            }

            // Generate ActiveRoute command file.
            progress.Set(8);
            ScmdFile.Generate(this.scmdTemplate,
                Path.GetFileName(inputFilePath),
                Path.GetFileName(outputFilePath),
                scmdFilePath,
                this.extraScmd,
                this.HasRouteGuide,
                this.glossResults,
                primitiveSet);

            // Generate DSN file.
            progress.Set(10);
            // Online DRC is switched off while temporary route rules exist and the DSN is written,
            // then set back to its earlier value even if export throws.
            var doOnlineDRC = IPCB_ServerInterfaceHelper.GetState_SystemOptions(PCB.GlobalVars.PCBServer).GetState_DoOnlineDRC();
            IPCB_ServerInterfaceHelper.GetState_SystemOptions(PCB.GlobalVars.PCBServer).SetState_DoOnlineDRC(false);
            try
            {
                CreateRouteRules();
                progress.Set(10);
                ExportDsn();
            }
            finally
            {
                // Clears the rules in the same finally block, so they do not stay on the board
                // after a failed export.
                ClearRouteRules();
                IPCB_ServerInterfaceHelper.GetState_SystemOptions(PCB.GlobalVars.PCBServer).SetState_DoOnlineDRC(doOnlineDRC);
            }

            progress.Set(20, "");

            // Calculate total remaining routing.
            this.totalFromtosCount = this.primitiveSet.GetFromToCount();
            // Counted from the command file just generated, so it matches what the engine is told
            // to route.
            this.selectionCount = ScmdFile.GetSelectionCount(this.scmdFilePath);
            return true;
        }

        private void RouteInternal()
        {
            // Set current session folder as current directory.
            String currentDir = Directory.GetCurrentDirectory();
            try
            {
                // Progress is scaled by the number of route passes in the template.
                this.progress.InitRouting(this.scmdTemplate.RoutePassCount);

                // The engine is started by bare file name, so the session folder must be the
                // current directory; finally restores the previous one.
                Directory.SetCurrentDirectory(this.sessionDir);

                // All three streams are redirected and no window is shown, so the engine runs
                // hidden and its output is read here.
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    Arguments = String.Empty,
                    FileName = RouterExeFilename,
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };

                Process process = new Process
                {
                    StartInfo = psi,
                };

                if (process.Start())
                {
                    // Error output is drained in the background so the engine never blocks on it.
                    process.BeginErrorReadLine();

                    Task<Int32> readTask = null;

                    // One character per read, so each character goes to NullTerminatedReader,
                    // which raises LineAddedHandler for every finished line.
                    Char[] buffer = new Char[1];

                    // The watcher runs for the life of this process and kills it on Esc;
                    // ThrowIfAborted then turns that into a cancellation after the loop.
                    AbortWorker abortWorker = AbortWorker.Start(process);

                    NullTerminatedReader nullTerminatedReader = new NullTerminatedReader();
                    nullTerminatedReader.LineAddedHandler += this.progress.HandleLineAdded;

                    // Read out put stream of active router asynchronously.
                    while (process.HasExited == false)
                    {
                        // At most one read is pending; a new one starts only after the last
                        // character was handed on.
                        if (readTask == null)
                            readTask = process.StandardOutput.ReadAsync(buffer, 0, 1);

                        if (readTask.Status == TaskStatus.RanToCompletion)
                        {
                            nullTerminatedReader.Add(buffer[0]);
                            readTask = null;
                        }
                        else
                        {
                            // Polls every 10 ms while no character has arrived.
                            Thread.Sleep(10);
                        }
                    }

                    // Throw on abort request.
                    abortWorker.ThrowIfAborted();

                    // Wait for data available, if not.
                    if (readTask != null)
                    {
                        // A pending read after exit gets one 500 ms grace period; if it still has
                        // not completed, the method returns without reading the rest, and
                        // otherwise the remaining output is read in one piece and flushed.
                        if (readTask.Status != TaskStatus.RanToCompletion)
                            Thread.Sleep(500);

                        if (readTask.Status != TaskStatus.RanToCompletion)                            
                            return;
                    }

                    // Read out final chunk.
                    nullTerminatedReader.Flush(process.StandardOutput.ReadToEnd());
                }
            }
            finally
            {
                // Restored even when cancellation or an error escapes from the loop.
                Directory.SetCurrentDirectory(currentDir);
            }

        }

        private void FinallizeInternal()
        {
            // A missing SES file means the engine produced no result, which is shown to the user
            // as a message.
            if (File.Exists(this.outputFilePath) == false)
                throw new InformationMessageException("ActiveRoute failed to complete any routing.");

            // The guide contour is captured, and the guide cleared, before any board change.
            GuideContour guideContour = ClearRouteGuide();

            // Import, optional gloss and clearing the selection all run inside one
            // ProcessModifyBoard call; its flag is false in debug gloss mode.
            this.primitiveSet.ProcessModifyBoard(Utils.DebugModeGloss == false, () =>
            {
                progress.Set(80, "Updating with new routes");
                // The import gets its own undo step only in debug gloss mode.
                this.ExecuteWithUndo(Utils.DebugModeGloss, () =>
                {
                    this.ImportSes();
                });

                if (this.glossResults)
                {
                    progress.Set(95, "Glossing");
                    // Passes false, so the contour pre-clear is not wrapped in its own undo step.
                    this.GlossSelection(guideContour, false);
                }

                this.ClearSelection();

                progress.Set(98, "Analyzing nets");
            });
            
            // In debug gloss mode each .dbv file in the session folder is saved as a .bmp of the
            // same name and then deleted; any error stops this quietly.
            if (Utils.DebugModeGloss == true)
            {
                try
                {
                    DebugVisualizer debugVisualizer = new DebugVisualizer(true);
                    List<String> debugVisualizerFiles = new List<string>(Directory.EnumerateFiles(this.sessionDir, "*.dbv", SearchOption.TopDirectoryOnly));
                    foreach (String dbv in debugVisualizerFiles)
                    {
                        debugVisualizer.Load(dbv);
                        debugVisualizer.Save(Path.ChangeExtension(dbv, ".bmp"));
                        File.Delete(dbv);
                    }
                }
                catch (Exception)
                {
                    // Ignore all errors.
                }
            }
        }

        private RouteGuideState CreateAndReadRouteGuideFile(List<String> guideFile, List<String> netNames)
        {
            netNames.Clear();
            guideFile.Clear();

            RouteGuideState state = RouteGuideState.None;

            String routeGuideFilePath = Path.Combine(this.sessionDir, RouterGuideFilename);
            // An old guide file is deleted first, so only a file written by this command is read.
            if (File.Exists(routeGuideFilePath))
                File.Delete(routeGuideFilePath);

            String parameters = this.paramsRouteGuide;
            DXP.Utils.SetParamterValue(ref parameters, "PathFile", routeGuideFilePath);
            DXP.Utils.RunCommand("PCB:RouteGuide", parameters, IClientHelper.GetCurrentView(DXP.GlobalVars.Client));

            Boolean validFile = false;
            if (File.Exists(routeGuideFilePath))
            {
                validFile = true;
                guideFile.AddRange(File.ReadLines(routeGuideFilePath));
                foreach (String line in guideFile)
                {
                    if (line.StartsWith("#Nets = "))
                    {
                        // Example: "#Nets = GND|VCC" adds GND and VCC; several such lines add
                        // their nets together.
                        netNames.AddRange(line.Replace("#Nets = ", "").Split('|'));
                    }
                }
            }

            // Net names are kept only when the file exists and lists at least one net; otherwise
            // they are cleared.
            if (validFile && (netNames.Count > 0))
            {
                state = RouteGuideState.GuideExists;
            }
            else
            {
                netNames.Clear();
                // Guide paths without a net list count as an error, which Initialize asks the user
                // about.
                if (guideFile.Any(cmd => cmd.StartsWith("guide_path")))
                {
                    state = RouteGuideState.GuideError;
                }
            }

            return state;
        }

        private GuideContour ClearRouteGuide()
        {
            // With no guide there is nothing to clear and no contour; a guide error still clears
            // the guide but returns null.
            if (routeGuideState == RouteGuideState.None)
            {
                return null;
            }
            GuideContour guideContour = HasRouteGuide ? new GuideContour(primitiveSet.Board) : null;

            this.ExecuteWithUndo(true, () =>
            {
                String parameter = String.Empty;
                DXP.Utils.SetParamterValue(ref parameter, "ClearRouteGuide", "True");
                DXP.Utils.RunCommand("PCB:RouteGuide", parameter, IClientHelper.GetCurrentView(DXP.GlobalVars.Client));
            });

            return guideContour;
        }

        private void CreateRouteRules()
        {
            // Runs on every export, whatever the guide state, using the caller's route guide
            // parameters.
            String parameters = this.paramsRouteGuide;
            DXP.Utils.SetParamterValue(ref parameters, "CreateRouteRules", "True");
            DXP.Utils.RunCommand("PCB:RouteGuide", parameters, IClientHelper.GetCurrentView(DXP.GlobalVars.Client));
        }

        private void ClearRouteRules()
        {
            // Skipped when no guide was found, even though the rules were created.
            if (routeGuideState == RouteGuideState.None)
            {
                return;
            }
            String parameter = String.Empty;
            DXP.Utils.SetParamterValue(ref parameter, "ClearRouteRules", "True");
            DXP.Utils.RunCommand("PCB:RouteGuide", parameter, IClientHelper.GetCurrentView(DXP.GlobalVars.Client));
        }

        private void ClearSelection()
        {
            // The clear is bracketed by BeginUpdate and EndUpdate so the board handles it as one
            // selection change.
            this.primitiveSet.Board.SelectedObjects_BeginUpdate();
            this.primitiveSet.Board.SelectedObjects_Clear();
            this.primitiveSet.Board.SelectedObjects_EndUpdate();
        }

        private void GlossSelection(GuideContour guideContour, bool undoClear)
        {
            // The contour pre-clear and post-clear run only when a guide exists and its contour
            // was captured; the gloss command runs either way.
            bool glossForConnected = HasRouteGuide && (guideContour != null);
            if (glossForConnected)
            {
                ExecuteWithUndo(undoClear, () =>
                {
                    guideContour.PreClearSelection(this.sessionDir);
                });
            }

            DXP.Utils.RunCommand("PCB:Gloss", "CleanUpNets=True", IClientHelper.GetCurrentView(DXP.GlobalVars.Client));

            if (glossForConnected)
            {
                guideContour.PostClearSelection();
            }
        }

        /// <summary>
        /// When undo is true the action is bracketed by PreProcess and PostProcess, and PostProcess
        /// runs even if the action throws.
        /// </summary>
        private void ExecuteWithUndo(bool undo, Action action)
        {
            if (undo == true)
            {
                PCB.GlobalVars.PCBServer.PreProcess();
                try
                {
                    action();
                }
                finally
                {
                    PCB.GlobalVars.PCBServer.PostProcess();
                }
            }
            else
            {
                action();
            }
        }

        private void ExportDsn()
        {
            String parameters = this.paramsDsn;
            DXP.Utils.SetParamterValue(ref parameters, "Silent", "True");
            DXP.Utils.SetParamterValue(ref parameters, "ActiveRoute", "True");
            DXP.Utils.SetParamterValue(ref parameters, "FileName", this.inputFilePath);
            DXP.Utils.SetParamterValue(ref parameters, "SCMDFileName", this.scmdFilePath);
            // The guide from-to file is passed only when a guide exists and the file was written.
            if (HasRouteGuide)
            {
                String routeGuideFromTos = Path.Combine(this.sessionDir, RouteGuideFromTosFilename);
                if (File.Exists(routeGuideFromTos))
                    DXP.Utils.SetParamterValue(ref parameters, "RouteGuideFromTosFile", routeGuideFromTos);
            }

            // Bounds come from the primitive set, grown by the template's expansion, unless the
            // template disables them.
            if (this.scmdTemplate.BoundsDisabled == false)
            {
                CoordRect coordRect = this.primitiveSet.GetRouteBounds(HasRouteGuide, this.scmdTemplate.BoundsExpansion);
                DXP.Utils.SetParamterValue(ref parameters, "X1", coordRect.X1.ToString());
                DXP.Utils.SetParamterValue(ref parameters, "Y1", coordRect.Y1.ToString());
                DXP.Utils.SetParamterValue(ref parameters, "X2", coordRect.X2.ToString());
                DXP.Utils.SetParamterValue(ref parameters, "Y2", coordRect.Y2.ToString());
            }

            // Pass selected layers to the core application for limiting the pcb route extent to selected layers.
            if (primitiveSet.Layers.Count > 0)
            {
                // Layer keys are joined into one parameter value to limit the route extent to the
                // selected layers.
                DXP.Utils.SetParamterValue(ref parameters, "Layers", Utils.JoinParameterList(primitiveSet.Layers.Keys));
            }

            // Pass net names in alphabetical order to normalize DSN file between sessions
            DXP.Utils.SetParamterValue(ref parameters, "Nets", Utils.JoinParameterList(primitiveSet.Nets.Select(n => n.NameInDsn)));

            DXP.Utils.MessageRouterSendCommandToModule("RouteCCT:ExportDesignFile", ref parameters);

            // If export wrote no DSN, this raises a cancellation, which Initialize turns into a
            // false result.
            AbortWorker.ThrowIfExternal(this.inputFilePath);
        }

        private void ImportSes()
        {
            // Import results into active router.
            String parameters = String.Empty;
            DXP.Utils.SetParamterValue(ref parameters, "ActiveRoute", "True");
            DXP.Utils.SetParamterValue(ref parameters, "FileName", this.outputFilePath);
            DXP.Utils.SetParamterValue(ref parameters, "SCMDFileName", this.scmdFilePath);

            // Pass net names in alphabetical order to normalize SES file between sessions
            DXP.Utils.SetParamterValue(ref parameters, "Nets", Utils.JoinParameterList(primitiveSet.Nets.Select(n => n.NameInDsn)));

            DXP.Utils.MessageRouterSendCommandToModule("RouteCCT:ImportRouteFile", ref parameters);

            // A missing SES after import is handled as a cancellation, with the same undo.
            AbortWorker.ThrowIfExternal(this.outputFilePath);

            // Pin changes are read from the file with the SES name and the .pinswap extension.
            this.pinSwapMatcher.LoadPinChanges(Path.ChangeExtension(this.outputFilePath, PinSwapFileExt));
            if (this.pinSwapMatcher.HasPinSwaps)
            {
                this.activeRouteLog.Add("Pins swapped:");
                // Each change is passed as an old and new pad pair to ApplyPinSwapChange.
                this.pinSwapMatcher.EnumChanges(this.ApplyPinSwapChange);
            }
        }

        private void ApplyPinSwapChange(PinSwapPad oldPad, PinSwapPad newPad)
        {
            // Every swap is logged, even when its net cannot be replaced.
            this.progress.HandlePinSwapMessage(oldPad.Name, newPad.Name);

            // There are cases where some of your gates do not exist in the PCB document, and 
            // therefore they won't exist as a component node at all in your Session file.
            if (!String.IsNullOrEmpty(newPad.UniqueId) && this.primitiveSet.ReplaceNet(newPad))
            {
                this.hasPinSwapChanges = true;
            }
        }
    }

    /// <summary>
    /// Public entry point: builds one core per call and runs it to the end, including cleanup.
    /// </summary>
    public class ActiveRouter
    {
        public static void Run(
            string argPcbDoc,
            List<uint> argLayers,
            bool glossResults,
            List<String> argExtraScmd,
            String argParamsRouteGuide,
            String argParamsDsn)
        {
            ActiveRouterCore activeRouterCore = new ActiveRouterCore(argPcbDoc,
                argLayers,
                glossResults,
                argExtraScmd,
                argParamsRouteGuide,
                argParamsDsn);
            activeRouterCore.Run();

            return;
        }
    }
}
