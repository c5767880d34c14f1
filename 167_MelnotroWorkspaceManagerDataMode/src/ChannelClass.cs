/*
 * Defines a logical class whose members can only be source documents, with its own object kind,
 * adapter, tree label and clone factory.
 */
using static DXP.Types;
using RT_Workspace;
using RT_System;

using WS_Interfaces;


namespace Melnotro.WorkspaceManager.DataModel
{
	internal class ChannelClass : LogicalClass
	{
		public ChannelClass(Connective aDocument)
		: base(aDocument)
		{
			ObjectKind = (RT_Workspace.TWorkspaceObjectId)TWorkspaceObjectId.eIdChannelClass;
			// Members are kept in a list ordered by DocumentUtils.CompareDocuments, and duplicates
			// are accepted rather than rejected.
			fMemberObjects = new ConnectiveList(this, DocumentUtils.CompareDocuments, TDuplicates.dupAccept, 10, 50);
		}

		/// <summary>
		/// Sets neither ObjectKind nor the member list here, leaving both to the base constructor.
		/// </summary>
		public ChannelClass(Connective aSourceDocument, Connective aSource)
		: base(aSourceDocument, aSource)
		{
		}

		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new ChannelClassAdapter(this);
		}

		protected override AbstractObject CreateThis(Connective aDocument)
		{
			return new ChannelClass(aDocument);
		}

		public override string GetState_TreeDescriptorString()
		{
			return $"Channel Class [{ClassId}]";
		}

		public override bool IsValidMemberKind(Connective anObject)
		{
			if (anObject == null)
			{
				return false;
			}

			// Only SourceDocument instances, including subclasses, count as valid members.
			return anObject is SourceDocument;
		}
	}
}
