/*
 * Cross-sheet connector: a power object whose text defaults to OffSheet and which can carry a
 * read-only CrossRef string parameter. RotateBy90 places that parameter a fixed gap beyond the
 * connector's own bounding rectangle, along the connector's orientation. It does so only when a
 * reset is pending or the parameter still sits where it was last placed. lastCrossRefParamLocation
 * records that placement and shifts with every MoveToXY and MoveByXY, so a parameter moved
 * elsewhere is left alone on later rotations.
 */
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using SCHInterfaces;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects;

public class SchCrossSheetConnector : SchPowerObject, ISch_CrossSheetConnector, ISch_PowerObject, ISch_Label, ISch_GraphicalObject, ISch_BasicContainer, SCHInterfaces.ICrossSheetConnector, SCHInterfaces.ISchPowerObject, SCHInterfaces.ILabel, SCHInterfaces.IGraphicalObject, SCHInterfaces.IBasicContainer, SCHInterfaces.ISchCrossReferenceObject, ISch_CrossReferenceObject
{
	private const int Gap = 200000;

	/// <summary>
	/// Where RotateBy90 last placed the CrossRef parameter. It is compared with the parameter's
	/// current location to tell whether the parameter has been moved since.
	/// </summary>
	private TLocation lastCrossRefParamLocation;

	/// <summary>
	/// Set when the next RotateBy90 must re-place the parameter even if it has been moved; cleared
	/// once the parameter is placed.
	/// </summary>
	private bool resetCrossRefParamLocation;

	public SchDataCrossSheetConnector? DataObject => GetDataObject() as SchDataCrossSheetConnector;

	protected SchCrossSheetConnector(SchDataCrossSheetConnector dataObject)
		: base(dataObject)
	{
	}

	public static SchCrossSheetConnector Create(SchDataCrossSheetConnector dataObject)
	{
		SchCrossSheetConnector schCrossSheetConnector = new SchCrossSheetConnector(dataObject);
		schCrossSheetConnector.Init();
		return schCrossSheetConnector;
	}

	protected override SchBasicContainer CreateInstance(object dataObject)
	{
		return Create(dataObject as SchDataCrossSheetConnector);
	}

	public override TObjectId GetState_ObjectId()
	{
		return TObjectId.eCrossSheetConnector;
	}

	public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
	{
		base.SetState_Default(unit, isNewObject, byDataObject);
		lastCrossRefParamLocation.X = 0;
		lastCrossRefParamLocation.Y = 0;
		resetCrossRefParamLocation = false;
		if (!byDataObject)
		{
			SetState_Text("OffSheet");
		}
	}

	public override void IncrementString(string? incStringA, string? incStringB, bool removeLeadingZero)
	{
		incStringA = incStringA ?? string.Empty;
		incStringB = incStringB ?? string.Empty;
		string value = GetState_Text();
		RtUtilEx.GeneralStringInc(ref value, incStringA, removeLeadingZero);
		SetState_Text(value);
		InvalidateTextRect();
	}

	public override void MoveToXY(int x, int y)
	{
		TLocation state_Location = GetState_Location();
		// Shifts the remembered placement by the same delta as the connector. For example, moving
		// from (100,100) to (300,150) adds (200,50).
		lastCrossRefParamLocation.X += x - state_Location.X;
		lastCrossRefParamLocation.Y += y - state_Location.Y;
		base.MoveToXY(x, y);
	}

	public TCrossSheetConnectorStyle GetCrossSheetConnectorStyle()
	{
		return (TCrossSheetConnectorStyle)GetState_Style();
	}

	public void SetCrossSheetConnectorStyle(TCrossSheetConnectorStyle value)
	{
		SetState_Style((TPowerObjectStyle)value);
	}

	public void SetState_CrossRef(string? value)
	{
		value = value ?? string.Empty;
		TLocation state_Location = GetState_Location();
		SCHInterfaces.ISchParameter? state_ParameterByName = GetState_ParameterByName("CrossRef");
		// An existing parameter only gets the new text. The zero rotation then reruns placement,
		// which moves the parameter only if it still sits at its last placed location.
		if (state_ParameterByName != null)
		{
			state_ParameterByName.SetState_Text(value);
			RotateBy90(state_Location, TRotationBy90.eRotate0);
			return;
		}
		TUnitSystem argUnitSystem = GetOwnerDocumentExt()?.GetState_UnitSystem() ?? DefaultUnitSystem;
		// A new parameter gets its name hidden, is made read-only, is hidden or shown per the
		// global default, and is justified center-left. It is turned to the connector's
		// orientation and flagged for reset, so the zero rotation below places it beside the
		// connector.
		state_ParameterByName = AddParameter(TParameterType.eParameterType_String, "CrossRef", value);
		state_ParameterByName.SetState_ShowName(false);
		state_ParameterByName.SetState_ReadOnlyState(TParameter_ReadOnlyState.TParameter_ReadOnlyState__ReadOnlyValueAndChild);
		state_ParameterByName.SetState_IsHidden(GetState_DefaultCrossRefHidden(argUnitSystem));
		state_ParameterByName.SetState_Justification(TTextJustification.eJustify_CenterLeft);
		state_ParameterByName.SetState_EnableDraw(true);
		state_ParameterByName.RotateBy90(state_Location, DataObject.GetOrientation());
		resetCrossRefParamLocation = true;
		RotateBy90(state_Location, TRotationBy90.eRotate0);
	}

