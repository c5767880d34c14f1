/*
 * Turns processed delay results into colored heat-map meshes on board layers, moves the board
 * view, and builds HTML reports. ShowProcessedResultSectionDelay is lazy and yields the integers
 * returned by PutMeshOnLayer. Trace sections get one multi-color mesh whose points are thinned by
 * FilterOutInsignificantPoints and whose vertex colors come from GetDelayColorFunctionForSegment.
 * Via sections get two one-color meshes, one on the bottom layer and one on the top layer.
 * GenerateReportFile and GenerateFullReportFile unpack the HTML template, fill in the header,
 * layer-stack and detail parts of the same string, save it and open it in Explorer. Report flags
 * are stored as bool strings under "ReportSettings" by SaveReportSettings and read back by
 * ReadReportSettings.
 */
using PCB;
using EDP;
using SIAnalyzer.Contracts.DataModel;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Optimizer;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.DataModel.SimulationResultsProcessing;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
using SIAnalyzer.Engine.ResultImport;
using SIAnalyzer.HtmlExport;
using SIAnalyzer.Helpers;
using SIAnalyzer.UI.Enums;
using SIAnalyzer.UI.Helpers;
using SIAnalyzer.UI.PcbPlacement;
using SIAnalyzer.UI.ViewModels;
using Melnotro.Data.Dimensional;
using Autofac;
using ClipperLib;
using LibTessDotNet.Double;
using Newtonsoft.Json;
using SIAnalyzer.UI.Properties;
using SIAnalyzer.WpfUi;
using SIAnalyzer.WpfUi.Dialogs.WaitingPublisher;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using ISIADocument = SIAnalyzer.Contracts.DataModel.Interfaces.Objects.ISIADocument;
using Clipboard = System.Windows.Forms.Clipboard;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using DataObject = System.Windows.Forms.DataObject;
using Point = System.Windows.Point;
using Process = System.Diagnostics.Process;
using Rect = System.Windows.Rect;
using ResourceSI = SIAnalyzer.UI.Properties.Resource;
using Size = System.Windows.Size;
using SIAnalyzer.Contracts.Common.Results;

namespace SIAnalyzer.Repositories;

public partial class SIARepository : ISIARepository, IDisposable
{
    #region Private methods

    #region Map simulation results to model

    

    /// <summary>
    /// This is an iterator, so no mesh is created or placed until the caller enumerates the result.
    /// Delays are multiplied by 1e12 (seconds to picoseconds) before they are compared with min and
    /// max, so both bounds are on that picosecond scale.
    /// </summary>
    private IEnumerable<int> ShowProcessedResultSectionDelay(double min, double max, IDictionary<string, V7_Layer> layerMap,
                                                             ProcessedResultSection processedResultSection, string meshName,
                                                             IProcessedResultInternal processedResultInternal)
    {
        var delayResult = processedResultSection.DelayResult;
        // A section whose own delay is under 1e-15 s gives an empty sequence and adds nothing to
        // the board.
        if (Math.Abs(delayResult.OwnDelaySec) < 1e-15)
        {
            yield break;
        }

        // The mesh offset is half the section width, rounded to an integer by Convert.ToInt32,
        // which rounds halves to the nearest even number: width 5 gives 2.5 and then 2, and width
        // 7 gives 3.5 and then 4.
        var offsetFactor = Convert.ToInt32(processedResultSection.Width / 2.0);

        // Trace sections get a per-vertex gradient. Vias get one flat color at each end, because a
        // via joins two layers.
        if (!processedResultSection.ResultSectionKey.IsVia())
        {
            var layerName = processedResultSection.LayerName;
            // Collinear points are dropped before meshing. The color callback samples the delay at
            // each vertex, limited to this section's key, so a neighboring section at the same XY
            // cannot tint this mesh.
            var meshObject = heatmapMeshFactory.CreateMultiColorMeshObject(meshName,
                                                 FilterOutInsignificantPoints(processedResultSection.PointsInt).ToList(),
                                                 offsetFactor, layerName,
                                                 GetDelayColorFunctionForSegment(processedResultInternal,
                                                                                 processedResultSection.ResultSectionKey, min,
                                                                                 max));
            yield return PutMeshOnLayer(meshObject, layerName, layerMap);
        }
        else
        {
            // Every section whose key reports IsVia must be a ProcessedResultSectionVia, or this
            // cast throws InvalidCastException.
            var processedResultSectionVia = (ProcessedResultSectionVia)processedResultSection;

            // The signal direction picks which end delay colors the bottom layer. When the
            // direction is reversed, the bottom gets EndDelaySec and the top gets StartDelaySec,
            // so the color follows the direction the signal travels.
            var simulationValues = new SimulationValues((delayResult.SignalDirectionIsReversed ? delayResult.EndDelaySec 
                                                                                               : delayResult.StartDelaySec) * 1e12, min, max);
            var nameValue1 = processedResultSectionVia.LayerNameBottom;
            // Both via meshes use the same outline points and offset. Only the layer and the color
            // differ.
            var signalMeshValue1 = heatmapMeshFactory.CreateOneColorMeshObject(meshName, processedResultSection.PointsInt.ToList(), offsetFactor,
                                                                         nameValue1, 
                                                                         simulationValues.GenerateColor(false));
            yield return PutMeshOnLayer(signalMeshValue1, nameValue1, layerMap);

            var newSimulationValues = new SimulationValues((delayResult.SignalDirectionIsReversed ? delayResult.StartDelaySec 
                                                                                                  : delayResult.EndDelaySec) * 1e12, min, max);
            var nameValue2 = processedResultSectionVia.LayerNameTop;
            var signalMeshValue2 = heatmapMeshFactory.CreateOneColorMeshObject(meshName, processedResultSection.PointsInt.ToList(), offsetFactor,
                                                                         nameValue2, 
                                                                         newSimulationValues.GenerateColor(false));
            yield return PutMeshOnLayer(signalMeshValue2, nameValue2, layerMap);
        }
    }

