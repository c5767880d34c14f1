/*
 * Defines the abstract base for publishers: PublishManager calls BeginDocument once, then per
 * configuration BeginPages, AppendPages, optionally AppendTOC, and EndPages, then EndDocument, and
 * reads the generated files back. The base keeps the settings, configuration name, target prefix
 * and output group given at construction, plus a per-document table of page positions that
 * PublishManager fills.
 */
using System;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;
using Melnotro.DotNetSupport;
using DXP;
using DelphiObjects_Interfaces;
using RT_Outputs;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
	abstract class Publisher : AbstractObject
	{
		/// <summary>
		/// Recorded once per document id by PublishManager; DocumentIndex is the zero-based
		/// position, across the whole output, of that document's first page.
		/// </summary>
		public struct DocumentData
		{
			public int DocumentIndex;
			public rt_basic.TRect ViewPort;
			public int MaxYExtent;
		}

		public abstract bool BeginDocument();
		public abstract void EndDocument();
		public abstract int GeneratedFileCount();
		public abstract string GetGeneratedFile(int i);
		public abstract void DisplayDocument();

		protected PublishSettings fPublishSettings;
		protected string fCurrentConfigurationName;

		public OutputConfiguration FirstConfiguration { get; set; }
		public OutputGroup OutputGroup { get; set; }
		public Dictionary<string, DocumentData> DocumentsData { get; protected set; }
		public string TargetPrefix { get; protected set; }

		public Publisher(PublishSettings aPublishSettings, string configurationName, string targetPrefix, OutputGroup aOutputGroup) : base(null)
		{
			fCurrentConfigurationName = configurationName;
			TargetPrefix = targetPrefix;

			fPublishSettings = aPublishSettings;
			OutputGroup = aOutputGroup;

			DocumentsData = new Dictionary<string, DocumentData>();
		}

		protected override IAdapter DoCreateAdapter()
		{
			return new PublisherAdapter(this);
		}

		protected abstract string GetFormatName();
		public string FormatName
		{
			get { return GetFormatName(); }
		}

		public abstract void BeginPages(OutputConfiguration aOutputConfiguration);
		public abstract void EndPages();
		public abstract bool AppendPage(IMetafile aMetaFile, int pageNumber, int pageCount, string subtitle, TPublisherPageFlags flags);
		/// <summary>
		/// Pages are numbered from 1 and each metafile is restored just before its page is appended
		/// and offered for freeing straight after; with three pages the calls get 1 of 3, 2 of 3, 3
		/// of 3. The loop stops at the first failing page and returns false, and an empty list
		/// returns true.
		/// </summary>
		public virtual bool AppendPages(ConnectiveList aPageList)
		{
			bool result = true;

			int count = aPageList.Count;
			for (int i = 0; i < count; i++)
			{
				var page = ((GeneratedPage)aPageList[i]);
				page.RestoreMetafileIfNeeded();
				result = AppendPage(page.Metafile, i + 1, aPageList.Count, string.Empty, default(TPublisherPageFlags));
				page.FreeMetafileIfPossible();
				if (!result)
				{
					break;
				}
			}

			return result;
		}

		public virtual void AppendTOC(ITOCNode aTOCRootNode, int aPageIndexOffset)
		{
		}

		/// <summary>
		/// The base returns the same id for every key, so without an override all pages of a
		/// publish share one DocumentsData entry.
		/// </summary>
		public virtual string GetDocumentIdFromUniqueKey(string uniqueKey)
		{
			return string.Empty;
		}

		public virtual bool IsExport()
		{
			return false;
		}

		public virtual bool AppendU3D(IU3DModelPage modelPage)
		{
			return false;
		}

		public virtual bool AppendPDFObject(string objFile)
		{
			return false;
		}
	}
}
