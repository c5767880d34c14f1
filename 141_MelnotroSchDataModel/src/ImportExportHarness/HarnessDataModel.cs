/*
 * Supplies the importers and exporters for harness documents: wiring diagrams, layout drawings and
 * harness libraries. Each factory first switches on the data object's ID, then accepts only the
 * text file format. It returns a new importer or exporter built from the object, file name,
 * serializer and event handler. A null object raises ArgumentNullException, and any other object
 * ID or format version raises ApplicationException. The model is one shared instance reached
 * through Instance.
 */
using System;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.ImportExportHarness.Exporters;
using Melnotro.Sch.DataModel.ImportExportHarness.Importers;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.DataModel.ImportExportHarness;

public class HarnessDataModel : SchDataModel
	{
	/// <summary>
	/// Created on the first read of Instance and returned on every later read; the private
	/// constructor leaves Instance as the only way to get a model from outside the class.
	/// </summary>
	private static HarnessDataModel dataModel;
	public static HarnessDataModel Instance => dataModel ?? (dataModel = new HarnessDataModel());

	private HarnessDataModel()
	{
	}

	#region ExportersCreator

	protected override SchDataImporterExporterBase CreateExporter(RT_SchDataModel.ISchDataObject obj, string fileName, RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		if (obj == null)
			{
			throw new ArgumentNullException(nameof(obj));
			}

		// The `as` casts yield null when the object lacks the expected interface, and that null is
		// passed on to the creator unchanged.
		switch (obj.GetObjectID())
			{
			case Rt_Schematic.TObjectId.eHarnessWiringDiagram:
				return CreateHarnessWiringDiagramExporter(obj as ISchDataDocument, fileName, serializer, version, eventHandler);
			case Rt_Schematic.TObjectId.eHarnessLayoutDrawing:
				return CreateHarnessLayoutDrawingExporter(obj as ISchDataDocument, fileName, serializer, version, eventHandler);
			case Rt_Schematic.TObjectId.eHarnessLibrary:
				return CreateHarnessLibraryExporter(obj as ISchDataHarnessLibrary, fileName, serializer, version, eventHandler);
			default:
				throw new ApplicationException($"Exporter for object type {obj.GetObjectID()} is not supported");
			}
	}

	private SchDataImporterExporterBase CreateHarnessWiringDiagramExporter(ISchDataDocument sheet, string fileName,
		RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		// Only eFormatText is accepted; any other TFileFormatVersion value throws, with that
		// version shown in the message.
		if (version == RT_SchDataModel.TFileFormatVersion.eFormatText)
			{
			return new HarnessWiringDiagramDataExporter(sheet, fileName, serializer, eventHandler);
			}
		
		throw new ApplicationException($"File harness wiring diagram exporter version {version} is not supported");
	}
	
	private SchDataImporterExporterBase CreateHarnessLayoutDrawingExporter(ISchDataDocument sheet, string fileName,
		RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		if (version == RT_SchDataModel.TFileFormatVersion.eFormatText)
			{
			return new HarnessLayoutDrawingDataExporter(sheet, fileName, serializer, eventHandler);
			}
		
		throw new ApplicationException($"File harness layout drawing exporter version {version} is not supported");
	}
	
	private SchDataImporterExporterBase CreateHarnessLibraryExporter(ISchDataHarnessLibrary schDataLibrary, string fileName, 
		RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		if (version == RT_SchDataModel.TFileFormatVersion.eFormatText)
			{
			return new HarnessLibraryDataExporter(schDataLibrary, fileName, serializer, eventHandler);
			}
		
		throw new ApplicationException($"File harness library importer version {version} is not supported");
	}

	#endregion

	#region ImportersCreator
		
	protected override SchDataImporterExporterBase CreateImporter(RT_SchDataModel.ISchDataObject obj, string fileName, RT_SchDataModel.ISchDataSerializer serializer, 
		RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		if (obj == null)
			{
			throw new ArgumentNullException(nameof(obj));
			}
		
		// Importer dispatch uses the same three object IDs as the exporter dispatch above, with
		// the same casts.
		switch (obj.GetObjectID())
			{
			case Rt_Schematic.TObjectId.eHarnessWiringDiagram:
				return CreateHarnessWiringDiagramImporter(obj as ISchDataDocument, fileName, serializer, version, eventHandler);
			case Rt_Schematic.TObjectId.eHarnessLayoutDrawing:
				return CreateHarnessLayoutDrawingImporter(obj as ISchDataDocument, fileName, serializer, version, eventHandler);
			case Rt_Schematic.TObjectId.eHarnessLibrary:
				return CreateHarnessLibraryImporter(obj as ISchDataHarnessLibrary, fileName, serializer, version, eventHandler);
			default:
				throw new ApplicationException($"Importer for object type {obj.GetObjectID()} is not supported");
			}
	}
		
	/// <summary>
	/// Library imports go through the harness library importer after the library is cast to
	/// ISchDataHarnessLibrary. The version is checked here and again in
	/// CreateHarnessLibraryImporter, and both checks allow only the text format.
	/// </summary>
	protected override SchDataImporterLibrary CreateLibraryImporter(ISchDataLibrary library, string fileName, RT_SchDataModel.ISchDataSerializer serializer, 
		RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		if (version == RT_SchDataModel.TFileFormatVersion.eFormatText)
			{
			return CreateHarnessLibraryImporter(library as ISchDataHarnessLibrary, fileName, serializer, version, eventHandler);
			}
			
		throw new ApplicationException("File library importer version " + version + " is not supported");
	}
	
	private SchDataImporterExporterBase CreateHarnessWiringDiagramImporter(ISchDataDocument schDataDocument, string fileName, 
		RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		if (version == RT_SchDataModel.TFileFormatVersion.eFormatText)
			{
			return new HarnessWiringDiagramDataImporter(schDataDocument, fileName, serializer, eventHandler);
			}

		throw new ApplicationException($"File harness wiring diagram importer version {version} is not supported");
	}
	
	private SchDataImporterExporterBase CreateHarnessLayoutDrawingImporter(ISchDataDocument schDataDocument, string fileName, 
		RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		if (version == RT_SchDataModel.TFileFormatVersion.eFormatText)
			{
			return new HarnessLayoutDrawingDataImporter(schDataDocument, fileName, serializer, eventHandler);
			}

		throw new ApplicationException($"File harness layout drawing importer version {version} is not supported");
	}
	
	/// <summary>
	/// Returns SchDataImporterLibrary rather than the base type, so CreateLibraryImporter can
	/// return its result directly while CreateImporter uses it as the base type.
	/// </summary>
	private SchDataImporterLibrary CreateHarnessLibraryImporter(ISchDataHarnessLibrary schDataLibrary, string fileName, 
		RT_SchDataModel.ISchDataSerializer serializer, RT_SchDataModel.TFileFormatVersion version, IDataModelEventHandler eventHandler)
	{
		if (version == RT_SchDataModel.TFileFormatVersion.eFormatText)
			{
			return new HarnessLibraryDataImporter(schDataLibrary, fileName, serializer, eventHandler);
			}
		
		throw new ApplicationException($"File harness library importer version {version} is not supported");
	}

	#endregion
}
