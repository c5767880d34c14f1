/*
 * Finds the .sdf simulation data file that belongs to a schematic's project, and gets it from the
 * client, either as an already open document or by opening it. It also reads chart names and ids
 * from a file and enumerates a document's charts. GetSdfPath is the shared first step for every
 * document lookup. SdfDocumentWrapper pairs loading with unloading, so it closes only a document
 * that it opened itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Simulation.Common.Services;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;
using SDFInterfaces;


namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
  public static class SdfUtils
  {
    /// <summary>
    /// Does not open anything. The result is null when no path resolves or when the open document
    /// is not an ISDFDocument.
    /// </summary>
    public static ISDFDocument GetLoadedSdfDocument(ISchDocument schDocument)
    {
      string sdfPath = GetSdfPath(schDocument);
      return string.IsNullOrEmpty(sdfPath) ? null : DXP.GlobalVars.Client.GetDocumentByPath(sdfPath) as ISDFDocument;
    }

    public static ISDFDocument GetOrLoadSdfDocument(ISchDocument schDocument)
    {
      string sdfPath = GetSdfPath(schDocument);
      // Opens the file as a "SIMDATA" document. If the client already has it open, the call can
      // simply return that document.
      return string.IsNullOrEmpty(sdfPath) ? null : DXP.GlobalVars.Client.OpenDocument("SIMDATA", sdfPath) as ISDFDocument;
    }

    /// <summary>
    /// Returns null when no project is found, which includes a null schDocument. Otherwise the
    /// result is always an .sdf path, though the file may not exist yet.
    /// </summary>
    public static string GetSdfPath(ISchDocument schDocument)
    {
      string sdfPath = null;
      if (!(DXP.Utils.GetProjectOfDocument(schDocument?.GetState_DocumentName(), false) is RT_Workspace.IProject project))
        return sdfPath;
      // A free document has no project folders, so the .sdf file sits next to the schematic with
      // its extension changed.
      if (project == DXP.GlobalVars.DXPWorkSpace.DM_FreeDocumentsProject() as RT_Workspace.IProject)
        sdfPath = Path.ChangeExtension(schDocument?.GetState_DocumentName(), ".sdf");
      else
      {
        // A project with no directory falls back to an empty string. This gives a relative path of
        // the form "Simulation\<project>.sdf".
        sdfPath = Path.Combine(Path.GetDirectoryName(project.DM_ProjectFullPath()) ?? string.Empty, "Simulation", project.DM_ProjectFileName());
        sdfPath = Path.ChangeExtension(sdfPath, ".sdf");
        bool sdfFound = File.Exists(sdfPath);
        // The loop stops at the first generated document whose full path matches, compared
        // case-insensitively.
        for (int index = 0; !sdfFound && index < project.DM_GeneratedDocumentCount(); ++index)
        {
          RT_Workspace.IDocument generatedDocument = project.DM_GeneratedDocuments(index);
          sdfFound = sdfPath.Equals(generatedDocument.DM_FullPath(), StringComparison.CurrentCultureIgnoreCase);
        }
        // The fallback is the project output folder, used when the Simulation-folder file neither
        // exists on disk nor is a generated document.
        if (!sdfFound)
        {
          sdfPath = Path.Combine(project.DM_GetOutputPath(), project.DM_ProjectFileName());
          sdfPath = Path.ChangeExtension(sdfPath, ".sdf");
        }
      }
      return sdfPath;
    }

    public static bool IsSdfDocumentLoaded(ISchDocument schDocument)
    {
      string sdfPath = SdfUtils.GetSdfPath(schDocument);
      return !string.IsNullOrEmpty(sdfPath) && DXP.GlobalVars.Client.IsDocumentOpen(sdfPath);
    }

    public static void UnloadSdfDocument(ISDFDocument sdfDocument)
    {
      if (!(sdfDocument is IServerDocument serverDocument))
        return;
      DXP.GlobalVars.Client.CloseDocument(serverDocument);
    }

    /// <summary>
    /// Maps each tuple's Item1 to Name and Item2 to Id. A null or empty file name gives an empty
    /// list without calling the helper.
    /// </summary>
    public static List<SdfUtils.ChartInfo> LoadChartsInfoFromSdfFile(string sdfFileName) => string.IsNullOrEmpty(sdfFileName) ? new List<SdfUtils.ChartInfo>() : ExternalDllsHelper.LoadChartsInfo(sdfFileName).ConvertAll<SdfUtils.ChartInfo>(x => new SdfUtils.ChartInfo()
    {
      Name = x.Item1,
      Id = x.Item2
    });

    /// <summary>
    /// Runs lazily as an iterator. It yields visible charts in index order, then hidden charts, and
    /// nothing when the document or its chart collection is null.
    /// </summary>
    public static IEnumerable<IChart> GetCurrentCharts(ISDFDocument sdfDocument)
    {
      if (!(sdfDocument?.GetProperty_ChartCollection() is IChartCollection chartCollection))
      {
        yield break;
      }
      else
      {
        int chartCount = chartCollection.GetProperty_ChartCount();
        for (int i = 0; i < chartCount; ++i)
          yield return chartCollection.GetProperty_Chart(i);
        int hiddenChartCount = chartCollection.GetProperty_HiddenChartCount();
        for (int i = 0; i < hiddenChartCount; ++i)
          yield return chartCollection.GetProperty_HiddenChart(i);
      }
    }

    public class SdfDocumentWrapper : IDisposable
    {
      private readonly bool needToUnloadDocument;

      public SdfDocumentWrapper(ISchDocument schDocument)
      {
        // This check must run before GetOrLoadSdfDocument, or the document would always look
        // loaded and would never be closed.
        this.needToUnloadDocument = !SdfUtils.IsSdfDocumentLoaded(schDocument);
        this.SdfDocument = SdfUtils.GetOrLoadSdfDocument(schDocument);
      }

      ~SdfDocumentWrapper() => this.Dispose();

      public void Dispose()
      {
        // After the first call SdfDocument is null, and UnloadSdfDocument ignores null. A later
        // Dispose or the finalizer therefore does nothing more.
        if (this.needToUnloadDocument)
          SdfUtils.UnloadSdfDocument(this.SdfDocument);
        this.SdfDocument = null;
      }

      public ISDFDocument SdfDocument { get; private set; }
    }

    public class ChartInfo
    {
      public string Name { get; set; }

      public string Id { get; set; }
    }
  }
}
