/*
 * Collects simulation results into one full report that holds a header section and one analysis
 * report per power network. It then renders that report as HTML from a template archive. Loading
 * and rebuilding both switch the board view to 2D while they take heat-map screenshots, and then
 * restore the earlier view mode. Every export reads the shared AnalyzeFullReport property for its
 * header, settings and stackup parts, so a load or update must have set it first. Other helpers
 * interpolate a mesh value inside a triangle and build the probe marker geometry as a
 * colour-legend mesh.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Core.Base;
using Melnotro.Data.Dimensional;
using Melnotro.SDK.Interfaces;
using PDNAnalyzer.Contracts.Analytics;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Analytics;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Primitives;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.DataModel.Reporting.ReportValues;
using PDNAnalyzer.Contracts.DataModel.Visualization;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Repositories.Validation;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.Contracts.Services.Validators;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Primitives;
using PDNAnalyzer.DataModel.Reporting;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts;
using PDNAnalyzer.DataModel.Visualization.DTO;
using PDNAnalyzer.Engine.Services;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Properties;
using PDNAnalyzer.UI.Infrastructure;
using PDNAnalyzer.UI.ViewModels;
using Mesh = PDNAnalyzer.Contracts.DataModel.Mesh;

// ReSharper disable PossibleInvalidOperationException

#endregion

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Shared state for every method here: load fills it incrementally, update replaces it
        /// whole, and the export and lookup methods read it.
        /// </summary>
        public IAnalyzeFullReport AnalyzeFullReport { get; private set; }

        /// <summary>
        /// The version is computed on first use and cached in the backing field; a null result is
        /// not cached, so the next read asks ReportingHelper again.
        /// </summary>
        private string PdnAnalyzerVersion => pdnAnalyzerVersion ?? 
                                    (pdnAnalyzerVersion = ReportingHelper.GetPDNAnalyzerVersion());

        public async Task LoadNetworkAnalyzeReportAsync(IPDNADocument document, INetworkDataModel[] networkDataModels, DimPreferences dimPreferences, CancellationToken cancelToken)
        {
            await Task.Delay(200, cancelToken);
            
            // The current view mode is captured before forcing 2D, so that the final
            // SwitchViewMode call can put it back.
            var initialDisplayMode = board.GetState_ViewConfigIs3D() ? VisualDisplayMode.PDN3D : VisualDisplayMode.PDN2D;
            //We must use the 2D display mode when load a report.
            SwitchViewMode(VisualDisplayMode.PDN2D);

            // The full report is created only when none exists yet, so the header fields (date,
            // settings, layers) keep the values from the first load until
            // UpdateNetworkAnalyzeReportAsync replaces the whole report.
            AnalyzeFullReport ??= new AnalyzeFullReport(ReportImageCacheService)
            {
                ProjectName = Path.GetFileNameWithoutExtension(document.BoardFileName),
                DateTime = DateTime.Now.ToString(),
                PDNAnalyzerVersion = PdnAnalyzerVersion,
                SimulationEngineName = document.SimulationSettings.SimulatorName,
                AnalyzerSettings = GetAnalyzerSettings(document, dimPreferences),
                LayersInfo = GetLayersInfo(dimPreferences),
            };

            // The net selection is copied to an array before the loop, so the heat-map restore at
            // the end uses the selection from before the screenshots.
            var currentNets = document.VisualisationSettings.CurrentNets?.ToArray();

            foreach (INetworkDataModel networkDataModel in networkDataModels)
            {
                cancelToken.ThrowIfCancellationRequested();
                // Networks are matched with Equals on the stored Network, so calling this again
                // for the same networks adds no duplicate reports.
                var existingReport = AnalyzeFullReport.Reports.FirstOrDefault(report => Equals(report.Network, networkDataModel));

                //If analysis already exist or is in the ignore list - skip it
                bool hideInReport = document.ExportReportSettings.NetworkContainsInIgnoreList(networkDataModel);
                
                // Both existing and ignored networks are skipped before any screenshot work, so
                // the cost is paid only for new networks.
                if (existingReport != null || hideInReport)
                {
                    continue;
                }

                // Cancellation is checked before the loop body and after each screenshot set, and
                // it throws. Reports that were already added stay in AnalyzeFullReport.
                var currentData = GetHeatMapScreenshots(networkDataModel, MeshKind.CurrentDensity, document, cancelToken);
                cancelToken.ThrowIfCancellationRequested();

                var voltageData = GetHeatMapScreenshots(networkDataModel, MeshKind.VoltageDrop, document, cancelToken);
                cancelToken.ThrowIfCancellationRequested();

                // Unlike the update path, this path also attaches the user-defined network images
                // and probe images from the image cache service.
                var report = new AnalyzeReport(ReportImageCacheService)
                {
                    Passed = ReportingHelper.IsPassedToString(GetAnalyzeResults(document, networkDataModel)?.Passed ?? false),
                    CurrentDensityArtworkLayers = currentData,
                    VoltageDropArtworkLayers = voltageData,
                    Network = networkDataModel,
                    NetworkPower = GetNetworkPower(document, networkDataModel),
                    WorstMarginsInfoAbsolute = GetWorstMarginsInfo(document, networkDataModel, false),
                    WorstMarginsInfoPercent = GetWorstMarginsInfo(document, networkDataModel, true),
                    ListOfViolationsInfo = GetListOfViolationsInfo(document, networkDataModel),
                    VoltageSourcePerformanceSummaryInfo = GetVoltageSourcePerformanceSummaryInfo(document, networkDataModel),
                    VoltageSourcePinVoltageCurrentDetailsInfo = GetVoltageSourcePinVoltageCurrentDetailsInfo(document, networkDataModel),
                    LoadPerformanceSummaryInfo = GetLoadPerformanceSummaryInfo(document, networkDataModel),
                    LoadPinVoltageCurrentDetailsInfo = GetLoadPinVoltageCurrentDetailsInfo(document, networkDataModel),
                    SeriesElementPerformanceSummaryInfo = GetSeriesElementPerformanceSummaryInfo(document, networkDataModel),
                    SeriesElementPinVoltageCurrentDetails = GetSeriesElementPinVoltageCurrentDetailsInfo(document, networkDataModel),
                    FailedViaSummaryInfo = GetFailedViaSummaryInfo(document, networkDataModel),
                    ExcessiveNonViaCurrentDensityInfo = GetExcessiveNonViaCurrentDensityInfo(document, networkDataModel),
                    ComponentDefinitionSummariesInfo = GetComponentDefinitionSummaryInfo(document, networkDataModel),
                    CustomImages = ReportImageCacheService.GetImagesForSource(UserDefinedImageSource.Network, networkDataModel),
                    ProbesImages = ReportImageCacheService.GetImagesForSource(UserDefinedImageSource.Probe, networkDataModel)
                };

                // Each report is added right after it is built, so the full report grows one
                // network at a time.
                AnalyzeFullReport.Reports.Add(report);
            }

            // Restore (reset) state to the initial display mode
            if (currentNets != null && IsShownHeatMap)
            {
                // The heat map is shown again for the saved nets only if one was visible;
                // otherwise it is hidden.
                ShowHeatMapForNet(document, currentNets);
            }
            else
            {
                HideHeatMap(document);
            }

            //Restore display mode
            SwitchViewMode(initialDisplayMode);
        }

        /// <summary>
        /// Builds a fresh full report for every network passed in, with no ignore-list or duplicate
        /// check. Only the sections chosen in reportProperty are filled; the others keep the
        /// defaults of a new report. The previous report stays visible until the new one is
        /// complete.
        /// </summary>
        public async Task UpdateNetworkAnalyzeReportAsync(IPDNADocument document, INetworkDataModel[] networkDataModels,
            DimPreferences dimPreferences, 
            ReportProperty reportProperty = ReportProperty.All)
        {
            //We must use the 2D display mode when recreate the report.
            var initialDisplayMode = board.GetState_ViewConfigIs3D() ? VisualDisplayMode.PDN3D : VisualDisplayMode.PDN2D;

            // The view switch runs on the calling thread before the work moves to the thread pool,
            // and the restore runs after the work is awaited.
            SwitchViewMode(VisualDisplayMode.PDN2D);
            await Task.Run(() =>
            {
                // HasFlag(All) is true only when reportProperty holds every bit of All, and in
                // that case each condition below passes.
                bool isAll = reportProperty.HasFlag(ReportProperty.All);
                // A new instance is built instead of editing AnalyzeFullReport, so a partial
                // rebuild drops any field it does not request.
                var fullReport = new AnalyzeFullReport(ReportImageCacheService);

                if (reportProperty.HasFlag(ReportProperty.ProjectName) || isAll)
                {
                    fullReport.ProjectName = Path.GetFileNameWithoutExtension(document.BoardFileName);
                }

                if (reportProperty.HasFlag(ReportProperty.DateTime) || isAll)
                {
                    fullReport.DateTime = DateTime.Now.ToString();
                }

                if (reportProperty.HasFlag(ReportProperty.PDNAnalyzerVersion) || isAll)
                {
                    fullReport.PDNAnalyzerVersion = PdnAnalyzerVersion;
                }

                if (reportProperty.HasFlag(ReportProperty.SimulationEngineName) || isAll)
                {
                    fullReport.SimulationEngineName = document.SimulationSettings.SimulatorName;
                }

                if (reportProperty.HasFlag(ReportProperty.AnalyzerSettings) || isAll)
                {
                    fullReport.AnalyzerSettings = GetAnalyzerSettings(document, dimPreferences);
                }

                if (reportProperty.HasFlag(ReportProperty.LayersInfo) || isAll)
                {
                    fullReport.LayersInfo = GetLayersInfo(dimPreferences);
                }

                var reports = new List<IAnalyzeReport>();

                foreach (var networkDataModel in networkDataModels)
                {
                    var analyzeReport = new AnalyzeReport(ReportImageCacheService);

                    if (reportProperty.HasFlag(ReportProperty.Passed) || isAll)
                    {
                        analyzeReport.Passed = ReportingHelper.IsPassedToString(GetAnalyzeResults(document, networkDataModel)?.Passed ?? false);
                    }

                    if (reportProperty.HasFlag(ReportProperty.CurrentDensityArtworkLayers) || isAll)
                    {
                        // Uses CancellationToken.None, so a rebuild cannot be cancelled partway
                        // through a screenshot.
                        analyzeReport.CurrentDensityArtworkLayers = GetHeatMapScreenshots(networkDataModel, MeshKind.CurrentDensity,
                            document, CancellationToken.None);
                    }

                    if (reportProperty.HasFlag(ReportProperty.VoltageDropArtworkLayers) || isAll)
                    {
                        analyzeReport.VoltageDropArtworkLayers = GetHeatMapScreenshots(networkDataModel, MeshKind.VoltageDrop, document,
                            CancellationToken.None);
                    }

                    if (reportProperty.HasFlag(ReportProperty.Network) || isAll)
                    {
                        analyzeReport.Network = networkDataModel;
                    }

                    if (reportProperty.HasFlag(ReportProperty.NetworkPower) || isAll)
                    {
                        analyzeReport.NetworkPower = GetNetworkPower(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.WorstMarginsInfo) || isAll)
                    {
                        // One flag controls both margin tables: the false argument gives the
                        // absolute margins and the true argument gives the percent margins.
                        analyzeReport.WorstMarginsInfoAbsolute = GetWorstMarginsInfo(document, networkDataModel, false);
                        analyzeReport.WorstMarginsInfoPercent = GetWorstMarginsInfo(document, networkDataModel, true);
                    }

                    if (reportProperty.HasFlag(ReportProperty.ListOfViolationsInfo) || isAll)
                    {
                        analyzeReport.ListOfViolationsInfo = GetListOfViolationsInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.VoltageSourcePerformanceSummaryInfo) || isAll)
                    {
                        analyzeReport.VoltageSourcePerformanceSummaryInfo = GetVoltageSourcePerformanceSummaryInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.VoltageSourcePinVoltageCurrentDetailsInfo) || isAll)
                    {
                        analyzeReport.VoltageSourcePinVoltageCurrentDetailsInfo =
                            GetVoltageSourcePinVoltageCurrentDetailsInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.LoadPerformanceSummaryInfo) || isAll)
                    {
                        analyzeReport.LoadPerformanceSummaryInfo = GetLoadPerformanceSummaryInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.LoadPinVoltageCurrentDetailsInfo) || isAll)
                    {
                        analyzeReport.LoadPinVoltageCurrentDetailsInfo = GetLoadPinVoltageCurrentDetailsInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.SeriesElementPerformanceSummaryInfo) || isAll)
                    {
                        analyzeReport.SeriesElementPerformanceSummaryInfo = GetSeriesElementPerformanceSummaryInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.SeriesElementPinVoltageCurrentDetails) || isAll)
                    {
                        analyzeReport.SeriesElementPinVoltageCurrentDetails =
                            GetSeriesElementPinVoltageCurrentDetailsInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.FailedViaSummaryInfo) || isAll)
                    {
                        analyzeReport.FailedViaSummaryInfo = GetFailedViaSummaryInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.ExcessiveNonViaCurrentDensityInfo) || isAll)
                    {
                        analyzeReport.ExcessiveNonViaCurrentDensityInfo = GetExcessiveNonViaCurrentDensityInfo(document, networkDataModel);
                    }

                    if (reportProperty.HasFlag(ReportProperty.ComponentDefinitionSummariesInfo) || isAll)
                    {
                        analyzeReport.ComponentDefinitionSummariesInfo = GetComponentDefinitionSummaryInfo(document, networkDataModel);
                    }
                    // Custom images and probe images are not set here, so a rebuilt report lacks
                    // them unless they are supplied elsewhere.
                    reports.Add(analyzeReport);
                }

                fullReport.Reports.AddRange(reports);

                // The property is assigned once, after every network is processed. A failure
                // inside the loop leaves the old report in place.
                AnalyzeFullReport = fullReport;
            });

            //Restore display mode
            SwitchViewMode(initialDisplayMode);
        }

        public async Task ExportFullReportToHtmlAndOpenTargetDirectoryAsync(IPDNADocument document, CancellationToken cancellationToken)
        {
            AnalyticsMonitor.TrackFeature("SaveReport");
            // Opens the folder of the main HTML file that the export returns, with that file
            // selected.
            FileSystemHelper.OpenDirectoryAndSelectFile(await ExportFullReportToHtmlAsync(document, cancellationToken));
        }

        public async Task ExportToHtmlAndOpenTargetDirectoryAsync(IPDNADocument document, INetworkDataModel networkDataModel)
        {
            AnalyticsMonitor.TrackFeature("SaveReport");
            // If no report exists for the network, GetAnalyzeReport returns null and that null
            // goes to ExportToHtmlAsync.
            FileSystemHelper.OpenDirectoryAndSelectFile(await ExportToHtmlAsync(document, GetAnalyzeReport(networkDataModel)));
        }

        public IAnalyzeReport GetAnalyzeReport(INetworkDataModel networkDataModel)
        {
            // Returns null when no report matches. AnalyzeFullReport must already exist, because
            // it is dereferenced without a check.
            return AnalyzeFullReport.Reports.FirstOrDefault(report => 
                                            Equals(report.Network, networkDataModel));
        }

        /// <summary>
        /// Interpolates the voltage or current-density value at point (intersectX, intersectY)
        /// inside one mesh triangle using barycentric area weights. The document's current MeshKind
        /// chooses which value array is read. Returns false, with value 0, if any index is outside
        /// the vertex list.
        /// </summary>
        private bool CalculateItemPatchValue(IPDNADocument document, IMeshItemResultDataModel mesh, int patchIndex0, int patchIndex1, int patchIndex2,
            double intersectX, double intersectY, out double value)
        {
            value = default(double);
            // Only the bounds of Vertices are checked; the Voltage and CurrentDensity lists are
            // indexed with the same indices.
            if (!ValidPatchIndex(mesh, patchIndex0) || !ValidPatchIndex(mesh, patchIndex1) || !ValidPatchIndex(mesh, patchIndex2))
            {
                return false;
            }

            IList<double>[] vertexes = new IList<double>[] 
            {
                mesh.Vertices[patchIndex0],
                mesh.Vertices[patchIndex1],
                mesh.Vertices[patchIndex2]
            };

            double[] values = new double[3];
            if (document.VisualisationSettings.MeshKind == MeshKind.VoltageDrop)
            {
                values[0] = mesh.Voltage[patchIndex0];
                values[1] = mesh.Voltage[patchIndex1];
                values[2] = mesh.Voltage[patchIndex2];
            }
            else
            {
                values[0] = mesh.CurrentDensity[patchIndex0];
                values[1] = mesh.CurrentDensity[patchIndex1];
                values[2] = mesh.CurrentDensity[patchIndex2];
            }

            // The point takes the Z of the third vertex so that it lies at the triangle's height
            // when the sub-triangle areas are computed.
            var intersectZ = vertexes[2][2];
            var _2Sum_S = 0.0;

            //Interpolation
            for (var i = 0; i < 3; i++)
            {
                // For vertex i, the sub-triangle is formed by the point and the other two
                // vertices. Its area grows as the point moves toward vertex i. For example, a
                // point sitting on vertex 0 gives the full area for i=0 and zero for i=1 and i=2,
                // so the result is values[0].
                var pi1 = vertexes[(i + 1) % 3];
                var pi2 = vertexes[(i + 2) % 3];
                var PI = Vector3D.Vec3Create(intersectX, intersectY, intersectZ);
                PI = Vector3D.Vec3Sub(PI, Vector3D.Vec3Create(pi1[0], pi1[1], pi1[2]));
                var PiPj = Vector3D.Vec3Create(pi2[0], pi2[1], pi2[2]);
                PiPj = Vector3D.Vec3Sub(PiPj, Vector3D.Vec3Create(pi1[0], pi1[1], pi1[2]));
                //S = 1/2 * |a X b|
                var S = Vector3D.Vec3Length(Vector3D.Vec3Cross(PI, PiPj)) * 0.5;

                _2Sum_S += S;

                var vi = values[i];
                value += vi * S;
            }
            // Dividing by the summed areas normalises the weights to 1. If every area is zero,
            // value is already 0 and is returned unchanged.
            if (_2Sum_S > 0)
            {
                value = value /  _2Sum_S;
            }
            return true;
        }

        private bool ValidPatchIndex(IMeshItemBaseResultDataModel mesh, int patchIndex)
        {
            return patchIndex >= 0 && patchIndex < mesh.Vertices.Count;
        }

        /// <summary>
        /// Получаем расположение пробника 
        /// </summary>
        /// <returns>ColorLegendDto</returns>
        private ColorLegendDto GetProbeMeshPoint()
        {
            // Builds a circle of ProbeSegmentsCount points with radius ProbeRadius, going
            // clockwise from its start angle. It then turns the circle into a dashed ring and a
            // filled sector with a "W" label. Each part is added twice, at mirrored positive and
            // negative Z offsets.
            ColorLegendDto legend = new ColorLegendDto();

            // Each step is one segment's share of a full turn; the start is rotated five steps
            // past the top of the circle.
            double step = 2.0 * Math.PI / ProbeSegmentsCount;
            double start = Math.PI / 2.0 + step * 10 / 2.0;

            List<Vector3D> circle = new List<Vector3D>(ProbeSegmentsCount);
            for (int index = 0; index < ProbeSegmentsCount; index++)
            {
                double angle = (start - step * index);
                double x = Math.Cos(angle) * ProbeRadius;
                double y = Math.Sin(angle) * ProbeRadius;

                circle.Add(Vector3D.Vec3Create(x, y, 0));
            }

            MeshContours circleOutline = new MeshContours(MeshContours.VectorsToPaths(new List<IList<Vector3D>> { circle}), null);
            // The two meshes from the dashed contour get different colours and Z offsets: the
            // first at ±1000, the second at ±500.
            Mesh[] meshRing = circleOutline.ToDashedContourMesh(3.0);
            AddMeshToLegend(legend, meshRing[0], 0xFF000000u, 1000);
            AddMeshToLegend(legend, meshRing[1], 0xFFFFFFFFu, 500);
            AddMeshToLegend(legend, meshRing[1], 0xFFFFFFFFu, -500);
            AddMeshToLegend(legend, meshRing[0], 0xFF000000u, -1000);

            // GetRange throws unless the circle has at least 85 + ProbeSectorSegmentsCount points.
            var rangeFromBaseline = circle.GetRange(85, ProbeSectorSegmentsCount);

            var boundingBox = new BoundingBox();
            boundingBox.AddPoints(rangeFromBaseline);

            // One extra bounding-box corner point (maximum X, minimum Y) closes the arc into the
            // polygon that gets triangulated.
            rangeFromBaseline.Add(Vector3D.Vec3Create(boundingBox.DimensionX.Max, boundingBox.DimensionY.Min, boundingBox.DimensionZ.Min));

            // GetConvexTriangles receives only the point count, so the triangle list depends on
            // the polygon points being in order.
            var triangles = new Mesh(rangeFromBaseline, MathHelper.GetConvexTriangles(rangeFromBaseline.Count));
            AddMeshToLegend(legend, triangles, 0xFFFFFFFFu, 500);
            AddMeshToLegend(legend, triangles, 0xFFFFFFFFu, -500);

            TextBlockDto textBlock = new TextBlockDto();
            textBlock.Size = MathHelper.ConvertMilToCoord(30);
            textBlock.Color = 0xFF000000u;
            // The label is offset from the centre of the sector's bounding box by fixed multiples
            // of its own size.
            textBlock.X = (int)(boundingBox.DimensionX.Center - 1.1 * textBlock.Size);
            textBlock.Y = (int)(boundingBox.DimensionY.Center + 0.6 * textBlock.Size);
            textBlock.Z = 1000;
            textBlock.Text = "W";
            textBlock.Font = "Arial";
            textBlock.Rotation = 0.0;
            legend.Texts.Add(textBlock);

            // A second label is built from the first with only Z set to -1000, matching the
            // mirrored mesh layers.
            textBlock = new TextBlockDto(textBlock) { Z = -1000 };
            legend.Texts.Add(textBlock);

            return legend;
        }

        /// <summary>
        /// Appends one mesh to the legend's flat arrays with one colour per vertex. Patch indices
        /// are shifted past the vertices already in the legend. Each vertex's own Z is replaced by
        /// offsetZ.
        /// </summary>
        private void AddMeshToLegend(ColorLegendDto legend, Mesh mesh, uint color, int offsetZ)
        {
            for (int pointIndex = 0; pointIndex < mesh.Vertices.Count; pointIndex++)
            {
                legend.Colors.Add(color);
            }

            // The offset must be read before this mesh's vertices are appended. For example, with
            // 10 vertices already in the legend, triangle (0,1,2) becomes (10,11,12).
            var offset = legend.Vertices.Count;

            foreach (var indexes in mesh.Indexes)
            {
                legend.Patches.Add(new List<int> { indexes[0] + offset, indexes[1] + offset, indexes[2] + offset });
            }

            foreach (var point in mesh.Vertices)
            {
                IList<int> vertexPoint = new List<int>();
                // X and Y are converted from mils to integer coordinates; offsetZ is stored as
                // given.
                vertexPoint.Add(MathHelper.ConvertMilToCoord(point.X));
                vertexPoint.Add(MathHelper.ConvertMilToCoord(point.Y));
                vertexPoint.Add(offsetZ);
                legend.Vertices.Add(vertexPoint);
            }
        }

        /// <summary>
        /// Writes one network's HTML report. The header, analyzer settings and layer stackup parts
        /// come from AnalyzeFullReport; the artwork, system-level and detail parts come from
        /// analyzeReport. Returns the full path of the main HTML file.
        /// </summary>
        public async Task<string> ExportToHtmlAsync(IPDNADocument document, IAnalyzeReport analyzeReport)
        {
            // The timestamp in the folder name keeps each export in its own folder.
            var folderName = document.DocumentName + "_" + StringHelper.DateTimeToCorrectFilePath(DateTime.Now);
            var workingTargetPath = Path.Combine(document.WorkingDirectory, "HTMLReport");

            // folderName is passed by ref and may be changed by the extraction, so the later paths
            // and image saving use the final name.
            var mainReportFileFullPath = ReportingHelper.ExtractTemplateArchive(workingTargetPath, ref folderName, Resources.HtmlReportTemplate);

            string changedContent = File.ReadAllText(mainReportFileFullPath);

            // An empty or unreadable template stops the export before anything is written.
            if (string.IsNullOrEmpty(changedContent))
                throw new Exception("Can not read template archive");

            // Falls back to "unnamed.pdnaK" when the document has no file name.
            var templatePdfaPath = string.IsNullOrEmpty(document.DocumentFileName)
                ? "unnamed.pdnaK" : document.DocumentFileName + ".pdnaK";

            templatePdfaPath = Path.Combine(document.WorkingDirectory, "HTMLReport", folderName, templatePdfaPath);

            // Each part edits changedContent in place, so these run in sequence on the same text.
            SimulationReportPartHeader.Insert(AnalyzeFullReport, document.ExportReportSettings, ref changedContent);
            SimulationReportPartAnalyzerSettings.Insert(AnalyzeFullReport, document.ExportReportSettings, ref changedContent);
            SimulationReportPartLayerStackup.Insert(AnalyzeFullReport, document.ExportReportSettings, ref changedContent);
            SimulationReportPartArtworkByLayer.Insert(analyzeReport, document.ExportReportSettings, ref changedContent);
            SimulationReportPartSystemLevelPowerNetworkResults.Insert(analyzeReport, document.ExportReportSettings, ref changedContent);
            SimulationReportPartNetworkDetails.Insert(analyzeReport, document.ExportReportSettings, ref changedContent);

            try
            {
                File.WriteAllText(mainReportFileFullPath, changedContent);
            }
            catch (Exception e)
            {
                // The write error is rethrown with its message appended, and the original
                // exception is not kept as the inner exception.
                throw new Exception("Error save report file\n" + e.Message);
            }

            ((AnalyzeFullReport)AnalyzeFullReport).ReportImagesHelper
                .SaveImagesToReport(document, folderName);

            // The document template is saved into the same report folder, at the .pdnaK path built
            // above.
            await SaveDocumentTemplateAsync(document, templatePdfaPath, CancellationToken.None);

            return mainReportFileFullPath;
        }
    }
}
