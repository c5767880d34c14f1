/*
 * Specification that accepts hit-test results lying on the page of a given drawing item.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.Specifications.GraphicalObjects
{
    public class HitTestCurrentPageSpecification : CompositeSpecification<DrawingHitTestResult>
    {
		private readonly DrawingDocumentItem drawingItem;

		public HitTestCurrentPageSpecification(DrawingDocumentItem item)
		{
			this.drawingItem = item;
		}

		public override bool IsSatisfiedBy(DrawingHitTestResult item)
		{
			// Results without a page never match, while an item with no page accepts a hit on any
			// page.
			return item.Page != null && (item.Page == drawingItem.Page || drawingItem.Page == null);
		}
	}
}
