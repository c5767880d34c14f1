/*
 * Pairs channel classes from two documents by name and reports when a matched pair's names differ.
 * GetSimilarityScore gives 1.0 for names equal under SameText and 0.0 otherwise. Members are cast
 * to documents and compared by physical room name, and a null member never matches.
 */
namespace Melnotro.WorkspaceManager.Comparators
{
	internal class ListPair_ChannelClasses : DocumentListPair
	{
		#region Constructors
		public ListPair_ChannelClasses(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
			: base(aComparator, aTargetList, aReferenceList)
		{
		}
		#endregion Constructors

		protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
		{
			if (!DXP.StringUtils.SameText(((ObjectClass)aMatchedPair.TargetObject).Name, ((ObjectClass)aMatchedPair.ReferenceObject).Name))
			{
				DifferenceManager.CreateDifferenceObject_ChannelClassName(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
			}
		}

		protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
		{
			if (aMember1 == null || aMember2 == null)
			{
				return false;
			}
			Document doc1 = (Document)aMember1;
			Document doc2 = (Document)aMember2;
			return DXP.StringUtils.SameText(doc1.PhysicalRoomName, doc2.PhysicalRoomName);
		}

		/// <summary>
		/// Scoring is all or nothing: classes named "A" and "A" score 1.0, and "A" and "B" score
		/// 0.0, with no partial credit.
		/// </summary>
		protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
		{
			ObjectClass targetObject = (ObjectClass)aTargetObject;
			ObjectClass referenceObject = (ObjectClass)aReferenceObject;
			if (DXP.StringUtils.SameText(targetObject.Name, referenceObject.Name))
			{
				return 1.0;
			}
			return 0.0;
		}
	}
}
