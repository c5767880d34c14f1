/*
 * Opens a harness document file and returns a builder for it, or null after logging an error. The
 * file path picks the empty document object to create (wiring diagram or layout drawing) and the
 * serializer type to read with. The shared HarnessDataModel instance then imports the file into
 * that object. Only after a successful import does a factory-made builder build it in the
 * flattened state.
 */
using Melnotro.Har.Core.DesignUtils.Factories;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.ImportExportHarness;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Settings;
using Melnotro.Sch.DataModel.Settings.Defaults;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base;
using Melnotro.Sch.Layer2Base.Interfaces;

using NLog;

using Rt_Schematic;

using RT_SchDataModel;

namespace Melnotro.Har.Base.DesignUtils
{
  public static class HarnessDocumentUtils
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Callers must check for null: the method returns null in each of three cases, namely an
    /// unrecognized document kind, an unrecognized header, or a failed import.
    /// </summary>
    public static HarnessDocumentBuilder BuildHarnessDocument(string harnessDocumentFilePath, IIdGeneratorsProvider idGeneratorsProvider)
    {
      SchDataHarnessDocument schHarnessDocument;
      if (FileFormatUtils.IsHarnessWiringDiagramDocument(harnessDocumentFilePath))
      {
        schHarnessDocument = new SchDataHarnessWiringDiagram(null, TObjectId.eHarnessWiringDiagram);
      }
      else if (FileFormatUtils.IsHarnessLayoutDrawingDocument(harnessDocumentFilePath))
      {
        schHarnessDocument = new SchDataHarnessLayoutDrawing(null, TObjectId.eHarnessLayoutDrawing);
      }
      else
      {
        Logger.Error("Unrecognized harness document file {0}", harnessDocumentFilePath);
        return null;
      }

      // The serializer type found here goes to the import below, while the format version passed
      // to the import is always ffv6.
      if (!FileFormatUtils.GetHarnessSerializerFromFileName(harnessDocumentFilePath, out TFileFormatVersion headerMagic, out TSerializerType serializerType))
      {
        Logger.Error("Unrecognized harness document header in file {0}", harnessDocumentFilePath);
        return null;
      }

      // The import fills schHarnessDocument in place; on failure the returned error text is logged
      // on its own line after the file path.
      if (!HarnessDataModel.Instance.ImportObject(schHarnessDocument,
                                                  harnessDocumentFilePath,
                                                  serializerType,
                                                  TFileFormatVersion.ffv6,
                                                  new SchDocumentEmptyLoadEventHandler(),
                                                  out string error))
      {
        Logger.Error("Error during harness document file import {0}", harnessDocumentFilePath);
        Logger.Error(error);
        return null;
      }

      HarnessDocumentBuilder builder = HarnessDocumentBuilderFactory.CreateBuilder(schHarnessDocument);
      // Build needs the file path again, along with the provider's schematic scope generator for
      // ids.
      builder.Build(harnessDocumentFilePath,
                    idGeneratorsProvider.SchematicScopeGenerator,
                    HarnessDocumentState.HarnessDocStateFlattened);
      return builder;
    }
  }
}
