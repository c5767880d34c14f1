/*
 * Builds board design data for the cloud flavor by running a PcbExporter, then reverses its
 * coordinate translation and checks for disabled stack layers. MEF fills the services on
 * BoardWrapper, and componentCompositionService fills the imports of each new exporter. The
 * caller's issues list collects the exporter's issues plus any board split warning.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using static Melnotro.Designer.Mechatronic.Contracts.LogEntry;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;

namespace Melnotro.Designer.Mechatronic.Platform.Board
{
  public class BoardWrapper
  {
    [Import] IComponentCompositionService componentCompositionService;
#pragma warning disable CS0649
    [Import] IBoardGeometryService boardGeometryService;
    [Import] IErrorHandlingService errorHandlingService;
#pragma warning restore CS0649

    public BoardDesignData GetDesignData(RT_Workspace.IProject doc, RT_PCB.IPCB_Board board, ServerSettingsLazyCache serverSettingsLazyCache, DesignDataConfiguration designDataConfiguration, List<IssueDescriptor> issues)
    {
      var boardDataExporter = new PcbExporter(doc, board, false, PlatformFlavor.Cloud, serverSettingsLazyCache);

      // Runs before the export so the exporter's own imports are set when GetDesignData is called
      // on it.
      componentCompositionService.SatisfyImportsOnce(boardDataExporter);

      var designData = boardDataExporter.GetDesignData(designDataConfiguration, new ProgressUtil(), issues);
      // Applies the inverse of the data's own CoordinateSystemTranslation to that same data,
      // undoing the translation.
      boardGeometryService.ApplyCoordinateSystemTranslation(designData, designData.CoordinateSystemTranslation.Inversed());

      var layerIsDisabled = boardDataExporter.CheckBoardForDisableLayers(designData.BoardSplitLines);
      // A disabled layer produces one warning with the same localized message, both in the issues
      // list and in the log.
      if (layerIsDisabled)
      {
        var message = Properties.LocalizedStrings.MessageDisbleLayerInStack;
        issues.Add(new IssueDescriptor()
        {
          Level = Status.Warning,
          Message = message,
          LogType = Melnotro.Designer.Mechatronic.Contracts.LogEntry.LogType.BoardSplit,
          ObjectType = BoardObjectType.Board
        });
        errorHandlingService.LogWarning(message);
      }

      return designData;
    }
  }
}