    #endregion

    /// Generates an enumeration of IntPoint values by filtering out insignificant points from the provided collection.
    /// <param name="points">A collection of IntPoint values to be analyzed for insignificant points.</param>
    /// <returns>An IEnumerable of IntPoint values where insignificant points have been filtered out, based on a direction vector comparison.</returns>
    private IEnumerable<IntPoint> FilterOutInsignificantPoints(IEnumerable<IntPoint> points)
    {
        // Keeps the first and last points and drops each middle point that continues in the same
        // direction as the previous segment. The first MoveNext result is not checked, so the
        // input must hold at least one point.
        using var pointsEnumerator = points.GetEnumerator();
        pointsEnumerator.MoveNext();
        var p0 = pointsEnumerator.Current;
        yield return p0;
        var v0 = new System.Windows.Vector(p0.X, p0.Y);

        // A single point gives a sequence of just that point.
        if (!pointsEnumerator.MoveNext()) yield break;
        var p1 = pointsEnumerator.Current; 
        var v1 = new System.Windows.Vector(p1.X, p1.Y);

        // With exactly two points the loop never runs, p2 stays equal to p1, and the final yield
        // emits the second point.
        var p2 = p1;
        while (pointsEnumerator.MoveNext())
        {
            p2 = pointsEnumerator.Current;
            var v2 = new System.Windows.Vector(p2.X, p2.Y);

            // The dot product of two unit directions is 1 only when they point the same way. For
            // (0,0),(1,0),(2,0), both directions are (1,0), so (1,0) is dropped. For
            // (0,0),(1,0),(1,1), the dot product is 0, so (1,0) is kept. A full reversal gives -1,
            // so that point is kept too.
            var dir0 = v1 - v0;
            dir0.Normalize();
            var dir1 = v2 - v1;
            dir1.Normalize();
            // A zero-length step, such as a repeated point, normalizes to NaN. The comparison with
            // NaN is false, so that point is treated as collinear and skipped.
            if (Math.Abs(dir0 * dir1 - 1.0) > 1e-8)
            {
                yield return p1;
                
                p0 = p1;
                v0 = v1;

                p1 = p2;
                v1 = v2;
            }
            else
            {
                // v0 is not advanced here, so the next direction is still measured from the last
                // kept point. A series of small bends can still add up before a point is kept.
                p1 = p2;
                v1 = v2;
            }
        }

        // The last input point is always emitted, so the mesh ends where the section ends.
        yield return p2;
    }

    /// <summary>
    /// Sets the board layer iterator before its first item and advances once, so the result is the
    /// layer at the iterator's first position.
    /// </summary>
    private V7_Layer GetFirstLayer()
    {
        var layerIterator = IPCB_BoardHelper.LayerIterator(board);
        layerIterator.SetBeforeFirst();
        layerIterator.Next();

        return new V7_Layer(layerIterator.LayerObject().V7_LayerID());
    }

