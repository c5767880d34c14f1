/*
 * Specialises hierarchical matching for schematic objects. Candidate pairs are scored by
 * identifier, location, polyline vertices, attribute differences and child content, each weighted
 * 0.2. Nested schematic list pairs and difference objects are created for children and imperfect
 * pairs.
 */
using RT_Workspace;
using Differences.Interfaces;
using DXP;
using Comparators.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_HierarchicalSCHObjects : ListPair_HierarchicalObjects
    {

        #region Constructor and Destructor

        public ListPair_HierarchicalSCHObjects(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetObjects, DMObjectList aReferenceObjects)
           : base(aDocumentComparator, aTargetObjects, aReferenceObjects) { }
        #endregion Constructor and Destructor

        #region Protected Interfaces

        protected override IListPair DoCreateListPair(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetObjects, DMObjectList aReferenceObjects)
        {
            // Returning a new instance of this class sends the children of partially matched
            // schematic pairs through the same schematic matching.
            return new ListPair_HierarchicalSCHObjects(aDocumentComparator, aTargetObjects, aReferenceObjects);
        }

        protected override IDifference_HierarchicalObject DoCreateDifferenceObject(IDifference_HierarchicalObject aOwnerDifference, MatchedPair aMatchedPair)
        {
            // Without an owner the difference is created at top level; with one it is nested under
            // that owner.
            if (aOwnerDifference == null)
            {
                return DifferenceManager.CreateDifferenceObject_HierarchicalSCHObject(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf,
                                                                                              ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
            else
            {
                return DifferenceManager.CreateDifferenceObject_HierarchicalSCHObject_2(aOwnerDifference, aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf,
                                                                                          ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// Returns 0 unless both objects have a schematic entity with the same object id. Example:
        /// same identifier string (0.2), equal X but not Y (0.5 × 0.2 = 0.1), not polylines (0),
        /// attribute score 0.75 (0.15) and content 1 (0.2) give 0.65.
        /// </summary>
        protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            if (aReferenceObject == null || aTargetObject == null)
                return 0;

            if (!aReferenceObject.HasSchEntity || !aTargetObject.HasSchEntity)
            {
                return 0;
            }

            if (aReferenceObject.SchEntity_ObjectId != aTargetObject.SchEntity_ObjectId)
            {
                return 0;
            }

            double aResult = 0;

            if (StringUtils.SameStr(aReferenceObject.SchEntity_IdentifierString, aTargetObject.SchEntity_IdentifierString))
            {
                aResult = 0.2;
            }

            aResult += GetSimilarityScore_Location(aReferenceObject, aTargetObject) * 0.2;
            aResult += GetSimilarityScore_Polygon(aReferenceObject, aTargetObject) * 0.2;
            aResult += GetSimilarityScore_Attribute(aReferenceObject, aTargetObject) * 0.2;
            aResult += GetSimilarityScore_Content(aReferenceObject, aTargetObject) * 0.2;

            return aResult;
        }

        /// <summary>
        /// For graphical objects each equal coordinate adds 0.5. When called from
        /// GetSimilarityScore both objects already have schematic entities, so a non-graphical pair
        /// scores 0 here; 1 is reached only when neither has a schematic entity.
        /// </summary>
        private double GetSimilarityScore_Location(DMObject aReferenceObject, DMObject aTargetObject)
        {
            if (aReferenceObject == null || aTargetObject == null)
                return 0;

            double aResult = 0;
            if (aReferenceObject.HasSchEntity && aTargetObject.HasSchEntity && aReferenceObject.SchEntity_IsGraphicalObject && aTargetObject.SchEntity_IsGraphicalObject)
            {
                if (aReferenceObject.LocationX == aTargetObject.LocationX)
                {
                    aResult += 0.5;
                }

                if (aReferenceObject.LocationY == aTargetObject.LocationY)
                {
                    aResult += 0.5;
                }
            }
            else
            {
                if (!aReferenceObject.HasSchEntity && !aTargetObject.HasSchEntity)
                {
                    aResult = 1;
                }
            }
            return aResult;
        }

        /// <summary>
        /// Both objects must be polylines. Vertices are compared by position index up to the
        /// shorter list, one point for an equal X and one for an equal Y, and the total is divided
        /// by the combined vertex count. Example: 3 and 4 vertices with the first three identical
        /// give 6/7 ≈ 0.86, so differing vertex counts never reach 1.
        /// </summary>
        private double GetSimilarityScore_Polygon(DMObject aReferenceObject, DMObject aTargetObject)
        {
            if (aReferenceObject == null || aTargetObject == null)
                return 0;

            if (!aReferenceObject.SchEntity_IsPolyLine)
            {
                return 0;
            }

            if (!aTargetObject.SchEntity_IsPolyLine)
            {
                return 0;
            }

            double aMatchCount = 0;
            int aCount = aReferenceObject.PolyLineSchEntity_Vertices.Count;

            for (int i = 0; i < aCount; i++)
            {
                if (i < aTargetObject.PolyLineSchEntity_Vertices.Count)
                {
                    if (aReferenceObject.PolyLineSchEntity_Vertices[i].X == aTargetObject.PolyLineSchEntity_Vertices[i].X)
                    {
                        aMatchCount++;
                    }

                    if (aReferenceObject.PolyLineSchEntity_Vertices[i].Y == aTargetObject.PolyLineSchEntity_Vertices[i].Y)
                    {
                        aMatchCount++;
                    }
                }
            }

            int aTotalCount = aReferenceObject.PolyLineSchEntity_Vertices.Count + aTargetObject.PolyLineSchEntity_Vertices.Count;
            if (aTotalCount == 0)
                return 1;

            return aMatchCount / aTotalCount;
        }

        /// <summary>
        /// Turns the result of ReportSchObjectsDifferences, called with false and treated as a
        /// percentage, into a similarity: 100 minus that value, with negatives clamped to 0 and
        /// values in range divided by 100. Example: 25 gives 0.75.
        /// </summary>
        private double GetSimilarityScore_Attribute(DMObject aReferenceObject, DMObject aTargetObject)
        {
            if (aReferenceObject == null || aTargetObject == null)
                return 0;

            if (!aReferenceObject.HasSchEntity || !aTargetObject.HasSchEntity)
            {
                return 0;
            }

            double aDifference = 100 - ReportSchObjectsDifferences(aReferenceObject, aTargetObject, false);
            if (aDifference < 0)
            {
                aDifference = 0;
            }
            else if (aDifference > 100)
            {
                aDifference = 1;
            }
            else
            {
                aDifference /= 100;
            }

            return aDifference;
        }
        #endregion Protected Interfaces
    }
}
