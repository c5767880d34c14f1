/*
 * Base for objects placed directly in a harness document. It links them to the owning
 * HarnessDocument and derives their document index from their position among the document data's
 * children.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Har.Base.Design;

public abstract class PlaceableObject : CoreCanvasObject, ILayer2PlaceableObject {
	#region CTor
	protected PlaceableObject(Layer2Id id, ISchDataGraphicalObject dataObject) : base(id, dataObject) {
	}

	protected PlaceableObject(PlaceableObject placeableObject) : base(placeableObject) {
	}
	#endregion

	#region Methods
	public abstract void Accept(IObjectVisitor visitor);

	protected override HarnessDocument GetOwnerDocument() {
		// Returns null when the owner is not a HarnessDocument.
		return OwnerObject as HarnessDocument;
	}
	#endregion

	#region Utility
	public override bool TryGetIndexInDocument(out double indexInDocument) {
		// Only data held directly by a harness document gets an index. Any other case gives false,
		// with the index set to double.MaxValue.
		if (DataObject.GetOwnerContainer() is ISchDataHarnessDocument ownerDocument) {
			var idx = ownerDocument.IndexOf(DataObject);
			if (idx != -1) {
				indexInDocument = idx;
				return true;
			}
		}

		indexInDocument = double.MaxValue;
		return false;
	}
	#endregion
	#region Internal Details
	#endregion
}