    /// <summary>
    /// Returns a closure that the mesh factory calls for each vertex. The closure looks up the
    /// delay at the vertex XY, keeps only results whose section key equals resultSection, scales
    /// the value from seconds to picoseconds, and maps it onto the minimum–maximum color range.
    /// </summary>
    private Func<Vec3, uint> GetDelayColorFunctionForSegment(IProcessedResultInternal processedResult, IResultSectionKey resultSection, double minimum, double maximum, bool isTwoSidedGradient = false)
    {
        return vec =>
        {
            processedResult.TryGetResultAtPoint(new System.Windows.Vector(vec.X, vec.Y), HeatMapType.Delay, out var pair,
                                                s => s.ProcessedResultSection.ResultSectionKey.Equals(resultSection));
            var magnitudeValues = new SimulationValues(pair.Value * 1e12, minimum, maximum);
            return magnitudeValues.GenerateColor(isTwoSidedGradient);
        };
    }

    /// <summary>
    /// Returns the value from the board's add-mesh call. If the layer name is empty or not in
    /// layerMap, the mesh is added without a target layer.
    /// </summary>
    private int PutMeshOnLayer(IPCB_MeshObject meshObject, string layerName, IDictionary<string, V7_Layer> layerMap)
    {
        if (!string.IsNullOrEmpty(layerName) && layerMap.TryGetValue(layerName, out var targetLayer))
        {
            //do NOT use board.AddMeshObjectToLayer here, layer argument would be ignored, which leads to potential exceptions
            return board.AsBoardEx3().AddMeshObjectToLayer(meshObject, targetLayer);
        }
        
        return board.AsBoardEx3().AddMeshObject(meshObject);
    }

    /// <summary>
    /// Uses the same lookup as PutMeshOnLayer, but falls back to the first layer from the board's
    /// layer iterator instead of adding no layer.
    /// </summary>
    private V7_Layer SelectLayer(string layerName, IDictionary<string, V7_Layer> layerMap)
    {
        if (!string.IsNullOrEmpty(layerName) && layerMap.TryGetValue(layerName, out var processedResultLayer))
        {
            return processedResultLayer;
        }

        return GetFirstLayer();
    }

    /// <summary>
    /// Redraws the PCB graphical view and runs a full view-manager update, so newly added or
    /// removed meshes become visible.
    /// </summary>
    private void FinalizeStateAfterMeshesUpdating()
    {
        board.Update_PCBGraphicalView(false, true);
        board.ViewManager_FullUpdate();
    }

    /// <summary>
    /// The highlight object list must be filled before the navigate call, because the navigate call
    /// zooms to whatever that list holds.
    /// </summary>
    private void ZoomNets(INetConstraintsWrapperDataModel[] netConstraintsWrappers)
    {
        AddNetItemsToHighlightObjectList(netConstraintsWrappers);

        IPCB_BoardHelper.SetState_Navigate_HighlightObjectList(board, new EDP.THighlightMethodSet(new[] { THighlightMethod.eHighlight_Zoom }), true);
    }

    /// <summary>
    /// Pads the rectangle by bordersOffset times its width and height on each side, then enlarges
    /// it to at least minWidth by minHeight around the original center. Example: minX 0, maxX 100
    /// and offset 0.1 give -10..110 (width 120). With minWidth 200, the center 50 gives -50..150.
    /// </summary>
    private void ZoomRectangleWithOffset(int minX, int maxX, int minY, int maxY, double bordersOffset, int minWidth, int minHeight)
    {
        // The center is taken from the rectangle before padding, using integer division. Symmetric
        // padding keeps the center almost the same, so enlarging around it stays balanced.
        var xCenter = (minX + maxX) / 2;
        var yCenter = (minY + maxY) / 2;
        var width = maxX - minX;
        var height = maxY - minY;
        minX -= (int)(width * bordersOffset);
        maxX += (int)(width * bordersOffset);
        minY -= (int)(height * bordersOffset);
        maxY += (int)(height * bordersOffset);
        width = maxX - minX;
        height = maxY - minY;
        // The minimum size only enlarges. A padded rectangle already wider than minWidth is left
        // as padded.
        if (width < minWidth)
        {
            width = minWidth;
            minX = xCenter - width / 2;
            maxX = xCenter + width / 2;
        }
        if (height < minHeight)
        {
            height = minHeight;
            minY = yCenter - height / 2;
            maxY = yCenter + height / 2;
        }
        board.GraphicalView_ZoomOnRect(minX, minY, maxX, maxY);
    }

