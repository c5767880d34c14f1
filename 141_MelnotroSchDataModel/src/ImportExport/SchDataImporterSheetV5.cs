/*
 * Sheet importer for V5 files that rebuilds the sheet's reuse block list from two embedded binary
 * blocks. The basic block lists each reuse block with its ids and its parts; the optional
 * extension block then fills PCB snippet ids into blocks already in the list, matched by id. An
 * extension block is rejected when there is no basic block, and failed checks raise
 * ApplicationException. Extension data whose header says version 2 but does not match is read
 * again as version 1 from the same stream position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BinaryReader = System.IO.BinaryReader;

using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using RT_SchDataModel;
using Melnotro.Sch.Base.DataUtilities;

namespace Melnotro.Sch.DataModel.ImportExport
{
	public class SchDataImporterSheetV5 : SchDataImporterDocumentV5
	{
		private ISchDataSheet Sheet
		{
			get;
		}

		public SchDataImporterSheetV5(ISchDataDocument document, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler)
			:base(document, fileName, serializer, eventHandler)
		{
			// Null when the document is not a sheet, and reuse block reading then does nothing.
			Sheet = document as ISchDataSheet;
		}

		protected override int GetImportedDocumentBinaryCode()
		{
			return (int) FileFormats.BinaryFileCode.CSheet;
		}

		protected override void ReadAndProcessReuseBlockInfoList()
		{
			if (Sheet == null)
			{
				return;
			}

			List<ISchDataReuseBlockInfo> infoList = Sheet.GetReuseBlockInfoList();
			// Cleared before reading, so the list holds only what this file contains.
			infoList.Clear();

			// get and process V1 reuse block data
			var v1BlocksData = ReadBinaryBlocksData("ReuseBlocks");
			// A missing basic block is allowed, but one that is present yet empty or has a version
			// above 2 throws.
			if (v1BlocksData != null && !ProcessV1ReuseBlocksData(v1BlocksData, infoList, System.Text.Encoding.ASCII))
			{
				throw new ApplicationException("Failure during reading basic reuse blocks.");
			}

			// get and process V2 reuse block data
			var v2BlocksData = ReadBinaryBlocksData("ReuseBlocksV2");

			if (v2BlocksData != null)
			{
				// An extension without a basic block is rejected, because extension entries can
				// only update blocks that the basic list created.
				if (v1BlocksData == null)
				{
					throw new ApplicationException("Failure during reading reuse blocks.");
				}

				if (!ProcessV2ReuseBlocksData(v2BlocksData, infoList, System.Text.Encoding.ASCII))
				{
					throw new ApplicationException("Failure during reading 1st extension of reuse blocks.");
				}
			}
		}

		private bool ProcessV1ReuseBlocksData(SchDataEmbeddedObject dataObject, List<ISchDataReuseBlockInfo> infoList, System.Text.Encoding encoding)
		{
			byte[] data = dataObject.GetData();

			if (data.Length == 0)
			{
				return false;
			}

			using (MemoryStream stream = new MemoryStream(data))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					// Layout: int32 version (at most 2), int32 block count, then per block seven
					// strings and an int32 part count followed by that many designator and part id
					// string pairs.
					int version = reader.ReadInt32();
					if (version > 2)
					{
						return false;
					}
					int count = reader.ReadInt32();
					for (int i = 0; i < count; ++i)
					{
						// read reuse block information
						string id = ReadString(reader, encoding, version);
						string libraryPath = ReadString(reader, encoding, version);
						string designItemId = ReadString(reader, encoding, version);
						string vaultGuid = ReadString(reader, encoding, version);
						string itemGuid = ReadString(reader, encoding, version);
						string revisionGuid = ReadString(reader, encoding, version);
						string valutHRID = ReadString(reader, encoding, version);
						// Snippet ids start empty; the extension block fills them in later.
						string pcbSnippetVaultGuid = string.Empty;
						string pcbSnippetItemGuid = string.Empty;
						string pcbSnippetItemRevisionGuid = string.Empty;
						SchDataReuseBlockInfo info = new SchDataReuseBlockInfo(id, libraryPath, designItemId, vaultGuid, itemGuid, revisionGuid, valutHRID, pcbSnippetVaultGuid, pcbSnippetItemGuid, pcbSnippetItemRevisionGuid);
						infoList.Add(info);

						// read reuse block's part information
						int partCount = reader.ReadInt32();
						for (int partIndex = 0; partIndex < partCount; ++partIndex)
						{
							string designator = ReadString(reader, encoding, version);
							string partId = ReadString(reader, encoding, version);
							SchDataReuseBlockPartInfo partInfo = new SchDataReuseBlockPartInfo(designator, partId);
							info.GetPartInfoList().Add(partInfo);
						}
					}
				}
			}

			return true;
		}

		private bool ProcessV2ReuseBlocksData(SchDataEmbeddedObject dataObject, List<ISchDataReuseBlockInfo> infoList, System.Text.Encoding encoding)
		{
			byte[] data = dataObject.GetData();

			if (data.Length == 0)
			{
				return false;
			}

			using (MemoryStream stream = new MemoryStream(data))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					int version = reader.ReadInt32();

					if (version > 2)
					{
						return false;
					}

					// Position just after the version word, kept so a failed first attempt can
					// rewind to it.
					var streamPos = stream.Position;

					if (TryReadV2ReuseBlockData(reader, infoList, encoding, version))
					{
						return true;
					}

					// Only a version 2 header gets the second attempt; a failure at version 0 or 1
					// throws at once.
					if (version != 2)
					{
						throw new ApplicationException("Disagreement of basic reuse block list with 1st extension list.");
					}

					stream.Position = streamPos;
					// Reads the same bytes again, this time passing version 1 to ReadString.
					version = 1;

					return TryReadV2ReuseBlockData(reader, infoList, encoding, version) ? true : throw new ApplicationException("Disagreement of basic reuse block list with 1st extension list.");
				}
			}
		}

		/// <summary>
		/// Reads an int32 entry count and then four strings per entry. Returns false at the first
		/// entry whose first string matches no block id, or when the stream ends early. Updates
		/// made before a false return stay in the list.
		/// </summary>
		private bool TryReadV2ReuseBlockData(BinaryReader reader, List<ISchDataReuseBlockInfo> infoList, System.Text.Encoding encoding, int version )
		{
			try
			{
				var partCount = reader.ReadInt32();
				for (int i = 0; i < partCount; ++i)
				{
					string designator    = ReadString(reader, encoding, version);
					string pcbVaultGuid  = ReadString(reader, encoding, version);
					string pcbItemGuid   = ReadString(reader, encoding, version);
					string pcbRevisionId = ReadString(reader, encoding, version);

					// Linear search; if several blocks share an id, the first one wins.
					ISchDataReuseBlockInfo info = infoList.Find(x => string.Equals(x.GetId(), designator));

					if (info != null)
					{
						info.SetPcbSnippetVaultGuid(pcbVaultGuid);
						info.SetPcbSnippetItemGuid(pcbItemGuid);
						info.SetPcbSnippetItemRevisionGuid(pcbRevisionId);
					}
					else
					{
						return false; // signs it isn't a v2 list. try reading as v1
					}
				}
			}
			catch (System.IO.EndOfStreamException)
			{
				return false; // signs it isn't a v2 list. try reading as v1
			}

			return true;
		}
	}
}
