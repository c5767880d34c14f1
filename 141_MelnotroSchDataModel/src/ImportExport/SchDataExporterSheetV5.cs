/*
 * Writes a sheet in the version 5 format on top of the document exporter, supplying a header that
 * depends on the serializer type, minor version 13 and the sheet's reuse block list. That list is
 * packed into two in-memory binary blobs, each wrapped in an embedded object and passed to
 * WriteBinaryBlocksData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Melnotro.DotNetSupport;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utilities;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;

using rt_basic;

using Rt_OleCompoundFile;

using Rt_Schematic;

using RT_ProductFeatureInterfaces;

using RT_SchDataModel;

using FileMode = System.IO.FileMode;
using ISchDataDocument = Melnotro.Sch.Interfaces.Objects.ISchDataDocument;
using ISchDataReuseBlockInfo = Melnotro.Sch.Interfaces.Objects.ISchDataReuseBlockInfo;
using SchDataEmbeddedObject = Melnotro.Sch.DataModel.Objects.SchDataEmbeddedObject;
using SchDataIterator = Melnotro.Sch.DataModel.Iterator.SchDataIterator;

namespace Melnotro.Sch.DataModel.ImportExport;

public class SchDataExporterSheetV5 : SchDataExporterDocumentV5
{
	/// <summary>
	/// Null when the document is not a sheet, in which case PrepareAndWriteReuseBlockInfoList
	/// writes nothing.
	/// </summary>
	private ISchDataSheet Sheet { get; }

	public SchDataExporterSheetV5(ISchDataDocument document, string fileName, ISchDataSerializer serializer,
		EventHandlers.IDataModelEventHandler eventHandler)
		: base(document, fileName, serializer, eventHandler)
	{
		this.Sheet = document as ISchDataSheet;
	}

	protected override string GetHeader()
	{
		// Any serializer other than binary, ASCII array and JSON throws ApplicationException.
		switch (this.Serializer.GetSerializerType())
		{
			case TSerializerType.eSerializeBinary:
				return "Cylelor for Windows - Schematic Capture Binary File Version 5.0";
			case TSerializerType.eSerializeAsciiArray:
				return "Cylelor for Windows - Schematic Capture Ascii File Version 5.0";
			case TSerializerType.eSerializeParamJSON:
				return "Melnotro Designer - Schematic Capture Json File Version 5.0";
			default:
				throw new ApplicationException(
					$"Serializer type {this.Serializer.GetSerializerType()} is not supported");
		}
	}

	protected override int CurrentDocumentMinorVersion => 13;
	
	protected override void PrepareAndWriteReuseBlockInfoList()
	{
		if (Sheet == null)
		{
			return;
		}
		
		bool isDesignReuse20Enabled = IoCProvider.Resolve<ISystemFeatures>().DesignReuse20();
		// Dissolved blocks are dropped unless the DesignReuse20 feature is on, in which case every
		// block is kept; when none remain, neither blob is written.
		var allReuseBlocksInfo = Sheet.GetReuseBlockInfoList().Where(info => !info.IsDissolved | isDesignReuse20Enabled).ToList();
		if (allReuseBlocksInfo.Count != 0)
		{
			// The first blob carries the schematic snippet values and part mapping, the second the
			// PCB snippet values; both list the blocks in the same order, each starting with its
			// ID.
			var v1 = PrepareV1ReuseBlocksData(allReuseBlocksInfo);
			WriteBinaryBlocksData(v1, "ReuseBlocks");

			var v2 = PrepareV2ReuseBlocksData(allReuseBlocksInfo);
			WriteBinaryBlocksData(v2, "ReuseBlocksV2");
		}
	}

	/// <summary>
	/// Layout: the integer 2, the block count, then per block its ID, six vault, item and revision
	/// values for block and schematic snippet, the part count, and each part's unique ID and its ID
	/// inside the block. Example: one block with two parts gives 2, 1, ID, six values, 2, then two
	/// ID pairs.
	/// </summary>
	private static SchDataEmbeddedObject PrepareV1ReuseBlocksData(
		List<ISchDataReuseBlockInfo> infoList)
	{
		using var stream = new MemoryStream();
		using var writer = new BinaryWriter(stream);
		writer.Write(2);
		writer.Write(infoList.Count);
		foreach (var info in infoList)
		{
			writer.Write(info.GetId());
			writer.Write(info.GetBlockVaultGuid());
			writer.Write(info.GetBlockItemGuid());
			writer.Write(info.GetBlockItemRevisionGuid());
			writer.Write(info.GetSchSnippetVaultGuid());
			writer.Write(info.GetSchSnippetItemGuid());
			writer.Write(info.GetSchSnippetItemRevisionGuid());

			var partInfoList = info.GetPartInfoList();
			writer.Write(partInfoList.Count);
			foreach (var partInfo in partInfoList)
			{
				writer.Write(partInfo.GetUniqueId());
				writer.Write(partInfo.GetUniqueIdInReuseBlock());
			}
		}

		var v1 = new SchDataEmbeddedObject();
		// ToArray copies the written bytes before the using declarations dispose the writer and
		// stream.
		v1.SetData(stream.ToArray());
		v1.SetName("ReuseBlocks");
		return v1;
	}
	
	/// <summary>
	/// Same two leading integers as the first blob, then per block only its ID and three PCB
	/// snippet values.
	/// </summary>
	private static SchDataEmbeddedObject PrepareV2ReuseBlocksData(
		List<ISchDataReuseBlockInfo> infoList)
	{
		using var stream = new MemoryStream();
		using var writer = new BinaryWriter(stream);
		writer.Write(2);
		writer.Write(infoList.Count);
		foreach (var info in infoList)
		{
			writer.Write(info.GetId());
			writer.Write(info.GetPcbSnippetVaultGuid());
			writer.Write(info.GetPcbSnippetItemGuid());
			writer.Write(info.GetPcbSnippetItemRevisionGuid());
		}

		var v2 = new SchDataEmbeddedObject();
		v2.SetData(stream.ToArray());
		v2.SetName("ReuseBlocks");
		return v2;
	}
}