    #endregion
    /// <summary>
    /// Acts only when the argument is a DimPreferences; any other object is ignored. For every
    /// Dimension and every UnitSystem, it sets the auto precision to a fixed number of decimal
    /// places from the PCB precision provider: metric digits for Metric and imperial digits for
    /// every other unit system.
    /// </summary>
    public void SetPrecisions(object dimPreferences)
    {
        if (dimPreferences is DimPreferences)
        {
            var dimPreferencesInt = (DimPreferences)dimPreferences;
            foreach (Dimension dimension in Enum.GetValues(typeof(Dimension)))
            {
                if (!dimPreferencesInt.UnitPreferences.TryGetByKey(dimension, out var unitPreferences))
                {
                    // A dimension with no stored unit preferences gets a new DimUnitPreferences
                    // object, so the precision loop below still has something to write into.
                    unitPreferences = new DimUnitPreferences(dimension, false, null, null);
                }

                foreach (UnitSystem units in Enum.GetValues(typeof(UnitSystem)))
                {
                    var pres = units == UnitSystem.Metric ? Melnotro.LayerStackManager.Module.PcbIntegration.PcbPrecisionProvider.MetricDigits : Melnotro.LayerStackManager.Module.PcbIntegration.PcbPrecisionProvider.ImperialDigits;
                    unitPreferences.AutoPrecisions[units] = new DimUnitAutoPrecision(DimUnitAutoPrecisionType.Places, pres);
                }
            }
        }
    }

