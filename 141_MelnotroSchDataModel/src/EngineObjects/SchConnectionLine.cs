/*
 * Holds a connection line's extra state on top of the base line: whether it is inferred, a display
 * string, and the node type at each end. These four values live in fields of this object, and
 * SetState_Default resets them to false, empty and eNone. Marking a line inferred also switches
 * its line style, so the flag and the style change together through SetState_IsInferred.
 */
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects;

public class SchConnectionLine : SchLine, ISch_ConnectionLine, ISch_BusEntry, ISch_Line, ISch_GraphicalObject, ISch_BasicContainer, SCHInterfaces.IConnectionLine, SCHInterfaces.ISchLine, SCHInterfaces.IGraphicalObject, SCHInterfaces.IBasicContainer
{
	private bool isInferred;

	private string? displayString;

	private TConnectionNodeType connectionTypeStart;

	private TConnectionNodeType connectionTypeEnd;

	protected SchConnectionLine(SchDataConnectionLine dataObject)
		: base(dataObject)
	{
	}

	public static SchConnectionLine Create(SchDataConnectionLine dataObject)
	{
		SchConnectionLine schConnectionLine = new SchConnectionLine(dataObject);
		schConnectionLine.Init();
		return schConnectionLine;
	}

	protected override SchBasicContainer CreateInstance(object dataObject)
	{
		return Create(dataObject as SchDataConnectionLine);
	}

	public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
	{
		base.SetState_Default(unit, isNewObject, byDataObject);
		isInferred = false;
		displayString = string.Empty;
		connectionTypeStart = TConnectionNodeType.TConnectionNodeType__eNone;
		connectionTypeEnd = TConnectionNodeType.TConnectionNodeType__eNone;
	}

	public override TObjectId GetState_ObjectId()
	{
		return TObjectId.eConnectionLine;
	}

	public void SetState_ConnectionType_End(TConnectionNodeType connectionType)
	{
		connectionTypeEnd = connectionType;
	}

	public bool GetState_IsInferred()
	{
		return isInferred;
	}

	public string GetState_DisplayString()
	{
		return displayString;
	}

	public TConnectionNodeType GetState_ConnectionType_Start()
	{
		return connectionTypeStart;
	}

	public TConnectionNodeType GetState_ConnectionType_End()
	{
		return connectionTypeEnd;
	}

	public void SetState_IsInferred(bool value)
	{
		isInferred = value;
		// The style follows the flag only at this call: true gives a dotted line and false gives a
		// solid one.
		SetState_LineStyle(isInferred ? TLineStyle.eLineStyleDotted : TLineStyle.eLineStyleSolid);
	}

	public void SetState_DisplayString(string? value)
	{
		// Null is stored as empty, so after any set GetState_DisplayString returns an empty string
		// rather than null.
		displayString = value ?? string.Empty;
	}

	public void SetState_ConnectionType_Start(TConnectionNodeType connectionType)
	{
		connectionTypeStart = connectionType;
	}
}
