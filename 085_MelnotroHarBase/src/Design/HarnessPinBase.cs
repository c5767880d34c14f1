/*
 * Base for pins owned by a harness component. It takes its designator, name and parameters from
 * pin data and places itself at the pin's end location. Its document index sorts it directly after
 * its owning component, ordered by its position inside that component. Subclasses supply the
 * connected wires, the cavities and component creation. The single-connection members are inert:
 * they report no connection and ignore connect requests.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Layer2Base.Utils;
using RT_SchDataModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Har.Base.Design;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public abstract class HarnessPinBase : CoreCanvasObject, IHarnessPin, IHarnessAssociatedPartsOwner {
	#region Properties
	/// <summary>
	/// Evaluates to null when the base owner is not a HarnessComponentBase.
	/// </summary>
	public new HarnessComponentBase OwnerObject { get => base.OwnerObject as HarnessComponentBase; set => base.OwnerObject = value; }
	public new ISchDataHarnessPin DataObject => base.DataObject as ISchDataHarnessPin;
	public abstract IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }
	public Rt_Schematic.TLeftRightSide Orientation { get; }
	public ILayer2PartBase Layer2OwnerObject { get; }
	public string Designator { get; }
    public string Name { get; }
	public abstract IReadOnlyDictionary<Rt_Schematic.THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>> HarnessCavities { get; }
	public IReadOnlyList<HarnessParameter> Parameters { get; }
	#endregion

	#region CTor
	protected HarnessPinBase(Layer2Id id, ISchDataHarnessPin dataObject) : base(id, dataObject) {
		Designator = dataObject.GetDesignator() ?? string.Empty;
		// Unlike Designator, Name keeps whatever the data returns, including null.
		Name = dataObject.GetName();
		Parameters = Layer1Utils.CollectParameters(dataObject, (id1, dataParameter) => new HarnessParameter(id1, dataParameter, this)).ToList();
	}

	protected HarnessPinBase(HarnessPinBase harnessPinBase) : base(harnessPinBase) {
        Designator = harnessPinBase.Designator;
        Name = harnessPinBase.Name;
		Parameters = harnessPinBase.Parameters.Select(parameter => new HarnessParameter(parameter, this)).ToList();
	}

	#endregion

	#region Methods
	/// <summary>
	/// A pin is placed at its end location rather than at the data object's general location.
	/// </summary>
	protected override Point GetLocationToUse(ISchDataGraphicalObject dataObject) {
		return dataObject is ISchDataHarnessPin harnessPin
			? harnessPin.GetEndLocationAsPoint()
			: Point.Empty;
	}
	public abstract IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string designator);

	public override bool TryGetIndexInDocument(out double indexInDocument) {
		// The owner's index is required first, so a pin without an indexed component gets
		// double.MaxValue.
		if (OwnerObject.TryGetIndexInDocument(out indexInDocument) &&
		    DataObject.GetOwnerContainer() is ISchDataHarnessComponent dataComponent) {
			var idx = dataComponent.IndexOf(DataObject);
			if (idx != -1) {
				// For a component at index 5 with 3 children and this pin at position 1, the
				// result is 5 + 2/4 = 5.5. The added fraction always lies strictly between 0 and
				// 1.
				indexInDocument += (1.0 + idx) / (dataComponent.Count() + 1.0);
				return true;
			}
		}

		indexInDocument = double.MaxValue;
		return false;
	}

	public Layer2Id Disconnect() {
		return Layer2Id.Empty;
	}

	public void ConnectConnection(Layer2Id connectionId) {
	}

	public bool HasConnection() {
		return false;
	}

	public Layer2Id GetConnectionId() {
		return Layer2Id.Empty;
	}
	#endregion

	#region Utility
	protected string GetOwnerDesignator() {
		// Yields an empty string when the owner container is not a harness component or has no
		// designator text.
		return (DataObject.GetOwnerContainer() as ISchDataHarnessComponent)?.GetDesignator()?.GetText() ?? string.Empty;
	}
	#endregion
	#region Internal Details

	#endregion
}