    /// <summary>
    /// Starts from None and reads one string per flag. Only a value that bool.TryParse accepts as
    /// true (case-insensitive "True") sets its flag. False, missing or unparsable values leave the
    /// flag cleared. Each key name must match the one used by SaveReportSettings.
    /// </summary>
    public ReportSettingsFlags ReadReportSettings()
    {
        var settingsService = container.Resolve<ISettingsService>();
        var settings = ReportSettingsFlags.None;

        var layerStackupSettings = settingsService.ReadSection("ReportSettings", "LayerStackup");
        var netsSettings = settingsService.ReadSection("ReportSettings", "NetsResults");
        var impedanceSettings = settingsService.ReadSection("ReportSettings", "Impedance");
        var delaySettings = settingsService.ReadSection("ReportSettings", "Delay");
        var crosstalkSettings = settingsService.ReadSection("ReportSettings", "Crosstalk");
        var insertionLossesSettings = settingsService.ReadSection("ReportSettings", "InsertionLosses");
        var insertionLossesMagnitudeSettings = settingsService.ReadSection("ReportSettings", "InsertionLossesMagnitude");
        var insertionLossesPhaseSettings = settingsService.ReadSection("ReportSettings", "InsertionLossesPhase");
        var returnLossesSettings = settingsService.ReadSection("ReportSettings", "ReturnLosses");
        var returnLossesMagnitudeSettings = settingsService.ReadSection("ReportSettings", "ReturnLossesMagnitude");
        var returnLossesPhaseSettings = settingsService.ReadSection("ReportSettings", "ReturnLossesPhase");
        var timeDomainReflectionsSettings = settingsService.ReadSection("ReportSettings", "TimeDomainReflections");

        // Example: "True" sets LayerStackUp, while "false", an empty string or "1" leaves it
        // unset.
        if (bool.TryParse(layerStackupSettings, out var layerStackupValue))
        {
            settings = layerStackupValue ? settings | ReportSettingsFlags.LayerStackUp : settings & ~ReportSettingsFlags.LayerStackUp;
        }
        else
        {
            settings &= ~ReportSettingsFlags.LayerStackUp;
        }

        if (bool.TryParse(netsSettings, out var netsValue))
        {
            settings = netsValue ? settings | ReportSettingsFlags.NetsResults : settings & ~ReportSettingsFlags.NetsResults;
        }
        else
        {
            settings &= ~ReportSettingsFlags.NetsResults;
        }

        if (bool.TryParse(impedanceSettings, out var impedanceValue))
        {
            settings = impedanceValue ? settings | ReportSettingsFlags.Impedance : settings & ~ReportSettingsFlags.Impedance;
        }
        else
        {
            settings &= ~ReportSettingsFlags.Impedance;
        }

        if (bool.TryParse(delaySettings, out var delayValue))
        {
            settings = delayValue ? settings | ReportSettingsFlags.Delay : settings & ~ReportSettingsFlags.Delay;
        }
        else
        {
            settings &= ~ReportSettingsFlags.Delay;
        }

        if (bool.TryParse(crosstalkSettings, out var crosstalkValue))
        {
            settings = crosstalkValue ? settings | ReportSettingsFlags.Crosstalk : settings & ~ReportSettingsFlags.Crosstalk;
        }
        else
        {
            settings &= ~ReportSettingsFlags.Crosstalk;
        }

        if (bool.TryParse(insertionLossesSettings, out var insertionLossesValue))
        {
            settings = insertionLossesValue ? settings | ReportSettingsFlags.InsertionLosses : settings & ~ReportSettingsFlags.InsertionLosses;
        }
        else
        {
            settings &= ~ReportSettingsFlags.InsertionLosses;
        }

        if (bool.TryParse(insertionLossesMagnitudeSettings, out var insertionLossesMagnitudeValue))
        {
            settings = insertionLossesMagnitudeValue ? settings | ReportSettingsFlags.InsertionLossesMagnitude : settings & ~ReportSettingsFlags.InsertionLossesMagnitude;
        }
        else
        {
            settings &= ~ReportSettingsFlags.InsertionLossesMagnitude;
        }

        if (bool.TryParse(insertionLossesPhaseSettings, out var insertionLossesPhaseValue))
        {
            settings = insertionLossesPhaseValue ? settings | ReportSettingsFlags.InsertionLossesPhase : settings & ~ReportSettingsFlags.InsertionLossesPhase;
        }
        else
        {
            settings &= ~ReportSettingsFlags.InsertionLossesPhase;
        }

        if (bool.TryParse(returnLossesSettings, out var returnLossesValue))
        {
            settings = returnLossesValue ? settings | ReportSettingsFlags.ReturnLosses : settings & ~ReportSettingsFlags.ReturnLosses;
        }
        else
        {
            settings &= ~ReportSettingsFlags.ReturnLosses;
        }

        if (bool.TryParse(returnLossesMagnitudeSettings, out var returnLossesMagnitudeValue))
        {
            settings = returnLossesMagnitudeValue ? settings | ReportSettingsFlags.ReturnLossesMagnitude : settings & ~ReportSettingsFlags.ReturnLossesMagnitude;
        }
        else
        {
            settings &= ~ReportSettingsFlags.ReturnLossesMagnitude;
        }

        if (bool.TryParse(returnLossesPhaseSettings, out var returnLossesPhaseValue))
        {
            settings = returnLossesPhaseValue ? settings | ReportSettingsFlags.ReturnLossesPhase : settings & ~ReportSettingsFlags.ReturnLossesPhase;
        }
        else
        {
            settings &= ~ReportSettingsFlags.ReturnLossesPhase;
        }

        if (bool.TryParse(timeDomainReflectionsSettings, out var timeDomainReflectionsValue))
        {
            settings = timeDomainReflectionsValue ? settings | ReportSettingsFlags.TimeDomainReflections : settings & ~ReportSettingsFlags.TimeDomainReflections;
        }
        else
        {
            settings &= ~ReportSettingsFlags.TimeDomainReflections;
        }

        return settings;
    }