	public string? GetState_CrossRef()
	{
		SCHInterfaces.ISchParameter? state_ParameterByName = GetState_ParameterByName("CrossRef");
		if (state_ParameterByName == null)
		{
			return string.Empty;
		}
		return state_ParameterByName.GetState_Text();
	}

	public string GetState_CrossRefObjectsInfo()
	{
		return CrossReferenceObjectUtils.GetCrossRefObjectsInfo(this);
	}

	public void DeleteCrossRef()
	{
		SCHInterfaces.ISchParameter? state_ParameterByName = GetState_ParameterByName("CrossRef");
		if (state_ParameterByName != null)
		{
			RemoveParameter(state_ParameterByName);
		}
	}

	public virtual void SetState_DefaultCrossRefHidden(TUnitSystem argUnitSystem, bool value)
	{
		// Forwards the value to the factory's global object for this id and unit system when that
		// object is a SchCrossSheetConnector; otherwise nothing happens.
		if (ObjectsFactory.Instance.GetGlobalObject(GetState_ObjectId(), argUnitSystem, TExtendedObjectId.xNoObjectId) is SchCrossSheetConnector schCrossSheetConnector)
		{
			schCrossSheetConnector.SetState_DefaultCrossRefHidden(argUnitSystem, value);
		}
	}

	public virtual bool GetState_DefaultCrossRefHidden(TUnitSystem argUnitSystem)
	{
		return (ObjectsFactory.Instance.GetGlobalObject(GetState_ObjectId(), argUnitSystem, TExtendedObjectId.xNoObjectId) as SchCrossSheetConnector)?.GetState_DefaultCrossRefHidden(argUnitSystem) ?? false;
	}

	protected override SCHInterfaces.ISchParameter? DoAddParameter()
	{
		SCHInterfaces.ISchParameter schParameter = base.DoAddParameter();
		// A new parameter is moved to the top-left corner of the bounding rectangle of all visible
		// children.
		TCoordRect tCoordRect = new Utils.BoundingRectangle.BrAllVisibleChildren(this).Calculate();
		schParameter.MoveToXY(tCoordRect.Left, tCoordRect.Top);
		return schParameter;
	}

	protected override void SetObjectDefinitionId(string value)
	{
		// The parameter is re-placed only when the id actually changes, so setting the same id
		// again leaves a moved parameter where it is.
		if (!string.Equals(DataObject.ObjectDefinitionId, value))
		{
			base.SetObjectDefinitionId(value);
			resetCrossRefParamLocation = true;
			TLocation state_Location = GetState_Location();
			RotateBy90(state_Location, TRotationBy90.eRotate0);
		}
	}

	public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
	{
		SCHInterfaces.ISchParameter? state_ParameterByName = GetState_ParameterByName("CrossRef");
		TLocation location = new TLocation
		{
			X = 0,
			Y = 0
		};
		if (state_ParameterByName != null)
		{
			// The parameter's location is captured before the base rotation, so the comparison
			// below uses where the parameter was on entry.
			location = state_ParameterByName.GetState_Location();
		}
		base.RotateBy90(centerLocation, rotateBy);
		if (state_ParameterByName == null)
		{
			return;
		}
		// With a custom style, the parameter is not rotated along with the connector.
		if (!GetState_IsCustomStyle())
		{
			state_ParameterByName.RotateBy90(centerLocation, rotateBy);
		}
		if (resetCrossRefParamLocation || (lastCrossRefParamLocation.X == location.X && lastCrossRefParamLocation.Y == location.Y))
		{
			resetCrossRefParamLocation = false;
			TCoordRect state_OwnBoundingRectangle = GetState_OwnBoundingRectangle();
			location = GetState_Location();
			// The offset is the gap plus the rectangle width (for X) or Top minus Bottom (for Y).
			// For example, at orientation 0 with location X 1,000,000 and width 300,000, the
			// parameter goes to X 1,500,000.
			switch (GetState_Orientation())
			{
			case TRotationBy90.eRotate0:
				location.X += 200000 + state_OwnBoundingRectangle.Right - state_OwnBoundingRectangle.Left;
				break;
			case TRotationBy90.eRotate90:
				location.Y += 200000 + state_OwnBoundingRectangle.Top - state_OwnBoundingRectangle.Bottom;
				break;
			case TRotationBy90.eRotate180:
				location.X -= 200000 + state_OwnBoundingRectangle.Right - state_OwnBoundingRectangle.Left;
				break;
			case TRotationBy90.eRotate270:
				location.Y -= 200000 + state_OwnBoundingRectangle.Top - state_OwnBoundingRectangle.Bottom;
				break;
			}
			lastCrossRefParamLocation = location;
			state_ParameterByName.SetState_Location(location);
		}
	}

	public override void MoveByXY(int x, int y)
	{
		lastCrossRefParamLocation.X += x;
		lastCrossRefParamLocation.Y += y;
		base.MoveByXY(x, y);
	}
}
