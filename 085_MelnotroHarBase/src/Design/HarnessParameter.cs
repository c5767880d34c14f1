/*
 * Holds a name, value and description for a parameter owned by another object, read from parameter
 * data with null text replaced by empty strings. The copy constructor duplicates every field under
 * a new owner. SetSchData refreshes the fields from newer data.
 */
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using System.Diagnostics;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Har.Base.Design;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public class HarnessParameter : CoreCanvasObject, IHarnessParameter, IHasSchData {
    #region Properties

	public string Name { get; set; }
	public string Value { get; set; }
	public string Description { get; set; }
	public bool AllowLibrarySynchronize { get; set; }
	public bool IsHidden { get; set; }
	public new ISchDataParameter DataObject => base.DataObject as ISchDataParameter;
	public bool IsImageParameter => DataObject is ISchDataImageParameter;
	protected override string DebuggerDisplay => $"HarnessParameter \"{Name}\" = \"{Value}\" (\"{Description}\") ({Id})";

	#endregion

	#region CTor

	/// <summary>
	/// IsHidden is not read here, so it starts at its default.
	/// </summary>
	public HarnessParameter(Layer2Id id, ISchDataParameter dataObject, CoreObject ownerObject) : base(id, dataObject) {
		Name = dataObject.GetName() ?? string.Empty;
		Value = dataObject.GetText() ?? string.Empty;
		Description = dataObject.GetDescription() ?? string.Empty;
		AllowLibrarySynchronize = dataObject.GetAllowLibrarySynchronize();
		OwnerObject = ownerObject;
	}

	public HarnessParameter(HarnessParameter harnessParameter, CoreObject ownerObject) : base(harnessParameter) {
		Name = harnessParameter.Name;
		Value = harnessParameter.Value;
		Description = harnessParameter.Description;
		AllowLibrarySynchronize = harnessParameter.AllowLibrarySynchronize;
		IsHidden = harnessParameter.IsHidden;
		OwnerObject = ownerObject;
	}

	#endregion

	#region Methods

	/// <summary>
	/// A parameter reports no position in the document: the result is false, with the index set to
	/// double.MaxValue.
	/// </summary>
	public override bool TryGetIndexInDocument(out double indexInDocument) {
		indexInDocument = double.MaxValue;
		return false;
	}

	public ISchDataGraphicalObject GetSchData() {
		return DataObject;
	}

	public void SetSchData(ISchDataGraphicalObject newSchData) {
		// Data that is not a parameter is ignored. Only the copied fields are refreshed; the
		// DataObject itself is not replaced.
		if (newSchData is ISchDataParameter dataParameter) {
			Name = dataParameter.GetName() ?? string.Empty;
			Value = dataParameter.GetText() ?? string.Empty;
			Description = dataParameter.GetDescription() ?? string.Empty;
			AllowLibrarySynchronize = dataParameter.GetAllowLibrarySynchronize();
			IsHidden = dataParameter.GetIsHidden();
		}
	}

	#endregion
}