    /// <summary>
    /// The loading indication is shown before the work starts and cleared in finally, so it is
    /// reset even when template extraction, saving or opening throws. Exceptions from the
    /// background task surface through the await.
    /// </summary>
    public async Task GenerateReportFile(IReport reportData)
    {
        ChangeLoadingIndication(ResourceSI.SIAnalyzer_GeneratingReport);

        try
        {
            // The time is captured once, so the header timestamp and the folder-name timestamp
            // come from the same moment. Only the board file name, not its full path, goes into
            // the project name.
            var dt = DateTime.Now;

            reportData.DateTime = dt.ToString();
            reportData.ProjectName = Path.GetFileName(DocumentInternal.BoardFileName);

            await Task.Run(() =>
            {
                // The folder name is the document file name plus "_yyyy-MM-dd_HH.mm" in invariant
                // culture. It is passed by ref, so ExtractTemplateArchive can change it.
                var destinationDirectory = DocumentInternal.DocumentFileName + "_" + dt.ToString("yyyy-MM-dd_HH.mm", CultureInfo.InvariantCulture);
                var reportTemplateFileFullPath = ReportHelper.ExtractTemplateArchive(Path.Combine(DocumentInternal.WorkingDirectory, "HTMLReport"), ref destinationDirectory, SIAnalyzer.Properties.Resources.HtmlReportTemplate);

                var fileContent = File.ReadAllText(reportTemplateFileFullPath);

                // An empty template stops the report before anything is written.
                if (string.IsNullOrEmpty(fileContent))
                {
                    throw new Exception(Properties.Resources.ReportCanNotReadTemplate);
                }

                // Each part edits fileContent in place, in the order header, layer stack, details,
                // and the whole string is written once at the end.
                ReportPartHeader.Insert(reportData, ref fileContent);

                SetReportLayerStackReportPart(reportData, reportTemplateFileFullPath, ref fileContent);
                SetReportDetailPart(reportData, reportTemplateFileFullPath, ref fileContent, "Report Detail");

                try
                {
                    // A write failure is rethrown as a plain Exception that adds the original
                    // message after a fixed first line.
                    File.WriteAllText(reportTemplateFileFullPath, fileContent);
                }
                catch (Exception e)
                {
                    throw new Exception("Error save report file\n" + e.Message);
                }

                try
                {
                    // Explorer is given the template path with forward slashes turned into
                    // backslashes.
                    Process.Start("explorer.exe", reportTemplateFileFullPath.Replace("/", @"\"));
                }
                catch (Exception e)
                {
                    throw new Exception("Cannot open directory\n" + e.Message);
                }
            });
        }
        finally
        {
            ChangeLoadingIndication(null);
        }
    }

    /// <summary>
    /// When LayerStackUp is set, the first cached layer-stack image for the document is copied next
    /// to the report and linked from the "Images" folder. First() throws if no such image is
    /// cached. When the flag is not set, the layer-stack section is removed from the template.
    /// </summary>
    private void SetReportLayerStackReportPart(IReport reportData, string reportTemplateFileFullPath, ref string fileContent)
    {
        if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.LayerStackUp))
        {
            var layerStackImageDescription = ReportImageCacheService.GetImagesBySource(ImageSourceType.LayerStack, Document.Id).First();

            var layerStackFileName = Path.GetFileName(ReportImageCacheService.SaveImageToReport(Document, Path.GetDirectoryName(reportTemplateFileFullPath), layerStackImageDescription));

            ReportPartLayerStack.InsertLayerStackImage(ref fileContent, "Images", layerStackFileName);
        }
        else
        {
            ReportPartLayerStack.RemoveLayerStackSection(ref fileContent);
        }
    }

