/*
 * Shared base for importers and exporters of a schematic data document. The constructor checks the
 * file name and serializer, stores them with an optional document and event handler, and picks a
 * file format from the subclass's version and a template flag. Run stamps the document with a data
 * format taken from the serializer type and version. Subclasses report progress through
 * InitializeStatus and then FinalizeStatus.
 */
using System;
namespace Melnotro.Sch.DataModel.ImportExport
{
	public abstract class SchDataImporterExporterBase
	{
		private readonly RT_SchDataModel.ISchDataSerializer serializer;
		private readonly Melnotro.Sch.Interfaces.Objects.ISchDataDocument document;
		private int divider;
		protected Melnotro.Sch.DataModel.ImportExport.EventHandlers.IDataModelEventHandler EventHandler
		{
			get;
		}
		protected Melnotro.Sch.DataModel.FileFormats.IFileFormat FileFormat
		{
			get;
		}
		protected string FileName
		{
			get;
		}
		protected RT_SchDataModel.ISchDataSerializer Serializer
		{
			get
			{
				return serializer;
			}
		}
		protected Melnotro.Sch.Interfaces.Objects.ISchDataDocument Document
		{
			get
			{
				return document;
			}
		}
		protected SchDataImporterExporterBase(Melnotro.Sch.Interfaces.Objects.ISchDataDocument document, string fileName, RT_SchDataModel.ISchDataSerializer serializer, Melnotro.Sch.DataModel.ImportExport.EventHandlers.IDataModelEventHandler eventHandler)
		{
			// An empty name is rejected too, but still reported as ArgumentNullException.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (serializer == null)
			{
				throw new ArgumentNullException("serializer");
			}
			this.document = document;
			FileName = fileName;
			this.serializer = serializer;
			EventHandler = eventHandler;
			// GetVersion runs here, before the subclass constructor body, so it must not rely on
			// subclass fields. Only a V5 save handler supplies AsTemplate; any other handler, or
			// none, gives false.
			FileFormat = SchDataModel.Instance.GetFileFormat(GetVersion(), (EventHandler as Melnotro.Sch.DataModel.ImportExport.EventHandlers.SchSheetV5SaveEventHandler)?.AsTemplate ?? false);
		}
		public virtual void Run()
		{
			document?.SetDataFormat(Melnotro.Sch.DataModel.FileFormats.FileFormatUtils.GetDataFormatByParameters(serializer.GetSerializerType(), GetVersion()));
		}
		protected void InitializeStatus(string info, int totalCount)
		{
			// Progress is scaled to about ten steps. For example, 250 items give divider 25 and a
			// reported total of 10, while 7 items give divider 0, raised to 1, and a total of 7.
			divider = totalCount / 10;
			if (divider == 0)
			{
				divider = 1;
			}
			EventHandler?.InitializeStatus(info, totalCount / divider);
		}
		protected void UpdateStatus(int argIncrement = 1)
		{

		}
		protected void FinalizeStatus()
		{
			EventHandler?.FinalizeStatus();
		}
		protected abstract RT_SchDataModel.TFileFormatVersion GetVersion();
	}
}
