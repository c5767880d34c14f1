/*
 * Designator parameter of a component, stored as a string parameter whose text is sanitized on
 * every set. Its display string is chosen in this order: a non-empty override, then the full part
 * designator of a containing SchComponent, then a part designator computed from the original
 * container component and the multi-part naming preferences, and finally its own text. It also
 * carries a physical designator string that is copied to clones and is never null.
 */
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Preferences;
using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects;

public class SchDesignator : SchParameter, ISch_Designator, ISch_Parameter, ISch_ComplexText, ISch_Label, ISch_GraphicalObject, ISch_BasicContainer, SCHInterfaces.IDesignator, SCHInterfaces.ISchParameter, SCHInterfaces.IComplexText, SCHInterfaces.ILabel, SCHInterfaces.IGraphicalObject, SCHInterfaces.IBasicContainer
{
	private string physicalDesignator = string.Empty;

	public SchDataDesignator? DataObject => GetDataObject() as SchDataDesignator;

	protected SchDesignator(SchDataDesignator dataObject)
		: base(dataObject)
	{
	}

	public static SchDesignator Create(Melnotro.Sch.Interfaces.Objects.ISchDataDesignator dataObject)
	{
		SchDesignator schDesignator = new SchDesignator((SchDataDesignator)dataObject);
		schDesignator.Init();
		return schDesignator;
	}

	protected override SchBasicContainer CreateInstance(object dataObject)
	{
		return Create(dataObject as SchDataDesignator);
	}

	protected override void CopyFieldsTo(SchBasicContainer container)
	{
		base.CopyFieldsTo(container);
		if (container is SchDesignator schDesignator)
		{
			schDesignator.SetState_PhysicalDesignator(physicalDesignator);
		}
	}

	protected override void Init()
	{
		base.Init();
		// The parameter type is forced to string on every Init. The name and the read-only value
		// state are set only for objects not built from a data object.
		SetState_ParamType(TParameterType.eParameterType_String);
		if (!base.CreatedByDataObject)
		{
			SetState_Name("Designator");
			SetState_ReadOnlyState(TParameter_ReadOnlyState.eReadOnly_Value);
		}
	}

	public override TObjectId GetState_ObjectId()
	{
		return TObjectId.eDesignator;
	}

	public override bool IsEditableInPhysicalDocument()
	{
		return true;
	}

	public override void SetState_Text(string text)
	{
		base.SetState_Text(SchDataDesignator.SanitizeDesignatorText(text));
	}

	public override string? GetState_DisplayString()
	{
		string overrideDisplayString = GetState_OverrideDisplayString();
		if (!string.IsNullOrEmpty(overrideDisplayString))
		{
			return overrideDisplayString;
		}
		// A current container that is a component takes precedence over the original container.
		if (GetState_Container() is SchComponent schComponent)
		{
			return schComponent.FullPartDesignator(schComponent.DataObject.GetCurrentPartID());
		}
		if (GetState_OriginalContainer() is SchComponent originalComponent)
		{
			return SchComponent.CalculatePartDesignator(this, originalComponent.DataObject.GetPartCount(), originalComponent.DataObject.GetCurrentPartID(), Preferences.Preferences.Instance.Get_MultiPartNamingMethod(), Preferences.Preferences.Instance.Get_MultiPartSeparator(), originalComponent.ShowPartIdSuffix());
		}
		return GetState_Text();
	}

	public string? GetState_PhysicalDesignator()
	{
		return physicalDesignator;
	}

	public void SetState_PhysicalDesignator(string? value)
	{
		physicalDesignator = value ?? string.Empty;
	}

	public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
	{
		base.SetState_Default(unit, isNewObject, byDataObject);
		// The fixed color is applied only when defaults are not taken from a data object.
		if (!byDataObject)
		{
			SetState_Color(8388608u);
		}
	}

	protected override bool CanHyperlink()
	{
		return false;
	}
}
