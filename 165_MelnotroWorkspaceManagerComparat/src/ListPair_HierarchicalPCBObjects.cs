/*
 * Specialises hierarchical matching for PCB objects. Before partial matching, each still-unused
 * PCB object is asked to fill its content parameters. Candidate pairs are scored by a weighted sum
 * of identifier, location, layer, parameter and child-content similarity. Children of partial
 * matches get nested PCB list pairs, and PCB difference objects are attached to an owner
 * difference when one is given.
 */
using RT_Workspace;
using Differences.Interfaces;
using DXP;
using Comparators.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_HierarchicalPCBObjects : ListPair_HierarchicalObjects
    {

        #region Constructor and Destructor

        public ListPair_HierarchicalPCBObjects(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetObjects, DMObjectList aReferenceObjects)
            : base(aDocumentComparator, aTargetObjects, aReferenceObjects) { }
        #endregion Constructor and Destructor

        #region Public Interfaces

        /// <summary>
        /// Only objects not taken by perfect matching are prepared, and list entries that are not
        /// HashedPCBObject are skipped.
        /// </summary>
        protected override void PrepareObjectsForPartialMatch()
        {
            {
                int aCount = TargetList.Count;

                for (int aIndex = 0; aIndex < aCount; aIndex++)
                {
                    HashedPCBObject targetPCBObject = TargetList[aIndex] as HashedPCBObject;

                    if (targetPCBObject != null && targetPCBObject.Used == false)
                    {
                        targetPCBObject.HashedPCBObjectIntf.FillObjectContentParameters();
                    }
                }
            }

            {
                int aCount = ReferenceList.Count;

                for (int aIndex = 0; aIndex < aCount; aIndex++)
                {
                    HashedPCBObject referencePCBObject = ReferenceList[aIndex] as HashedPCBObject;

                    if (referencePCBObject != null && referencePCBObject.Used == false)
                    {
                        referencePCBObject.HashedPCBObjectIntf.FillObjectContentParameters();
                    }
                }
            }
        }

        protected override IListPair DoCreateListPair(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetObjects, DMObjectList aReferenceObjects)
        {
            // Returning a new instance of this class sends the children of partially matched PCB
            // pairs through the same PCB matching.
            return new ListPair_HierarchicalPCBObjects(aDocumentComparator, aTargetObjects, aReferenceObjects);
        }

        protected override IDifference_HierarchicalObject DoCreateDifferenceObject(IDifference_HierarchicalObject aOwnerDifference, MatchedPair aMatchedPair)
        {
            // Without an owner the difference is created at top level; with one it is created
            // under that owner, which is how ProcessDifferences nests child differences.
            if (aOwnerDifference == null)
            {
                return DifferenceManager.CreateDifferenceObject_HierarchicalPCBObject(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf,
                                                                                              ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
            else
            {
                return DifferenceManager.CreateDifferenceObject_HierarchicalPCBObject_2(aOwnerDifference, aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf,
                                                                                          ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// Returns 0 unless both objects have a PCB entity with the same object id; otherwise five
        /// parts are each weighted 0.2, so the score lies between 0 and 1. Example: same identifier
        /// (0.2), three of four edges equal (0.75 × 0.2 = 0.15), same layer (0.2), parameter score
        /// 0.5 (0.1) and content score 1 (0.2) give 0.85.
        /// </summary>
        protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            if (aReferenceObject == null || aTargetObject == null)
                return 0;

            if (!(aReferenceObject.HasPcbEntity) || !(aTargetObject.HasPcbEntity))
            {
                return 0;
            }

            if (aReferenceObject.PcbEntity_ObjectId != aTargetObject.PcbEntity_ObjectId)
            {
                return 0;
            }

            double aResult = 0;

            // Identifiers are compared with SameStr; the 0.2 is assigned rather than added because
            // it is the first term.
            if (StringUtils.SameStr(aReferenceObject.PcbEntity_Identifier, aTargetObject.PcbEntity_Identifier))
            {
                aResult = 0.2;
            }

            aResult += GetSimilarityScore_Location(aReferenceObject, aTargetObject) * 0.2;
            aResult += GetSimilarityScore_Layer(aReferenceObject, aTargetObject) * 0.2;
            aResult += GetSimilarityScore_Parameter(aReferenceObject, aTargetObject) * 0.2;
            aResult += GetSimilarityScore_Content(aReferenceObject, aTargetObject) * 0.2;

            return aResult;
        }

        /// <summary>
        /// Adds 0.25 for each bounding-rectangle edge that is exactly equal, giving 0, 0.25, 0.5,
        /// 0.75 or 1; there is no tolerance.
        /// </summary>
        private double GetSimilarityScore_Location(DMObject aReferenceObject, DMObject aTargetObject)
        {
            HashedObject referenceObject = (HashedObject)aReferenceObject;
            HashedObject targetObject = (HashedObject)aTargetObject;
            if (referenceObject == null || targetObject == null)
                return 0;

            var targetBoundingRectangle = targetObject.BoundingRectangle;
            var referenceBoundingRectangle = referenceObject.BoundingRectangle;

            double aResult = 0;
            if (referenceBoundingRectangle.Left == targetBoundingRectangle.Left)
            {
                aResult += 0.25;
            }

            if (referenceBoundingRectangle.Top == targetBoundingRectangle.Top)
            {
                aResult += 0.25;
            }

            if (referenceBoundingRectangle.Right == targetBoundingRectangle.Right)
            {
                aResult += 0.25;
            }

            if (referenceBoundingRectangle.Bottom == targetBoundingRectangle.Bottom)
            {
                aResult += 0.25;
            }

            return aResult;
        }

        /// <summary>
        /// All or nothing: 1 only when both objects have a PCB entity on the same layer.
        /// </summary>
        private double GetSimilarityScore_Layer(DMObject aReferenceObject, DMObject aTargetObject)
        {
            if (aReferenceObject == null || aTargetObject == null)
                return 0;

            if (aReferenceObject.HasPcbEntity && aTargetObject.HasPcbEntity && aReferenceObject.PcbEntity_Layer == aTargetObject.PcbEntity_Layer)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Linear search of the parameter list for an entry whose key and value both match under
        /// SameText.
        /// </summary>
        private bool FindPcbParameterByNameAndValue(HashedPCBObject hashedPCBObject_Reference, string name, string value)
        {
            for (int i = 0; i < hashedPCBObject_Reference.PcbParameters.Count; i++)
            {
                var keyValuePair = hashedPCBObject_Reference.PcbParameters[i];

                if (StringUtils.SameText(keyValuePair.Key, name) && StringUtils.SameText(keyValuePair.Value, value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Each reference parameter found by name and value in the target counts 2, and the sum is
        /// divided by the total number of parameters on both sides, so identical lists give 1.
        /// Example: 3 reference and 4 target parameters with 2 found give 4/7 ≈ 0.57. Two empty
        /// lists count as a full match.
        /// </summary>
        private double GetSimilarityScore_Parameter(DMObject aReferenceObject, DMObject aTargetObject)
        {
            HashedPCBObject referenceObject = (HashedPCBObject)aReferenceObject;
            HashedPCBObject targetObject = (HashedPCBObject)aTargetObject;

            if (referenceObject == null || targetObject == null)
                return 0;

            int referenceCount = referenceObject.PcbParameters.Count;
            int targetCount = targetObject.PcbParameters.Count;

            int matchCount = 0;
            for (int i = 0; i < referenceCount; i++)
            {
                var keyValuePair = referenceObject.PcbParameters[i];
                if (FindPcbParameterByNameAndValue(targetObject, keyValuePair.Key, keyValuePair.Value))
                {
                    matchCount += 2;
                }
            }

            if (referenceCount == 0 && targetCount == 0)
            {
                return 1;
            }
            else
            {
                return 1.0 * matchCount / (referenceCount + targetCount);
            }
        }
        #endregion Public Interfaces
    }
}