    /// <summary>
    /// Builds the detail HTML for only the first entry of the selected-nets dictionary, which maps
    /// a net class id to its nets and screenshot names. The net table, the IL and RL charts and the
    /// screenshots are each added only when their flag or data is present.
    /// </summary>
    private void SetReportDetailPart(IReport reportData, string reportTemplateFileFullPath, ref string fileContent, string detailHeader)
    {
        var detailsHtml = string.Empty;
        var detailAvailable = false;
        var selectedNetsDictionary = reportData.GetSelectedNetsDictionary().FirstOrDefault();
        var netClassId = selectedNetsDictionary.Key;

        if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.NetsResults))
        {
            detailAvailable = true;
            detailsHtml += ReportPartDetail.GenerateNetsTableSection(reportData, netClassId);
            detailsHtml += ReportPartDetail.GenerateNetsTableSectionScript();
        }

        if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.InsertionLossesMagnitude))
        {
            detailAvailable = true;
            // First with a predicate throws if no cached insertion-loss image exists for this net
            // class. The same applies to the return-loss image below.
            var ilImageDescription = ReportImageCacheService.GetImagesBySource(ImageSourceType.NetClass, netClassId).First(x => x.ImageType == ImageType.InsertionLoss);
            var insertionLossesFileName = Path.GetFileName(ReportImageCacheService.SaveImageToReport(DocumentInternal, Path.GetDirectoryName(reportTemplateFileFullPath), ilImageDescription));

            detailsHtml += ReportPartDetail.GenerateImageSection("Insertion Losses (IL) Chart:", "Images", insertionLossesFileName);
        }

        if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.ReturnLossesMagnitude))
        {
            detailAvailable = true;
            var rlImageDescription = ReportImageCacheService.GetImagesBySource(ImageSourceType.NetClass, netClassId).First(x => x.ImageType == ImageType.ReturnLoss);
            var returnLossesFileName = Path.GetFileName(ReportImageCacheService.SaveImageToReport(DocumentInternal, Path.GetDirectoryName(reportTemplateFileFullPath), rlImageDescription));

            detailsHtml += ReportPartDetail.GenerateImageSection("Return Losses (RL) Chart:", "Images", returnLossesFileName);
        }

        // One ZipArchive, created lazily through the ref parameter, is shared by every CopyFileTo
        // call and disposed in finally, even if copying a screenshot throws.
        ZipArchive? memoryStream = null;

        try
        {
            var networkClass = DocumentInternal.NetworkClasses.FirstOrDefault(c => c.Id == netClassId);

            var pictCount = 1;
            var myImageDirectory = Path.Combine(DocumentInternal.WorkingDirectory, "HTMLReport", Path.GetDirectoryName(reportTemplateFileFullPath), "Images");
            var netsAndScreenshotNames = selectedNetsDictionary.Value;
            // Screenshots are numbered from 1 in enumeration order. Each one copied and added
            // makes the details section available, even when no flag is set.
            foreach (var screenshot in ReportPartDetail.EnumerateScreenshots(networkClass, netsAndScreenshotNames))
            {
                screenshot.CopyFileTo(myImageDirectory, ref memoryStream, DocumentInternal.FullDocumentFilePath);

                detailsHtml += ReportPartDetail.GenerateImageSection($"{Properties.Resources.Image} {pictCount}", myImageDirectory, screenshot.GetImageFileName(), GetScreenshotDescription(screenshot));

                pictCount++;
                detailAvailable = true;
            }
        }
        finally
        {
            memoryStream?.Dispose();
        }

        // Without nets, IL or RL flags and without screenshots the whole details section is
        // removed.
        if (detailAvailable)
        {
            ReportPartDetail.InsertReportDetails(ref fileContent, detailHeader, detailsHtml);
        }
        else
        {
            ReportPartDetail.RemoveReportDetailsSection(ref fileContent);
        }
    }

    /// <summary>
    /// Differs from GenerateFullReportFile's sibling GenerateReportFile in three ways: ProjectName
    /// holds the full board file name, and the detail HTML comes from
    /// GenerateFullReportItemsSection, which receives this repository. The folder timestamp also
    /// comes from a second DateTime.Now call, so across a minute boundary it can differ from the
    /// header time.
    /// </summary>
    public async Task GenerateFullReportFile(IReport reportData)
    {
        ChangeLoadingIndication(ResourceSI.SIAnalyzer_GeneratingReport);

        try
        {
            var dt = DateTime.Now;

            reportData.DateTime = dt.ToString();
            reportData.ProjectName = DocumentInternal.BoardFileName;

            await Task.Run(() =>
            {
                var destinationDirectory = DocumentInternal.DocumentFileName + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH.mm", CultureInfo.InvariantCulture);
                var reportTemplateFileFullPath = ReportHelper.ExtractTemplateArchive(Path.Combine(DocumentInternal.WorkingDirectory, "HTMLReport"), ref destinationDirectory, SIAnalyzer.Properties.Resources.HtmlReportTemplate);

                var fileContent = File.ReadAllText(reportTemplateFileFullPath);

                if (string.IsNullOrEmpty(fileContent))
                {
                    throw new Exception(Properties.Resources.ReportCanNotReadTemplate);
                }

                ReportPartHeader.Insert(reportData, ref fileContent);

                SetReportLayerStackReportPart(reportData, reportTemplateFileFullPath, ref fileContent);

                // Any selected net class produces the "Full Report Detail" section. An empty
                // selection removes the section.
                if (reportData.GetSelectedNetsDictionary().Any())
                {
                    var detailsHtml = ReportPartDetail.GenerateFullReportItemsSection(reportData, DocumentInternal, this, reportTemplateFileFullPath);
                    ReportPartDetail.InsertReportDetails(ref fileContent, "Full Report Detail", detailsHtml);
                }
                else
                {
                    ReportPartDetail.RemoveReportDetailsSection(ref fileContent);
                }

                try
                {
                    File.WriteAllText(reportTemplateFileFullPath, fileContent);
                }
                catch (Exception e)
                {
                    throw new Exception("Error save report file\n" + e.Message);
                }

                try
                {
                    Process.Start("explorer.exe", reportTemplateFileFullPath.Replace("/", @"\"));
                }
                catch (Exception e)
                {
                    throw new Exception("Cannot open directory\n" + e.Message);
                }
            });
        }
        finally
        {
            ChangeLoadingIndication(null);
        }
    }

    /// <summary>
    /// Writes each flag as bool.ToString ("True" or "False") under the same key names that
    /// ReadReportSettings parses, so a save followed by a read round-trips every flag listed here.
    /// </summary>
    public void SaveReportSettings(ReportSettingsFlags settingsFlags)
    {
        var settingsService = container.Resolve<ISettingsService>();

        settingsService.WriteSection("ReportSettings", "LayerStackup", settingsFlags.HasFlag(ReportSettingsFlags.LayerStackUp).ToString());
        settingsService.WriteSection("ReportSettings", "NetsResults", settingsFlags.HasFlag(ReportSettingsFlags.NetsResults).ToString());
        settingsService.WriteSection("ReportSettings", "Impedance", settingsFlags.HasFlag(ReportSettingsFlags.Impedance).ToString());
        settingsService.WriteSection("ReportSettings", "Delay", settingsFlags.HasFlag(ReportSettingsFlags.Delay).ToString());
        settingsService.WriteSection("ReportSettings", "Crosstalk", settingsFlags.HasFlag(ReportSettingsFlags.Crosstalk).ToString());
        settingsService.WriteSection("ReportSettings", "InsertionLosses", settingsFlags.HasFlag(ReportSettingsFlags.InsertionLosses).ToString());
        settingsService.WriteSection("ReportSettings", "InsertionLossesMagnitude", settingsFlags.HasFlag(ReportSettingsFlags.InsertionLossesMagnitude).ToString());
        settingsService.WriteSection("ReportSettings", "InsertionLossesPhase", settingsFlags.HasFlag(ReportSettingsFlags.InsertionLossesPhase).ToString());
        settingsService.WriteSection("ReportSettings", "ReturnLosses", settingsFlags.HasFlag(ReportSettingsFlags.ReturnLosses).ToString());
        settingsService.WriteSection("ReportSettings", "ReturnLossesMagnitude", settingsFlags.HasFlag(ReportSettingsFlags.ReturnLossesMagnitude).ToString());
        settingsService.WriteSection("ReportSettings", "ReturnLossesPhase", settingsFlags.HasFlag(ReportSettingsFlags.ReturnLossesPhase).ToString());
        settingsService.WriteSection("ReportSettings", "TimeDomainReflections", settingsFlags.HasFlag(ReportSettingsFlags.TimeDomainReflections).ToString());
    }

    /// <summary>
    /// Returns a string with the material of given layer.
    /// </summary>
    /// <param name="layer">The DielectericLayer to get the string for.</param>
    /// <returns>The string representation of the type.</returns>
    private string GetMaterialTypeString(IPCB_DielectricLayer layer)
    {
        // Maps the dielectric type to a display label. Any type not listed gives an empty string.
        switch (layer.GetState_DielectricType())
        {
            case TDielectricType.eNoDielectric:
            {
                return "None";
            }
            case TDielectricType.eCore:
            {
                return "Core";
            }
            case TDielectricType.ePrePreg:
            {
                return "Prepreg";
            }
            case TDielectricType.eSurfaceMaterial:
            {
                return "Surface Material";
            }
            case TDielectricType.eFilm:
            {
                return "Film";
            }
            default:
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Returns the description for type belonging to the requested type id.
    /// </summary>
    /// <param name="layerType">The layer type to search for.</param>
    private Tuple<LayerType, string> GetLayerTypeByTypeId(Guid layerType)
    {
        // An id missing from LayerTypeToNameMap gives LayerType.Undefined with the label "Unknown"
        // instead of throwing.
        if (!LayerTypeToNameMap.ContainsKey(layerType))
        {
            return new Tuple<LayerType, string>(LayerType.Undefined, "Unknown");
        }

        return LayerTypeToNameMap[layerType];
    }
}
