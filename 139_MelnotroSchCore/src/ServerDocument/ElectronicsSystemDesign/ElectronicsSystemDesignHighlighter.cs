/*
 * Implements the highlighter for electronics system design documents as a set of overrides that do
 * nothing. Registering and unregistering are no-ops, object lookups and hit tests return null, and
 * choosing an object graphically returns false. The constructor only forwards the document to
 * HighlighterBase.
 */
using System.Collections.Generic;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Layer2Base.ServerDocument;
using RT_Workspace;
using SCHInterfaces;
using rt_basic;
namespace Melnotro.Sch.Core.ServerDocument.ElectronicsSystemDesign
{
	public class ElectronicsSystemDesignHighlighter : HighlighterBase
	{
		public ElectronicsSystemDesignHighlighter(IHighlightedDocument document) : base(document)
		{
		}
		
		public override void HL_Register_Bus(IBus bus)
		{
		}
		
		public override void HL_Register_NetItem(INetItem netItem)
		{
		}
		
		public override void HL_Register_Area(TRect anArea)
		{
		}
		
		public override void HL_UnRegister_Object(IDMObject anObject)
		{
		}
		
		public override void HL_UnRegister_AllObjects()
		{
		}
		
		public override IDMObject HL_Objects(int index)
		{
			return null;
		}

		public override IDMObject HL_GetLinkedObject(IDMObject dmObject)
		{
			return null;
		}
		
		public override bool HL_ChooseObjectGraphically(ref IDMObject dmObject)
		{
			return false;
		}

		protected override IDMObject GetState_HitDMObject(IGraphicalObject graphicalObject, bool getNetsForWires, bool askUser)
		{
			return null;
		}

		/// <summary>
		/// Returns a fresh empty list rather than null, so the result can be iterated without a
		/// null check.
		/// </summary>
		protected override List<IGraphicalObject> GetGraphicalObject(ISCH_DocumentInterface schServerDocument, IDMObject dmObject)
		{
			return new List<IGraphicalObject>();
		}
	}
}
