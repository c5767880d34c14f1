/*
 * Builds the data behind the exported PDN analyzer report: layer-stack tables, the list of
 * analyzer settings, per-network result rows for sources and loads, heat-map and user screenshots,
 * and the HTML report folder itself. GetLayersInfo reads the stack through the LayerStackManager
 * server module and falls back to walking the board's own layer stack when that module is not
 * available. ExportFullReportToHtmlAsync fills AnalyzeFullReport with project, author and
 * board-outline data on a worker task, then writes images, a config copy and the data file into a
 * temp folder. Screenshots come from GetPcbScreenshot and are registered with
 * ReportImageCacheService. GetHeatMapScreenshots changes mesh kind, layer visibility and zoom on
 * the live board and restores them in a finally block. The four result getters are lazy iterators,
 * so their lookups run only when a caller enumerates them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DXP;
using Helpers;
using PCB;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Check;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.DataModel.Reporting.Interfaces;
using PDNAnalyzer.Contracts.DataModel.Setting;
using PDNAnalyzer.Contracts.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Check;
using PDNAnalyzer.DataModel.Reporting;
using PDNAnalyzer.Helpers;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.GenericRepository;
using Melnotro.ProjectManager;
using Rt_LayerStackManager.Interfaces;
namespace PDNAnalyzer.Repositories
{
    /// <summary>
    /// Represents a repository for accessing and saving <see cref="IPDNADocument"/> data.
    /// </summary>
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        #region Implementations of IPDNARepository

        /// <summary>
        /// Provides information about the layer stack for the currently active PCB board.
        /// </summary>
        /// <returns>
        /// <see cref="ILayerInfoItem"/>. <br/>
        /// Structure with info about:
        /// <list type="number">
        ///  <item>
        ///   <description>layer number</description>
        ///  </item>
        ///  <item>
        ///   <description>layer name</description>
        ///  </item>
        ///  <item>
        ///   <description>layer thickness</description>
        ///  </item>
        ///  <item>
        ///   <description>layer material</description>
        ///  </item>
        ///  <item>
        ///   <description>layer type</description>
        ///  </item>
        ///  <item>
        ///   <description>layer type name</description>
        ///  </item>
        /// </list>
        /// </returns>
        /// <example>
        ///  Example of output:
        /// <code>
        ///  Layer Number                 : 1
        ///  Layer Name                   : Top Layer
        ///  Layer Thickness              : 1,27mil
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Signal mask
        ///
        ///  Layer Number                 : 2
        ///  Layer Name                   : Dielectric 1
        ///  Layer Thickness              : 3,937mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 3
        ///  Layer Name                   :
        ///  Layer Thickness              :
        ///  Layer Material               : Astor PP1080, dk=4.03, df=0.015
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 4
        ///  Layer Name                   : 2
        ///  Layer Thickness              : 1,3789mil
        ///  Layer Material               : Copper
        ///  Layer Type                   : None
        ///  Layer Type Name              : Digital Signal Layer
        ///
        ///  Layer Number                 : 5
        ///  Layer Name                   : Dielectric 3
        ///  Layer Thickness              : 15,748mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 6
        ///  Layer Name                   : 3
        ///  Layer Thickness              : 1,3789mil
        ///  Layer Material               : Copper
        ///  Layer Type                   : Plane
        ///  Layer Type Name              : Plane
        ///
        ///  Layer Number                 : 7
        ///  Layer Name                   : Dielectric 4
        ///  Layer Thickness              : 3,937mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 8
        ///  Layer Name                   : 4
        ///  Layer Thickness              : 1,27mil
        ///  Layer Material               : Copper
        ///  Layer Type                   : None
        ///  Layer Type Name              : Digital Signal Layer
        ///
        ///  Layer Number                 : 9
        ///  Layer Name                   : Dielectric 5
        ///  Layer Thickness              : 15,748mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 10
        ///  Layer Name                   : 5
        ///  Layer Thickness              : 1,3789mil
        ///  Layer Material               : Copper
        ///  Layer Type                   : Plane
        ///  Layer Type Name              : Plane
        ///
        ///  Layer Number                 : 11
        ///  Layer Name                   : Dielectric 6
        ///  Layer Thickness              : 3,937mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 12
        ///  Layer Name                   : Bottom Layer
        ///  Layer Thickness              : 1,27mil
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Signal mask
        ///
        ///  Layer Number                 :
        ///  Layer Name                   : Mask 1
        ///  Layer Thickness              :
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Solder Mask
        ///
        ///  Layer Number                 :
        ///  Layer Name                   : Mask 2
        ///  Layer Thickness              :
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Solder Mask
        ///
        ///  Layer Number                 :
        ///  Layer Name                   : Paste Mask Top
        ///  Layer Thickness              :
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Paste Mask
        ///
        ///  Layer Number                 :
        ///  Layer Name                   : Paste Mask Bottom
        ///  Layer Thickness              :
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Paste Mask
        ///</code>
        /// </example>
        public IEnumerable<ILayerInfoItem> GetLayersInfo(DimPreferences dimPreferences)
        {
            // The `as` cast turns both "module not loaded" and "module of another type" into null,
            // and null sends the call down the board-walking path below.
            ILayerStackManager layerStackManager = DXP.GlobalVars.Client.Internal_GetServerModuleByName(@"LayerStackManager") as ILayerStackManager;
            if (layerStackManager == null)
            {
                // GetLayersFromBoard is an iterator, so this returns an unevaluated sequence; its
                // null checks and layer walk run only when the caller enumerates it. The branch
                // below builds a complete list eagerly instead.
                return this.GetLayersFromBoard(dimPreferences);
            }

            List<ILayerInfoItem> layersInfo = new List<ILayerInfoItem>();

            // A provider is registered for this.board here, and the finally block removes it by
            // the same board key. Any early return or exception inside the try still unregisters
            // it.
            var layerStackProvider = layerStackManager.GetLayerStackProvider(this.board);

            try
            {
                // Only the default stack is read, so layers in any other stack the provider may
                // hold never reach the report.
                ILayerStackInfo stackInfo = layerStackProvider.GetDefaultStack();

                // Layers are read by index from 0 to GetLayersCount() - 1, so the output keeps the
                // provider's order. That order is the numbering shown in the example above, with
                // unnumbered mask layers last.
                for (int i = 0; i < stackInfo.GetLayersCount(); i++)
                {
                    ILayerInfo layerInfo = stackInfo.GetLayerInfo(i);

                    // Defaults used when the layer has no type id: Type stays Unknown and TypeName
                    // stays an empty string. A non-empty id that is missing from the map instead
                    // yields the text "Unknown" through GetLayerTypeByTypeId.
                    LayerType type = LayerType.Unknown;
                    string typeName = string.Empty;
                    string sTypeId = layerInfo.GetState_TypeId();
                    if (!string.IsNullOrEmpty(sTypeId))
                    {
                        // Guid.Parse throws FormatException if the stored id is not in GUID form,
                        // and that exception would end the whole call after the finally block
                        // removes the provider.
                        var typeInfo = this.GetLayerTypeByTypeId(Guid.Parse(sTypeId));
                        type = typeInfo.Item1;
                        typeName = typeInfo.Item2;
                    }

                    string thickness = string.Empty;

                    // The length-unit preference decides both the numeric conversion and the unit
                    // sign appended to it. The same preference is fetched again for every layer.
                    DimUnitPreferences dimUnitPreferences = dimPreferences.UnitPreferences.GetByKey(Dimension.Length);

                    int nThickness = layerInfo.GetState_Thickness();
                    string unitSign = string.Empty;

                    // Without a chosen unit id the unit sign stays empty, so the thickness is
                    // written as a bare number.
                    if (dimUnitPreferences.DimUnitId != null)
                    {
                        unitSign = DimUnitRepository.Units[dimUnitPreferences.DimUnitId.Value].Designator;
                    }

                    // Zero thickness means the layer has no thickness value, and the field stays
                    // an empty string, as for layer 3 and the mask layers in the example. A unit
                    // system other than Metric or Imperial also leaves it empty.
                    if (nThickness != 0)
                    {
                        switch (dimUnitPreferences.System)
                        {
                            case UnitSystem.Metric:
                                // The invariant culture always gives a dot as the decimal
                                // separator, whatever the user's locale. The fallback path formats
                                // through CoordUnitsHelper instead, so the two paths can render
                                // the same thickness differently.
                                thickness = MathHelper.CoordToMMs(nThickness).ToString(CultureInfo.InvariantCulture) + unitSign;
                                break;
                            case UnitSystem.Imperial:
                                thickness = MathHelper.CoordToMils(nThickness).ToString(CultureInfo.InvariantCulture) + unitSign;
                                break;
                        }
                    }

                    // Number, Name and Material come straight from the provider's layer state, so
                    // dielectric layers carry their material text here. The board-walking fallback
                    // always leaves Material empty.
                    layersInfo.Add(
                        new LayerInfoItem
                        {
                            Number = layerInfo.GetState_Number(),
                            Name = layerInfo.GetState_Name(),
                            Material = layerInfo.GetState_Material(),
                            Type = type,
                            TypeName = typeName,
                            Thickness = thickness
                        });
                }

                // The finally block runs after this return value is computed, so the provider is
                // already removed when the caller receives the list.
                return layersInfo;
            }
            finally
            {
                if (layerStackProvider != null)
                {
                    // Unregistering by board releases the provider obtained above. The null check
                    // only guards against GetLayerStackProvider having returned null.
                    layerStackManager.RemoveLayerStackProvider(this.board);
                }
            }
        }

        #region Analyze results

        /// <summary>
        /// Removes every report whose Network equals one of the given networks and disposes it
        /// first. An empty params array or a null AnalyzeFullReport makes the call a no-op.
        /// </summary>
        public void ClearReportsByNetworks(params INetworkDataModel[] networks)
        {
            if (this.AnalyzeFullReport == null)
            {
                return;
            }

            foreach (var network in networks)
            {
                // ToArray takes a snapshot, so removing entries from Reports inside this loop does
                // not invalidate the enumeration. Iterating Reports directly while removing would
                // throw InvalidOperationException on the next step of the loop.
                foreach (var report in this.AnalyzeFullReport.Reports.ToArray())
                {
                    if (report.Network.Equals(network))
                    {
                        // Dispose comes before Remove so the report's images are released while
                        // the code still holds a reference to it. Matching relies on the network's
                        // Equals implementation.
                        report.Dispose(); // free generated images
                        this.AnalyzeFullReport.Reports.Remove(report);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets current settings for analyzer used in the last run before generating the report.
        /// </summary>
        /// <returns><see cref="GlobalSettingsItem"/></returns>
        private IEnumerable<IAnalyzerGlobalSettingsItem> GetAnalyzerSettings(IPDNADocument document, DimPreferences dimPreferences)
        {
            // As an iterator, this method runs this line only on the first MoveNext. The spiral
            // and line counts it computes feed only the SourceCurrentDensity item below.
            var maxViasCount = this.GetViasMaxCardinalityDictionary(document);

            // Items are yielded in a fixed order: Temperature, Ripple, Vias, Fields,
            // SourceCurrentDensity, MeshSettings, MinimumPlaneSpacing, PinResolvingStrategy,
            // SolverConvergence. That makes nine items, and a consumer that reads them by position
            // depends on this order.
            yield return new GlobalSettingsItem { Category = SettingsCategory.Temperature, MinValue = document.SimulationCriteria.TemperatureMin, MaxValue = document.SimulationCriteria.TemperatureMax };
            yield return new GlobalSettingsItem { Category = SettingsCategory.Ripple, Mode = document.SimulationCriteria.RippleMode, MinValue = document.SimulationCriteria.RippleMinFrequency, MaxValue = document.SimulationCriteria.RippleMaxFrequency };
            yield return new GlobalSettingsItem { Category = SettingsCategory.Vias, Mode = document.SimulationCriteria.ViasMode, WorstCaseIndicatorValue = document.SimulationCriteria.ViasDetailedReplacementRatio };
            yield return new GlobalSettingsItem { Category = SettingsCategory.Fields, Mode = document.SimulationCriteria.FieldsMode, MaxValue = document.SimulationCriteria.FieldsStepSize, MaxFrequency = document.SimulationCriteria.FieldsMaxFrequency };
            // GlobalSettingsItem fields are reused with category-specific meaning here. MaxValue
            // holds the ignore-below threshold, WorstCaseIndicatorValue holds the spiral
            // resolution, and MaxValue2 and MaxValue3 hold the spiral and line counts taken from
            // the vias dictionary.
            yield return new GlobalSettingsItem { Category = SettingsCategory.SourceCurrentDensity, Mode = document.SimulationCriteria.SourceCurrentDensityMode, MaxValue = document.SimulationCriteria.SourceCurrentDensityIgnoreBelow, WorstCaseIndicatorValue = document.SimulationCriteria.SourceCurrentDensitySpiralResolution, MaxValue2 = maxViasCount.spiralCount, MaxValue3 = maxViasCount.lineCount };
            // Only the MeshSettings item carries DimPreferences, so any unit-aware formatting of
            // the mesh step size has to read it from this item.
            yield return new GlobalSettingsItem { Category = SettingsCategory.MeshSettings, Mode = document.SimulationCriteria.MeshMode, MaxValue = document.SimulationCriteria.MeshStepSize, WorstCaseIndicatorValue = document.SimulationCriteria.ViaEdgeRatio, MaxFrequency = document.SimulationCriteria.MeshStepFrequency, ThermalConductivity = document.SimulationCriteria.ThermalConductivity, DimPreferences = dimPreferences };
            // In this category R holds the plane-to-plane thickness and MaxValue holds the
            // HyperLynxXstartMil value.
            yield return new GlobalSettingsItem { Category = SettingsCategory.MinimumPlaneSpacing, Mode = document.SimulationCriteria.MpsMode, R = document.SimulationCriteria.PlaneToPlaneThickness, MaxValue = document.SimulationCriteria.HyperLynxXstartMil };

            var pinResolvingGlobalSettingsItem = new GlobalSettingsItem
                {
                    Category = SettingsCategory.PinResolvingStrategy,
                    PinResolvingCenterPad = document.SimulationCriteria.PinResolvingCenterPad,
                    PinResolvingEscape = document.SimulationCriteria.PinResolvingEscape
                };

            yield return pinResolvingGlobalSettingsItem;

            // Power collects one line per solver stop criterion that has a value and skips any
            // criterion that is null. When none are set, Power is an empty string.
            var power = new StringBuilder();
            if (document.SimulationCriteria.SolverMinVoltageChange.HasValue)
            {
                power.AppendLine("CHANGE > " + StringHelper.DoubleToEngineerString(document.SimulationCriteria.SolverMinVoltageChange.Value, ReportingHelper.DefaultSignificantCount) + "V");
            }

            if (document.SimulationCriteria.SolverMinVoltageChangePercentage.HasValue)
            {
                // The percentage is written in invariant format without engineering notation. For
                // example, a value of 5 with no other criteria set gives "CHANGE > 5%" followed by
                // a newline.
                power.AppendLine("CHANGE > " + document.SimulationCriteria.SolverMinVoltageChangePercentage.Value.ToString(CultureInfo.InvariantCulture) + "%");
            }

            if (document.SimulationCriteria.SolverTimeFrequencyChange.HasValue)
            {
                power.AppendLine("TIME > " + StringHelper.DoubleToEngineerString(document.SimulationCriteria.SolverTimeFrequencyChange.Value, ReportingHelper.DefaultSignificantCount) + "s");
            }

            // The accumulated text is attached to the last item, so the solver criteria appear
            // only under SolverConvergence.
            yield return new GlobalSettingsItem { Category = SettingsCategory.SolverConvergence, Mode = document.SimulationCriteria.SolverMode, WorstCaseIndicatorValue = document.SimulationCriteria.SolverPassesPerDecade, MaxFrequency = document.SimulationCriteria.SolverMaxFrequency, Power = power.ToString() };
        }

        /// <summary>
        /// Generates a PDNA report in HTML format and saves html file and image file on disk.
        /// </summary>
        /// <returns>Full HTML filename.</returns>
        private async Task<string> ExportFullReportToHtmlAsync(IPDNADocument document, CancellationToken cancellationToken)
        {
            // These three locals are written inside the Task.Run lambda and read after the await.
            // The await guarantees the lambda has finished before they are used.
            var currentConfigFilePath = string.Empty;
            var reportFolderName = string.Empty;
            var mainReportFileFullPath = string.Empty;

            // The cancellation token passed to Task.Run only prevents the work from starting if
            // cancellation is already requested. Once the lambda runs, it is not checked again
            // until SaveDocumentTemplateAsync.
            await Task.Run(() =>
            {
                var server = DXP.GlobalVars.Server;
                // The config path is the file name that the client's document object reports for
                // the analyzed document. Its name without extension seeds both folder names below.
                currentConfigFilePath = DXP.GlobalVars.Client.GetDocumentByPath(document.DocumentFileName).GetFileName();
                document.VisualisationSettings.MeshStylesDictionary.Add(document.VisualisationSettings.SelectedNetworkDataModel);

                // Example: for config "Board.PcbDoc" and selected network "VDD", dataFolderName is
                // "Board_PDNAnalyzer_Report_Data", reportFolderName is
                // "VDD_Board_PDNAnalyzer_Report_Data", and the HTML ends up at
                // <temp>/Board_PDNAnalyzer_Report_Data/VDD_Board_PDNAnalyzer_Report_Data/VDD_Report.html.
                var dataFolderName = Path.GetFileNameWithoutExtension(currentConfigFilePath) + "_PDNAnalyzer_Report_Data";
                // The network name goes into the folder and file names unfiltered.
                // GenerateScreenshotName, by contrast, strips invalid file-name characters from
                // its names.
                reportFolderName = $"{document.VisualisationSettings.SelectedNetworkDataModel.Name}_{dataFolderName}";
                var folderReportFullPath = Path.Combine(server.GetTempDirectory(), dataFolderName, reportFolderName);

                var mainReportFileName = $"{document.VisualisationSettings.SelectedNetworkDataModel.Name}_Report.html";

                mainReportFileFullPath = Path.Combine(folderReportFullPath, mainReportFileName);

                var reportTemplateFilePath = PDNAnalyzer.Contracts.Helpers.ReportingHelper.GetReportTemplateFilePath();

                server.InvalidateFileInfo(currentConfigFilePath);
                server.InvalidateFileInfo(reportTemplateFilePath);

                // The template is copied into the folder that will hold the main HTML file before
                // any data is written there. The later image and data-file steps then add to an
                // existing folder.
                server.CopyDirectory(reportTemplateFilePath, Path.GetDirectoryName(mainReportFileFullPath), 1);

                this.AnalyzeFullReport.AnalyzedProject = new ProjectInfoReport
                {
                    Project = DXP.GlobalVars.DXPWorkSpace.DM_GetDocumentFromPath(document.DocumentFileName).DM_Project().DM_ProjectFullPath(),
                    Pcb = document.DocumentFileName
                };

                // Organisation and user come from the Windows environment of the running process.
                // The date uses the pattern day, abbreviated month, four-digit year and 24-hour
                // time, with month names from the current culture.
                this.AnalyzeFullReport.GeneralInfo = new GeneralInfo
                {
                    ReportName = document.VisualisationSettings.SelectedNetworkDataModel.Name,
                    OrganisationName = Environment.UserDomainName,
                    UserName = Environment.UserName,
                    ReportDate = DateTime.Now.ToString("dd-MMM-yyyy HH:mm")
                };

                bool foundOutlineLayer = false;
                // Walks the electrical layer class from First through Next until Next returns
                // null, looking for the outline layer. Whether a match is found decides whether
                // any board dimensions are filled in below.
                IPCB_LayerObject next = IPCB_LayerStackBaseHelper.First(IPCB_BoardHelper.GetState_LayerStack(board), TLayerClassID.eLayerClass_Electrical);

                while (next != null)
                {
                    // Both sides are compared as integer layer ids, so the outline constant is
                    // first converted through the helper to the same numeric form as the V7 id.
                    if (IPCB_LayerObjectHelper.V7_LayerID(next).ID == Helpers.PCBBoardHelper.TLayerDefinedValueToIntResultPCB(TLayer.eLayerOutline))
                    {
                        foundOutlineLayer = true;
                        break;
                    }

                    next = IPCB_LayerStackBaseHelper.Next(IPCB_BoardHelper.GetState_LayerStack(board), TLayerClassID.eLayerClass_Electrical, next);
                }

                // The layer-stack options are read from the server-side copy of the board file.
                // Their net-mapping flags and names are copied as they stand, with fixed net
                // types: primary High, ground Low, secondary AC.
                var layerStackOptResult = PCBOptLayerStackRetriever.LayerStackSync(CoreHelpers.GetServerSideFilePath(this.board.GetState_FileName()));

                this.AnalyzeFullReport.ReportBoardInfo = new ReportBoardInfo
                {
                    PrimaryWasMapped = layerStackOptResult.primaryNetWasMapped,
                    GroundMappingWasUsed = layerStackOptResult.GroundNetWasMapped,
                    SecondaryMappingWasUsed = layerStackOptResult.SecondaryNetWasMapped,
                    PrimaryMappedNetName = layerStackOptResult.PrimaryNetName,
                    PrimaryMappedNetType = PowerNetType.High,
                    GroundMappedNetName = layerStackOptResult.GroundNetName,
                    GroundMappedNetType = PowerNetType.Low,
                    SecondaryMappedNetName = layerStackOptResult.SecondaryNetName,
                    SecondaryMappedNetType = PowerNetType.AC,
                };

                // Without an outline layer, aspect ratio, area and size fields keep whatever
                // values ReportBoardInfo's initializer left them.
                if (foundOutlineLayer)
                {
                    var boardOutline = IPCB_BoardHelper.GetState_BoardOutline(board);
                    CoordRect bounds = IPCB_PrimitiveHelper.BoundingRectangle(boardOutline);

                    // The ratio is width divided by height and is skipped when height is zero. For
                    // example, Left 0, Right 2000, Top 1000, Bottom 0 gives 2000 / 1000 = 2.0.
                    if (!(Math.Abs(bounds.Top - bounds.Bottom) <= double.Epsilon))
                    {
                        this.AnalyzeFullReport.ReportBoardInfo.EdgeToEdgeAspectRatio = ((double)Math.Abs(bounds.Left - bounds.Right)) / Math.Abs(bounds.Top - bounds.Bottom);
                    }

                    // The area value is cast to int before conversion, which drops any fractional
                    // part, and it is then passed through the same CoordToMMs conversion used for
                    // lengths.
                    this.AnalyzeFullReport.ReportBoardInfo.SurfaceAreaMm = MathHelper.CoordToMMs((int)boardOutline.GetState_AreaSize());
                    // Width is Right - Left and length is Top - Bottom. Both are signed
                    // differences, unlike the Math.Abs values used for the ratio above.
                    this.AnalyzeFullReport.ReportBoardInfo.WidthMm = MathHelper.CoordToMMs(bounds.Right - bounds.Left);
                    this.AnalyzeFullReport.ReportBoardInfo.LengthMm = MathHelper.CoordToMMs(bounds.Top - bounds.Bottom);

                    this.AnalyzeFullReport.ReportBoardInfo.WidthInch = MathHelper.CoordToInches(bounds.Right - bounds.Left);
                    this.AnalyzeFullReport.ReportBoardInfo.LengthInch = MathHelper.CoordToInches(bounds.Top - bounds.Bottom);
                }
            }, cancellationToken);

            // update images file between network, one file for all network(for single network)
            ((PDNAnalyzer.DataModel.Reporting.AnalyzeFullReport)this.AnalyzeFullReport).ReportImagesHelper.SaveImagesToReport(document, reportFolderName);

            // copy config
            await this.SaveDocumentTemplateAsync(document, currentConfigFilePath, cancellationToken, saveCopy: true);

            // copy simulation data
            this.AnalyzeFullReport.BuildReportDataFile(Path.GetDirectoryName(mainReportFileFullPath), PDNAnalyzer.Contracts.Helpers.PDNALocationHelper.GetSetupDataFolder());

            // The returned path points at the HTML file copied from the template into the report
            // folder. The images, config copy and data file have been written by the three steps
            // before this return.
            return mainReportFileFullPath;
        }

        /// <summary>
        /// Takes <see cref="LayerType"/> and convert its to inner PCB presented in <see cref="LayerTypeToNameMap"/>
        /// </summary>
        /// <param name="layerType">Type of <see cref="Guid"/></param>
        /// <returns><see cref="Tuple{T1, T2}"/> where T1 is <see cref="LayerType"/> and T2 is <see cref="string"/></returns>
        private Tuple<LayerType, string> GetLayerTypeByTypeId(Guid layerType)
        {
            // Unmapped GUIDs yield (Unknown, "Unknown") instead of throwing, so a layer kind
            // missing from LayerTypeToNameMap still produces a row.
            if (!LayerTypeToNameMap.ContainsKey(layerType))
            {
                return new Tuple<LayerType, string>(LayerType.Unknown, "Unknown");
            }

            return LayerTypeToNameMap[layerType];
        }

        /// <summary>
        /// Provides information about the layer stack for the currently active PCB board.
        /// </summary>
        /// <returns>
        /// <see cref="LayerInfo"/>. <br/>
        /// Structure with info about:
        /// <list type="number">
        ///  <item>
        ///   <description>layer number</description>
        ///  </item>
        ///  <item>
        ///   <description>layer name</description>
        ///  </item>
        ///  <item>
        ///   <description>layer thickness</description>
        ///  </item>
        ///  <item>
        ///   <description>layer material</description>
        ///  </item>
        ///  <item>
        ///   <description>layer type</description>
        ///  </item>
        ///  <item>
        ///   <description>layer type name</description>
        ///  </item>
        /// </list>
        /// </returns>
        /// <example>
        ///  Example of output:
        /// <code>
        ///  Layer Number                 : 1
        ///  Layer Name                   : Top Layer
        ///  Layer Thickness              : 1,27mil
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Signal mask
        ///
        ///  Layer Number                 : 2
        ///  Layer Name                   : Dielectric 1
        ///  Layer Thickness              : 3,937mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 3
        ///  Layer Name                   :
        ///  Layer Thickness              :
        ///  Layer Material               : Astor PP1080, dk=4.03, df=0.015
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 4
        ///  Layer Name                   : 2
        ///  Layer Thickness              : 1,3789mil
        ///  Layer Material               : Copper
        ///  Layer Type                   : None
        ///  Layer Type Name              : Digital Signal Layer
        ///
        ///  Layer Number                 : 5
        ///  Layer Name                   : Dielectric 3
        ///  Layer Thickness              : 15,748mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 6
        ///  Layer Name                   : 3
        ///  Layer Thickness              : 1,3789mil
        ///  Layer Material               : Copper
        ///  Layer Type                   : Plane
        ///  Layer Type Name              : Plane
        ///
        ///  Layer Number                 : 7
        ///  Layer Name                   : Dielectric 4
        ///  Layer Thickness              : 3,937mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 8
        ///  Layer Name                   : 4
        ///  Layer Thickness              : 1,27mil
        ///  Layer Material               : Copper
        ///  Layer Type                   : None
        ///  Layer Type Name              : Digital Signal Layer
        ///
        ///  Layer Number                 : 9
        ///  Layer Name                   : Dielectric 5
        ///  Layer Thickness              : 15,748mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 10
        ///  Layer Name                   : 5
        ///  Layer Thickness              : 1,3789mil
        ///  Layer Material               : Copper
        ///  Layer Type                   : Plane
        ///  Layer Type Name              : Plane
        ///
        ///  Layer Number                 : 11
        ///  Layer Name                   : Dielectric 6
        ///  Layer Thickness              : 3,937mil
        ///  Layer Material               : BT-Epoxy
        ///  Layer Type                   : Dielectric
        ///  Layer Type Name              : Dielectric
        ///
        ///  Layer Number                 : 12
        ///  Layer Name                   : Bottom Layer
        ///  Layer Thickness              : 1,27mil
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Signal mask
        ///
        ///  Layer Number                 :
        ///  Layer Name                   : Mask 1
        ///  Layer Thickness              :
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Solder Mask
        ///
        ///  Layer Number                 :
        ///  Layer Name                   : Mask 2
        ///  Layer Thickness              :
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Solder Mask
        ///
        ///  Layer Number                 :
        ///  Layer Name                   : Paste Mask Top
        ///  Layer Thickness              :
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Paste Mask
        ///
        ///  Layer Number                 :
        ///  Layer Name                   : Paste Mask Bottom
        ///  Layer Thickness              :
        ///  Layer Material               : [empty]
        ///  Layer Type                   : None
        ///  Layer Type Name              : Paste Mask
        ///</code>
        /// </example>
        private IEnumerable<ILayerInfoItem> GetLayersFromBoard(DimPreferences dimPreferences)
        {
            // All three guards end the sequence empty instead of throwing. Because this is an
            // iterator, they are evaluated on the first MoveNext, not when the method is called.
            if ((this.board == null) || (IPCB_BoardHelper.GetState_LayerStack(this.board) == null) || (IPCB_LayerStackBaseHelper.First(IPCB_BoardHelper.GetState_LayerStack(this.board), TLayerClassID.eLayerClass_All) == null))
            {
                yield break;
            }

            ILayerInfoItem analyzerLayerInfo;

            // The iterator walks every layer object in the stack, across all classes. That is why
            // masks and paste layers appear in the output as well as copper and dielectric layers.
            IPCB_LayerObjectIterator layerStackIterator = IPCB_BoardHelper.GetState_LayerStack(this.board).Iterator();
            while (layerStackIterator.Next())
            {
                IPCB_LayerObject layerObj = layerStackIterator.LayerObject();
                if (layerObj != null)
                {
                    LayerType type = LayerType.Unknown;
                    string typeName = string.Empty;
                    // The type id comes from the V7 layer kind id. It goes through the same GUID
                    // map as the provider path, with the same empty-string and "Unknown" outcomes.
                    string sTypeId = layerObj.V7_TypeId.Internal_V7_LayerKindId;
                    if (!string.IsNullOrEmpty(sTypeId))
                    {
                        Tuple<LayerType, string> typeInfo = this.GetLayerTypeByTypeId(Guid.Parse(sTypeId));
                        type = typeInfo.Item1;
                        typeName = typeInfo.Item2;
                    }

                    string thickness = string.Empty;

                    DimUnitPreferences dimUnitPreferences = dimPreferences.UnitPreferences.GetByKey(Dimension.Length);

                    // Thickness is in board coordinate units; zero leaves the field empty, exactly
                    // as in GetLayersInfo.
                    int nThickness = layerObj.Thickness;
                    string unitSign = string.Empty;

                    if (dimUnitPreferences.DimUnitId != null)
                    {
                        unitSign = DimUnitRepository.Units[dimUnitPreferences.DimUnitId.Value].Designator;
                    }

                    if (nThickness != 0)
                    {
                        switch (dimUnitPreferences.System)
                        {
                            case UnitSystem.Metric:
                                // With Auto units, CoordUnitsHelper chooses the unit for the value
                                // and formats it with the given unit sign. That is how the example
                                // output shows values such as "1,27mil".
                                thickness = CoordUnitsHelper.Instance(CoordinateSystem.Human)
                                                .CoordUnitsPreferences(UnitSystem.Metric, CoordinateUnits.Auto).CoordToString(nThickness, unitSign, true);
                                break;
                            case UnitSystem.Imperial:
                                thickness = CoordUnitsHelper.Instance(CoordinateSystem.Human)
                                                .CoordUnitsPreferences(UnitSystem.Imperial, CoordinateUnits.Auto).CoordToString(nThickness, unitSign, true);
                                break;
                        }
                    }

                    // Number is the V7 layer id converted to text and Material is always empty on
                    // this path. Rows built here therefore differ from the provider path in those
                    // two columns.
                    analyzerLayerInfo = new LayerInfoItem
                    {
                        Number = layerObj.V7_LayerID().ID.ToString(), 
                        Name = layerObj.GetState_LayerName(),
                        Material = string.Empty,
                        Type = type,
                        TypeName = typeName,
                        Thickness = thickness
                    };

                    // Rows are yielded one at a time. Enumerating the sequence twice walks the
                    // layer stack twice and builds new items each time.
                    yield return analyzerLayerInfo;
                }
            }
        }
        #endregion

        /// <summary>
        /// Produces one board image per real result layer for the given network and mesh kind. The
        /// board's visual state is changed while the images are taken and is put back in the
        /// finally block, including after cancellation or an error.
        /// </summary>
        private IEnumerable<IArtworkLayerItem> GetHeatMapScreenshots(INetworkDataModel networkDataModel, MeshKind meshKind, IPDNADocument document, CancellationToken cancellationToken)
        {
            IPCB_GraphicalView view = IPCB_BoardHelper.GetState_MainGraphicalView(this.board);
            
            List<IArtworkLayerItem> results = new List<IArtworkLayerItem>();
            // The mesh kind active before the call is kept so the finally block can switch back to
            // it after the temporary switch to meshKind.
            MeshKind currentMeshKind = document.VisualisationSettings.MeshKind;
            try
            {
                // Order matters: the visual state is saved before any change, then the mesh kind
                // is set, the board is zoomed, the heat map is shown, the board is dimmed and the
                // view is zoomed to the outline. Every screenshot shares that framing.
                this.SaveVisualState();
                this.SetMeshKind(document.VisualisationSettings, meshKind);
                view?.ZoomBoard();
                this.ShowHeatMapForNet(document, networkDataModel.PowerNets, false, false);
                this.SetBoardDimmed();
                // The outline bounds are used twice: to zoom the viewport and to crop each
                // screenshot to the board's aspect ratio.
                CoordRect bounds = IPCB_PrimitiveHelper.BoundingRectangle(IPCB_BoardHelper.GetState_BoardOutline(this.board));
                this.ZoomViewPortToBounds(bounds);

                foreach (ILayerDataModel layer in document.SimulationResults.Layers)
                {
                    // Synthetic layers and layers not presented in results are skipped without a
                    // cancellation check. Cancellation is checked once for each layer that will be
                    // captured.
                    if (layer.IsSynthetic || !layer.PresentedInResults) continue;
                    cancellationToken.ThrowIfCancellationRequested();

                    // Each capture is bracketed by PrepareToUpdateMeshes and
                    // FinalisateAfterMeshesUpdating, with ShowLayer in between so that only this
                    // layer is visible when the screenshot is taken.
                    this.PrepareToUpdateMeshes();
                    this.ShowLayer(layer);

                    Bitmap pcbScreenshot = this.CropBitmap(GetPcbScreenshot(), bounds);
                    // The cropped bitmap is handed to the image cache with the SaveToReport clear
                    // type. The report item keeps only the cached file path, not the bitmap.
                    var reportImageDescriptor = ReportImageCacheService.AddImage(pcbScreenshot, ReportImageClearType.SaveToReport);
                    this.FinalisateAfterMeshesUpdating();

                    results.Add(new ArtworkLayerItem(layer.Name, reportImageDescriptor.FullFilePath));
                }

                return results;
            }
            catch (OperationCanceledException ex)
            {
                System.Console.WriteLine("Get HeatMap screenshots operation was cancelled " + ex.Message);
                // On cancellation the layers captured so far are returned instead of an exception.
                // Other exceptions propagate after the finally block restores the board.
                return results;
            }
            finally
            {
                // Cleanup runs in this order: highlights are cleared, the original mesh kind is
                // reapplied, then the saved visual state is restored.
                this.ClearHighlightObjects();
                this.SetMeshKind(document.VisualisationSettings, currentMeshKind);
                this.RestoreVisualState(document);
            }
        }

        private Bitmap CropBitmap(Bitmap shotBitmap, CoordRect rect)
        {
            // The proportion is width divided by height of the board bounds. For example, 3000 by
            // 1500 gives 2.0, which is passed to CropCentralRectInProportion.
            double height = Math.Abs(rect.Top - rect.Bottom);
            double proportion = Math.Abs(rect.Left - rect.Right) / height;
            // A height at or below 3 * double.Epsilon counts as degenerate, and the bitmap is
            // returned uncropped. The division above does not throw for doubles, so computing it
            // before this check is harmless.
            if (height > 3 * double.Epsilon)
            {
                return GraphicHelper.CropCentralRectInProportion(shotBitmap, proportion);
            }

            return shotBitmap;
        }

        private void ZoomViewPortToBounds(CoordRect boardBounds)
        {
            // Min and max normalise the corners, so the zoom rectangle is the same whichever way
            // round Left/Right and Top/Bottom are stored.
            this.board.GraphicalView_ZoomOnRect(
                Math.Min(boardBounds.Left, boardBounds.Right),
                Math.Min(boardBounds.Top, boardBounds.Bottom),
                Math.Max(boardBounds.Left, boardBounds.Right),
                Math.Max(boardBounds.Top, boardBounds.Bottom));
            this.board.GraphicalView_ZoomRedraw();
        }

        /// <summary>
        /// Change LayerStack: show one layer and hide all another
        /// </summary>
        /// <param name="layer"></param>
        private void ShowLayer(ILayerDataModel layer)
        {
            IPCB_LayerStack layerStack = IPCB_BoardHelper.GetState_LayerStack(this.board);
            IPCB_LayerObject layerObject = IPCB_LayerStackBaseHelper.First(layerStack, TLayerClassID.eLayerClass_Physical);

            while (layerObject != null)
            {
                // Visibility is decided by comparing the layer's V6 id, cast to uint, with the
                // data model's Id. Every physical layer that does not match is hidden.
                bool show = (uint)IPCB_LayerObjectHelper.V6_LayerID(layerObject) == layer.Id;
                this.board.SetState_LayerIsDisplayed(layerObject.V7_LayerID(), show);
                if (show)
                {
                    // The matching layer also becomes the current layer. If nothing matches, all
                    // physical layers end up hidden and the current layer is left as it was.
                    this.board.SetState_CurrentLayerV7(layerObject.V7_LayerID());
                }

                layerObject = IPCB_LayerStackBaseHelper.Next(layerStack, TLayerClassID.eLayerClass_Physical, layerObject);
            }
        }

        /// <summary>
        /// Method reads the image for printScreen from the PCB.
        /// </summary>
        /// <returns></returns>
        private Bitmap GetPcbScreenshot()
        {
            var projectFullName = this.board.GetState_FileName();

            IServerDocument boardDocument = DXP.GlobalVars.Client.GetDocumentByPath(projectFullName);
            IServerDocumentView boardView = IServerDocumentHelper.GetSnippetView(boardDocument);
            Bitmap bitmap = null;

            // Returns null unless the board document has a snippet view whose owner document is of
            // kind "PCB". Callers pass that result straight to the image cache.
            if (boardView != null && boardView.GetOwnerDocument() != null && boardView.GetOwnerDocument().GetKind() == "PCB")
            {
                int maxx = 0, maxy = 0, minx = 0, miny = 0;
                // Only maxx and maxy are used afterwards. The bitmap and the render rectangle both
                // span from the origin to (maxx, maxy).
                boardView.GetBounds(ref minx, ref miny, ref maxx, ref maxy);
                bitmap = new Bitmap(maxx, maxy);

                // Only Bottom and Right are set, so Left and Top keep their default values. The
                // same rect is passed as both rectangle arguments of RenderToDC.
                rt_basic.TRect rect = new rt_basic.TRect
                    {
                        Bottom = maxy,
                        Right = maxx
                    };

                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The device context from GetHdc must be released with ReleaseHdc before the
                    // Graphics object is used further or disposed.
                    IntPtr deviceContextHandle = g.GetHdc();
                    // The signed handle value is reinterpreted bit-for-bit as an unsigned 64-bit
                    // number through a byte round trip, because the render call takes an unsigned
                    // pointer.
                    var ipPtr = new UIntPtr(BitConverter.ToUInt64(BitConverter.GetBytes(deviceContextHandle.ToInt64()), 0));

                    // this.board is reassigned to the board opened at the snippet view's owner
                    // file, so the field refers to that board after any successful screenshot.
                    this.board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(boardView.GetOwnerDocument().GetFileName());

                    IPCB_BoardHelper.GetState_MainGraphicalView(board).RenderToDC(
                        UIntPtrHelper.ToObject(ipPtr), maxx, maxy, rect, rect);
                    g.ReleaseHdc(deviceContextHandle);
                }
            }

            return bitmap;
        }

        /// <inheritdoc cref="IPDNARepository"/>
        public IImageDescription[] GetScreenshotsForNetwork(INetworkDataModel network)
        {
            // Returns the user-defined images cached for this network with the Network source
            // kind; probe images are kept separately under the Probe source.
            return ReportImageCacheService.GetImagesForSource(UserDefinedImageSource.Network, network);
        }

        /// <inheritdoc cref="IPDNARepository"/>
        public IImageDescription[] GetScreenshotsForProbes(INetworkDataModel network)
        {
            return ReportImageCacheService.GetImagesForSource(UserDefinedImageSource.Probe, network);
        }

        /// <inheritdoc cref="IPDNARepository"/>
        public IImageDescription MakeScreenshotForNetwork(INetworkDataModel network)
        {
            // The screenshot captures the current on-screen board state as it is, with no zoom or
            // layer changes. Its name comes from GenerateScreenshotName for this network.
            return ReportImageCacheService.AddImage(this.GetPcbScreenshot(), ReportImageClearType.UserDefined, UserDefinedImageSource.Network, network, this.GenerateScreenshotName(network));
        }

        /// <inheritdoc cref="IPDNARepository"/>
        public IImageDescription MakeScreenshotForProbe(INetworkDataModel network, IProbeDescription probeDescription, string description)
        {
            // Probe images get the probe prefix in their generated name and are stored with the
            // probe description and free-text description alongside the network.
            return ReportImageCacheService.AddProbeImage(this.GetPcbScreenshot(), ReportImageClearType.UserDefined, probeDescription, network, this.GenerateScreenshotName(network, true), description);
        }

        /// <inheritdoc cref="IPDNARepository"/>
        public void RemoveScreenshot(IImageDescription descriptor)
        {
            ReportImageCacheService.DeleteImages(descriptor);
        }

        /// <summary>
        /// Generates custom screenshot name
        /// </summary>
        private string GenerateScreenshotName(INetworkDataModel network = null, bool isProbeScreenshot = false)
        {
            IImageDescription[] images;
            // The prefix chooses the naming family. Without a network, existing names are looked
            // up among System-source images and no network suffix is added.
            string screenshotName = isProbeScreenshot ? ProbeScreenshotPrefix : ScreenshotPrefix;

            if (network == null)
            {
                images = ReportImageCacheService.GetImagesForSource(UserDefinedImageSource.System, null);
            }
            else
            {
                images = ReportImageCacheService.GetImagesForSource(isProbeScreenshot ? UserDefinedImageSource.Probe : UserDefinedImageSource.Network, network);

                // Aggregate removes each character that is invalid in a file name from the network
                // name. For example, "VCC/1" becomes "VCC1", giving a base of prefix + "_VCC1".
                string networkName = Path.GetInvalidFileNameChars().Aggregate(
                                        network.Name,
                                        (current, c) => current.Replace(c.ToString(), string.Empty));

                screenshotName += "_" + networkName;
            }

            // Only images of the same source kind and network are collected, so the same name may
            // still exist under another network or source.
            HashSet<string> uniqueNames = new HashSet<string>();
            foreach (var img in images)
            {
                if (!string.IsNullOrEmpty(img.CustomName))
                {
                    uniqueNames.Add(img.CustomName);
                }
            }

            // The counter starts at 1 and increases until the name is unused. With "<base> 1" and
            // "<base> 2" taken, the result is "<base> 3". A gap such as a missing "<base> 1" is
            // reused first.
            int counter = 1;
            string result = $"{screenshotName} {counter}";

            while (uniqueNames.Contains(result))
            {
                counter++;
                result = $"{screenshotName} {counter}";
            }

            return result;
        }

        #region Voltage Source Performance Summary ***************************************************************************

        /// <summary>
        /// Yields one summary row per source result of the network and nothing when the network has
        /// no result. All numbers are formatted with engineering notation at the default
        /// significant count.
        /// </summary>
        public IEnumerable<IVoltageSourcePerformanceSummary> GetVoltageSourcePerformanceSummaryInfo( 
            IPDNADocument document, INetworkDataModel networkDataModel)
        {
            INetworkResultDataModel currentNetworkResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            if (currentNetworkResult == null) yield break;

            IEnumerable<ISourceResultDataModel> sourceResults = currentNetworkResult.ComponentPinResults.OfType<ISourceResultDataModel>();

            foreach (ISourceResultDataModel sourceResult in sourceResults)
            {
                string marginAbsolute1 = string.Empty;
                string marginPercent1 = string.Empty;
                string marginW = string.Empty;
                string marginPercent3 = string.Empty;
                string maxPowerDissipation = string.Empty;
                string ActualPowerDissipation = string.Empty;

                string sourceType = sourceResult.ModelTypeName;
                string refDes = sourceResult.ReferenceDesignators;
                bool passed = sourceResult.IsPassCriteria;
                string voutSetting = StringHelper.DoubleToEngineerString(sourceResult.OutputVoltageSettings, ReportingHelper.DefaultSignificantCount);
                string actualOutputVoltage = StringHelper.DoubleToEngineerString(sourceResult.ActualOutputVoltage, ReportingHelper.DefaultSignificantCount);
                string maxOutputCurrent = StringHelper.DoubleToEngineerString(sourceResult.MaxCurrentCriteria, ReportingHelper.DefaultSignificantCount);
                string actualOutputCurrent = StringHelper.DoubleToEngineerString(sourceResult.ActualOutputCurrent, ReportingHelper.DefaultSignificantCount);

                // A zero current criterion produces "∞" margins instead of calling the margin
                // formatters, so the table shows an unbounded margin rather than a number derived
                // from a zero limit.
                if (sourceResult.MaxCurrentCriteria != 0)
                {
                    marginAbsolute1 = StringHelper.DoubleToEngineerString(sourceResult.CurrentMargin, ReportingHelper.DefaultSignificantCount);
                    marginPercent1 = ReportingHelper.PrepareMarginInPercent(sourceResult.CurrentMarginInPercent);
                }
                else
                {
                    marginAbsolute1 = "∞";
                    marginPercent1 = "∞";
                }

                string maxPinCurrent = StringHelper.DoubleToEngineerString(sourceResult.MaxPinCurrentCriteria, ReportingHelper.DefaultSignificantCount);
                string highestActual = StringHelper.DoubleToEngineerString(sourceResult.ActualMaxPinCurrent, ReportingHelper.DefaultSignificantCount);

                string marginAbsolute2 = string.Empty;
                string marginPercent2 = string.Empty;
                if (sourceResult.MaxPinCurrentCriteria != 0)
                {
                    marginAbsolute2 = StringHelper.DoubleToEngineerString(sourceResult.PinCurrentMargin, ReportingHelper.DefaultSignificantCount);
                    marginPercent2 = ReportingHelper.PrepareMarginInPercent(sourceResult.PinCurrentMarginInPercent);
                }
                else
                {
                    marginAbsolute2 = "∞";
                    marginPercent2 = "∞";
                }

                // Power-dissipation columns are filled only for linear VRM sources; other source
                // types leave all four power fields as empty strings, which differs from the "∞"
                // used for a zero criterion.
                LinearVRMSourceResultDataModel linearVRMSourceResult = sourceResult as LinearVRMSourceResultDataModel;
                
                if (linearVRMSourceResult != null)
                {
                    maxPowerDissipation = StringHelper.DoubleToEngineerString(linearVRMSourceResult.MaxPowerDissipationCriteria, ReportingHelper.DefaultSignificantCount);
                    ActualPowerDissipation = StringHelper.DoubleToEngineerString(linearVRMSourceResult.ActualPowerDissipation, ReportingHelper.DefaultSignificantCount);

                    // Inside the linear VRM branch, a zero power criterion again yields "∞" for
                    // both power margins.
                    if (linearVRMSourceResult.MaxPowerDissipationCriteria != 0)
                    {
                        marginW = StringHelper.DoubleToEngineerString(linearVRMSourceResult.PowerMargin, ReportingHelper.DefaultSignificantCount);
                        marginPercent3 = ReportingHelper.PrepareMarginInPercent(linearVRMSourceResult.PowerMarginInPercent);
                    }
                    else
                    {
                        marginW = "∞";
                        marginPercent3 = "∞";
                    }
                }

                yield return new VoltageSourcePerformanceSummary
                {
                    SourceType = sourceType,
                    RefDes = refDes,
                    Passed = ReportingHelper.IsPassedToString(passed),
                    VoutSetting = voutSetting,
                    ActualOutputVoltage = actualOutputVoltage,
                    MaxOutputCurrent = maxOutputCurrent,
                    ActualOutputCurrent = actualOutputCurrent,
                    MarginAbsolute1 = marginAbsolute1,
                    MarginPercent1 = marginPercent1,
                    MaxPinCurrent = maxPinCurrent,
                    HighestActual = highestActual,
                    MarginAbsolute2 = marginAbsolute2,
                    MarginPercent2 = marginPercent2,
                    MaxPowerDissipation = maxPowerDissipation,
                    ActualPowerDissipation = ActualPowerDissipation,
                    MarginW = marginW,
                    MarginPercent3 = marginPercent3
                };
            }
        }

        #endregion Voltage Source Performance Summary *******************************************************************

        #region Voltage Source Pin Voltage Current Details ***************************************************************************

        /// <summary>
        /// Flattens every source's pin details into one row per pin. The OfType filter skips pin
        /// details that are not source pin details.
        /// </summary>
        public IEnumerable<IVoltageSourcePinVoltageCurrentDetails> GetVoltageSourcePinVoltageCurrentDetailsInfo(
            IPDNADocument document, INetworkDataModel networkDataModel)
        {
            INetworkResultDataModel currentNetworkResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            if (currentNetworkResult == null) yield break;

            IEnumerable<ISourceResultDataModel> sourceResults = currentNetworkResult.ComponentPinResults.OfType<ISourceResultDataModel>();

            foreach (ISourceResultDataModel sourceResult in sourceResults)
            {
                foreach (ISourcePinDetailResultDataModel pinDetailResult in sourceResult.PinDetailResults.OfType<ISourcePinDetailResultDataModel>())
                {
                    // Component and pin designators come through PinResult.Pin, so each pin detail
                    // is expected to have a resolved pin and component.
                    yield return new VoltageSourcePinVoltageCurrentDetails
                    {
                        SourceType = pinDetailResult.ComponentPinResult.ModelTypeName,
                        Terminal = pinDetailResult.Terminal,
                        RefDes = pinDetailResult.PinResult.Pin.Component.Designator,
                        Pin = pinDetailResult.PinResult.Pin.Designator,
                        MaxPinCurrent = StringHelper.DoubleToEngineerString(pinDetailResult.MaxPinCurrentCriteria, ReportingHelper.DefaultSignificantCount),
                        ActualPinCurrent = StringHelper.DoubleToEngineerString(pinDetailResult.PinResult.Current, ReportingHelper.DefaultSignificantCount),
                        Passed = ReportingHelper.IsPassedToString(pinDetailResult.IsPassCriteria),
                        PinVoltage = StringHelper.DoubleToEngineerString(pinDetailResult.PinResult.Voltage, ReportingHelper.DefaultSignificantCount)
                    };
                }
            }
        }

        #endregion Voltage Source Pin Voltage Current Details *******************************************************************
        #region Load Performance Summary *****************************************************************************************

        /// <summary>
        /// Yields one row per load result of the network. Load value and voltage limits are filled
        /// only for resistor and current loads, while actual voltage, pin voltages and current are
        /// filled for every load.
        /// </summary>
        public IEnumerable<ILoadPerformanceSummary> GetLoadPerformanceSummaryInfo( IPDNADocument document, INetworkDataModel networkDataModel)
        {

            INetworkResultDataModel currentNetworkResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            if (currentNetworkResult == null) yield break;

            IEnumerable<ILoadResultDataModel> sourceResults = currentNetworkResult.ComponentPinResults.OfType<ILoadResultDataModel>();

            foreach (ILoadResultDataModel loadResult in sourceResults)
            {
                string loadValue = string.Empty;
                string minVoltage = string.Empty;
                string maxVoltage = string.Empty;
                string marginVoltage = string.Empty;
                string marginVoltageInPercent = string.Empty;

                // Other load kinds keep empty strings for load value, min and max voltage and both
                // margins.
                if(loadResult is IResistorLoadDataModel || loadResult is ICurrentLoadDataModel)
                {
                    IResistorLoadDataModel resistorLoadDataModel = loadResult as IResistorLoadDataModel;
                    if (resistorLoadDataModel != null)
                    {
                        // Resistor loads show their value with an "Ohm" suffix.
                        loadValue = StringHelper.DoubleToEngineerString(resistorLoadDataModel.ResistPinValue, ReportingHelper.DefaultSignificantCount) + "Ohm";
                    }

                    ICurrentLoadDataModel currentLoadDataModel = loadResult as ICurrentLoadDataModel;
                    if (currentLoadDataModel != null)
                    {
                        // Current loads read ResistPinValue and add an "A" suffix. If a model
                        // implements both interfaces, this assignment runs second and its text
                        // wins.
                        loadValue = StringHelper.DoubleToEngineerString(currentLoadDataModel.ResistPinValue, ReportingHelper.DefaultSignificantCount) + "A";
                    }

                    minVoltage = StringHelper.DoubleToEngineerString(loadResult.MinVoltage, ReportingHelper.DefaultSignificantCount);
                    maxVoltage = StringHelper.DoubleToEngineerString(loadResult.MaxVoltage, ReportingHelper.DefaultSignificantCount);
                    marginVoltage = StringHelper.DoubleToEngineerString(loadResult.MarginVoltage, ReportingHelper.DefaultSignificantCount);
                    marginVoltageInPercent = ReportingHelper.PrepareMarginInPercent(loadResult.MarginVoltageInPercent);
                }

                yield return new LoadPerformanceSummary
                {
                    LoadType = loadResult.ModelTypeName,
                    RefDes = loadResult.ReferenceDesignators,
                    Passed = ReportingHelper.IsPassedToString(loadResult.IsPassCriteria),
                    LoadValue = loadValue,
                    MinVoltage = minVoltage,
                    MaxVoltage = maxVoltage,
                    ActualVoltage = StringHelper.DoubleToEngineerString(loadResult.ActualVoltage, ReportingHelper.DefaultSignificantCount),
                    MarginActual = marginVoltage,
                    MarginPercent = marginVoltageInPercent,
                    MinPwrPin = loadResult.MinPwrPin,
                    Voltage1 = StringHelper.DoubleToEngineerString(loadResult.ActualMinPowerPinVoltage, ReportingHelper.DefaultSignificantCount),
                    MaxGndPin = loadResult.MaxGndPin,
                    Voltage2 = StringHelper.DoubleToEngineerString(loadResult.ActualMaxGroundPinVoltage, ReportingHelper.DefaultSignificantCount),
                    ActualCurrent = StringHelper.DoubleToEngineerString(loadResult.ActualCurrent, ReportingHelper.DefaultSignificantCount)
                };
            }
        }



        #endregion Load Performance Summary ***************************************************************************************

        #region Load Pin Voltage Current Details *****************************************************************************************

        /// <summary>
        /// Yields one row per pin detail of every load result, with no type filter, unlike the
        /// source version, which keeps only source pin details.
        /// </summary>
        public IEnumerable<ILoadPinVoltageCurrentDetails> GetLoadPinVoltageCurrentDetailsInfo(
            IPDNADocument document, INetworkDataModel networkDataModel)
        {
            INetworkResultDataModel currentNetworkResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            if (currentNetworkResult == null) yield break;

            IEnumerable<ILoadResultDataModel> sourceResults = currentNetworkResult.ComponentPinResults.OfType<ILoadResultDataModel>();

            foreach (ILoadResultDataModel sourceResult in sourceResults)
            {
                foreach (IPinDetailResultDataModel pinDetailResult in sourceResult.PinDetailResults)
                {
                    // Each row carries the pin voltage and the pin current; there is no pass/fail
                    // or limit column, unlike the source pin details.
                    yield return new LoadPinVoltageCurrentDetails
                    {
                        LoadType = pinDetailResult.ComponentPinResult.ModelTypeName,
                        Terminal = pinDetailResult.Terminal,
                        RefDes = pinDetailResult.PinResult.Pin.Component.Designator,
                        Pin = pinDetailResult.PinResult.Pin.Designator,
                        PinVoltage = StringHelper.DoubleToEngineerString(pinDetailResult.PinResult.Voltage, ReportingHelper.DefaultSignificantCount),
                        PinCurrent = StringHelper.DoubleToEngineerString(pinDetailResult.PinResult.Current, ReportingHelper.DefaultSignificantCount),
                    };
                }
            }
        }

        #endregion Load Pin Voltage Current Details **************************************************************************
    }
}
