/*
 * Describes a diagram module placed in a parent schematic, identified by its designator and a
 * Source path relative to the parent document. Its kind is limited to SCH or SCHLIB, and that kind
 * selects the tree image. Cross-probing opens the parent document and sends a netlist-object probe
 * naming the parent file.
 */
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class DiagramHierarchyStructure : SheetStructure
	{
		private TWorkspaceObjectId fKind;

		/// <summary>
		/// The setter goes through SetKind, so any value other than eIdDocumentSCH or
		/// eIdDocumentSCHLIB is stored as eIdDocumentSCH.
		/// </summary>
		public TWorkspaceObjectId Kind
		{
			get
			{
				return fKind;
			}
			set
			{
				SetKind(value);
			}
		}

		public string Designator
		{
			get;
			set;
		}

		public string Source
		{
			get;
			set;
		}

		public string ParentDocPath
		{
			get;
			set;
		}

		public DiagramHierarchyStructure()
		{
		}

		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new DiagramHierarchyStructureAdapter(this);
		}

		/// <summary>
		/// eIdDocumentSCHLIB returns 322; every other stored kind returns 316.
		/// </summary>
		public override int GetImageIndex()
		{
			if (fKind == TWorkspaceObjectId.eIdDocumentSCHLIB)
			{
				return 322;
			}

			return 316;
		}

		public override string GetDesignator()
		{
			return Designator;
		}

		public override string GetTargetPath()
		{
			return Source;
		}

		/// <summary>
		/// For Designator "D1" and a parent path ending in Top.SchDoc, the payload is
		/// "PrimaryId=D1|Kind=NETLISTOBJECT|ObjectKind=Diagram Module|TargetFilename=Top.SchDoc".
		/// </summary>
		public override void CrossProbe(bool onlyIfOpen)
		{
			if (System.IO.File.Exists(ParentDocPath))
			{
				string documentKindFromDocumentPath = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(ParentDocPath);
				RT_ClientServerInterface.IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(ParentDocPath);
				if (serverDocument == null)
				{
					if (onlyIfOpen)
					{
						return;
					}

					serverDocument = DXP.GlobalVars.Client.OpenDocument(documentKindFromDocumentPath, ParentDocPath);
				}

				if (serverDocument != null)
				{
					DXP.GlobalVars.Client.ShowDocument(serverDocument);
				}

				string data = "PrimaryId=" + Designator + "|Kind=NETLISTOBJECT|ObjectKind=Diagram Module|TargetFilename=" + System.IO.Path.GetFileName(ParentDocPath);
				DXP.Utils.MessageRouterSendCommandToModule("SCH:CrossProbeNotify", ref data, DXP.GlobalVars.Client.GetCurrentView());
			}
		}

		private void SetKind(TWorkspaceObjectId value)
		{
			bool value2;
			if (value == TWorkspaceObjectId.eIdDocumentSCH || value == TWorkspaceObjectId.eIdDocumentSCHLIB)
			{
				value2 = true;
			}
			else
			{
				value2 = false;
			}

			if (!value2)
			{
				value = TWorkspaceObjectId.eIdDocumentSCH;
			}

			fKind = value;
		}

		/// <summary>
		/// Source is combined with the parent document's folder and normalized, so ".." segments
		/// are resolved; a rooted Source replaces the folder entirely under Path.Combine.
		/// </summary>
		public string GetFullSource()
		{
			return System.IO.Path.GetFullPath(System.IO.Path.Combine(DXP.RtUtils.GetDirectoryName(ParentDocPath), Source));
		}
	}
}
