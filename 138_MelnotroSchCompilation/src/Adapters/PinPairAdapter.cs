/*
 * Represents a named pin pair inside a flattened document as a document-model object. All state
 * comes from the constructor and is read back unchanged, with the primitives list also serving as
 * the object's dynamic members.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
	public class PinPairAdapter : BaseAdapter, IDDMPinPair
	{
		private readonly DocumentFlattenedAdapter ownerDocumentAdapter;
		private readonly string name;
		private readonly bool isSource;
		/// <summary>
		/// Stored as passed, not copied, so later changes the caller makes to the list show
		/// through.
		/// </summary>
		private readonly IReadOnlyList<IDMObject> primitives;

		/// <summary>
		/// Matches the Comparison delegate shape, so it can be passed directly to a sort. Base
		/// ordering decides first, and names break ties ignoring case.
		/// </summary>
		public static int Compare(PinPairAdapter pinPair1, PinPairAdapter pinPair2)
		{
			var baseAdapterCompare = BaseAdapter.Compare(pinPair1, pinPair2);
			if (baseAdapterCompare != 0)
				return baseAdapterCompare;			
			return string.Compare(pinPair1.DM_Name(), pinPair2.DM_Name(), StringComparison.OrdinalIgnoreCase);					
		}
		
		public PinPairAdapter(Layer3Id id, DocumentFlattenedAdapter ownerDocumentAdapter, string name, 
			bool isSource, IReadOnlyList<IDMObject> primitives) : base(id)
		{
			this.ownerDocumentAdapter = ownerDocumentAdapter;
			this.name = name;
			this.isSource = isSource;
			this.primitives = primitives;			
		}

		internal override IDMObjectType ObjectType() => IDMObjectType.ePinPair;
		
		#region IDDMObject interface
		/// <summary>
		/// For example, a kind string "Pin Pair" and name "P1" give "Pin Pair P1".
		/// </summary>
		public override string DM_LongDescriptorString() => DM_ObjectKindString() + " " + DM_Name();
		#endregion

		#region IDM_Document interface
		public override IDocument DM_OwnerDocument() => ownerDocumentAdapter;
		#endregion

		#region IDM_Object interface
		public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdPinPair;
		#endregion IDM_Object interface

		#region IDMDynamicPage interface
		public override int MemberCount() => DM_PrimitivesCount();

		/// <summary>
		/// Yields null for a primitive that does not implement IDDMObject.
		/// </summary>
		public override IDDMObject? GetMemberObject(int index) => DM_Primitive(index) as IDDMObject;
		#endregion
		
		#region IDM_Pin interface
		public string DM_Name() => name;

		public bool DM_IsSource() => isSource;
		#endregion

		#region IDM_PinPair interface
		/// <summary>
		/// An out-of-range index throws from the underlying list.
		/// </summary>
		public IDMObject DM_Primitive(int index) => primitives[index];

		public int DM_PrimitivesCount() => primitives.Count;
		#endregion
	}
}
