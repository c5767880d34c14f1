/*
 * Records undo entries for edits to document objects. OnBeginModify stores a replicate of the
 * object, or of its container when the object is nested deeper. OnEndModify opens a cluster and
 * adds the original and replicate as one undo entry. Registration adds an entry for the object
 * that appeared or disappeared. Each touched document is remembered so its cluster can be closed
 * at process end. Process start clears both lists, and document unregistration removes the
 * document.
 */
using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
	public class RobotUndoRedo : Robot
	{
		/// <summary>
		/// A pin in a component on the document (container's container is the document) is
		/// replicated itself; an object nested deeper has its container replicated instead. With no
		/// owner document, both properties stay null.
		/// </summary>
		private class ChangingPrimitive
		{
			public IBasicContainer PrimitiveOriginal { get; }
			public IBasicContainer PrimitiveReplicate { get; }

			public ChangingPrimitive(IBasicContainer g)
			{
				ISchDocument schDocument = g.GetOwnerDocumentExt();
				if (schDocument == null)
					return;

				if (g.GetState_Container() == schDocument || g.GetState_Container()?.GetState_Container() == schDocument)
				{
					PrimitiveOriginal = g;
					PrimitiveReplicate = g.I_Replicate_SetOriginal();
					PrimitiveReplicate.SetState_LongGeneralField(0); // no logically close
				}
				else
				{
					PrimitiveOriginal = g.GetState_Container();
					PrimitiveReplicate = g.GetState_Container().I_Replicate_SetOriginal();
				}
			}
		}

		/// <summary>
		/// A document is added once per recorded edit, so it can appear many times and get
		/// CloseNewCluster once per entry.
		/// </summary>
		private readonly List<ChangingPrimitive> changingPrimitives = new List<ChangingPrimitive>();
		private readonly List<ISchDocument> affectedDocuments = new List<ISchDocument>();

		public RobotUndoRedo() : base(5000, "UndoRedoRobot")
		{
		}

		/// <summary>
		/// Chooses the original by the same rule as ChangingPrimitive, then searches by reference.
		/// index ends as -1 when nothing matches, or as the position found.
		/// </summary>
		private ChangingPrimitive GetState_ChangingPrimitiveForPrimitive(IBasicContainer g, ref int index)
		{
			if (g == null)
				return null;

			IBasicContainer changing;
			ISchDocument schDocument = g.GetOwnerDocumentExt();

			if (g.GetState_Container() == schDocument || g.GetState_Container()?.GetState_Container() == schDocument)
				changing = g;
			else
				changing = g.GetState_Container();

			index = -1;
			for (int i = 0; i <= changingPrimitives.Count - 1; i++)
			{
				if (changingPrimitives[i].PrimitiveOriginal == changing)
				{
					index = i;
					return changingPrimitives[i];
				}
			}
			return null;
		}

		public override void OnProcessStart(ref ISchEvent schEvent)
		{
			changingPrimitives.Clear();
			affectedDocuments.Clear();
		}

		public override void OnProcessEnd(ref ISchEvent schEvent)
		{
			foreach (ISchDocument schDocument in affectedDocuments)
				schDocument?.ServerDocument()?.GetUndoRedo()?.CloseNewCluster();
		}

		public override void OnBeginModify(ref ISchEvent schEvent)
		{
			IBasicContainer g = schEvent.GetSource() as IBasicContainer;
			if (g == null)
				return;

			IGraphicalObject go = g as IGraphicalObject;
			// Bounds are invalidated both before and after the change, for every container source.
			go?.InvalidateBoundsRect(true);

			if (g.GetState_IsInContainer())
				changingPrimitives.Add(new ChangingPrimitive(g));
		}

		public override void OnEndModify(ref ISchEvent schEvent)
		{
			IBasicContainer g = schEvent.GetSource() as IBasicContainer;
			if (g == null)
				return;

			IGraphicalObject go = g as IGraphicalObject;
			go?.InvalidateBoundsRect(true);

			if (g.GetState_IsInContainer())
			{
				ISchDocument schDocument = g.GetOwnerDocumentExt();
				if (schDocument?.ServerDocument() == null)
				{
					return;
                }

				affectedDocuments.Add(schDocument);
                IUndoRedo schUndoRedo = schDocument.ServerDocument().GetUndoRedo();
				// A cluster is opened on every end-modify of a contained object in a live
				// document, even without a stored snapshot.
				schUndoRedo.OpenNewCluster();
				int index = -1;
				ChangingPrimitive findChangingPrimitive = GetState_ChangingPrimitiveForPrimitive(g, ref index);
				if (findChangingPrimitive != null)
				{
					// The entry is given in order original, then replicate, as captured before the
					// change.
					schUndoRedo.AddEntryToUndoList(findChangingPrimitive.PrimitiveOriginal, findChangingPrimitive.PrimitiveReplicate);
					if (index != -1)
						changingPrimitives.RemoveAt(index);
				}
			}
		}

		public override void OnCancelModify(ref ISchEvent schEvent)
		{
			IBasicContainer g = schEvent.GetSource() as IBasicContainer;
			if (g == null)
				return;

			if (g.GetState_IsInContainer())
			{
				int index = -1;
				if (GetState_ChangingPrimitiveForPrimitive(g, ref index) != null && index != -1)
					changingPrimitives.RemoveAt(index);
			}
		}

		public override void OnPrimitiveRegistration(ref ISchEvent schEvent)
		{
			if (!(schEvent.GetSource() is IBasicContainer g && schEvent.GetParameter() is IBasicContainer paramG))
				return;

			// Unlocked junctions are not recorded; locked ones are.
			if (paramG is IJunction junction && !junction.GetState_Locked())
				return;

			ISchDocument schDocument = g.GetOwnerDocumentExt();
			if (schDocument?.ServerDocument() == null)
			{
				return;
            }

			affectedDocuments.Add(schDocument);
            IUndoRedo schUndoRedo = schDocument.ServerDocument().GetUndoRedo();
			schUndoRedo.OpenNewCluster();
			// An object now in its container is recorded as (object, null); one that has left is
			// recorded as (null, object).
			if (paramG.GetState_IsInContainer())
				schUndoRedo.AddEntryToUndoList(paramG, null);
			else
				schUndoRedo.AddEntryToUndoList(null, paramG);
		}

		public override void OnDocumentUnregistration(ref ISchEvent schEvent)
		{
			// remove document from affacted documents if robot received a message about unregistration from document
			ISchDocument schDocument = schEvent.GetParameter() as ISchDocument;
			if (schDocument == null)
				return;

			// RemoveAll takes out every match, since a document may have been added several
			// times to the list.
			affectedDocuments.RemoveAll(d => schDocument.Equals(d));

			// The source is removed as well, when it is a document.
			schDocument = schEvent.GetSource() as ISchDocument;
			if (schDocument == null)
				return;

			affectedDocuments.RemoveAll(d => schDocument.Equals(d));
		}
	}
}
