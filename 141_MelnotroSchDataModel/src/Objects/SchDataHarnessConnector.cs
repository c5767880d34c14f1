/*
 * A harness connector is a rectangular entry container that owns a connector-type text object and
 * stores a primary connection position and a side. The type object is listed as an extra field
 * object after the base ones. CopyFieldsTo copies the position and side but not the type object.
 * Defaults put the connector on the right side with a small line width and the harness border and
 * area colours from the colour preferences.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using EDP;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataHarnessConnector : SchDataRectangularEntryContainer, ISchDataHarnessConnector
{
	private ISchDataHarnessConnectorType connectorType;

	private int primaryConnectionPosition;

	private TLeftRightSide side;

	public SchDataHarnessConnector(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
		// Created with a null owner. SchDataHarnessConnectorType.UpdateOwner may later replace it
		// with a loaded instance.
		connectorType = new SchDataHarnessConnectorType(null, TObjectId.eHarnessConnectorLabel);
	}

	public ISchDataHarnessConnectorType GetConnectorType()
	{
		return connectorType;
	}

	public int GetPrimaryConnectionPosition()
	{
		return primaryConnectionPosition;
	}

	public TLeftRightSide GetSide()
	{
		return side;
	}

	public void SetConnectorType(ISchDataHarnessConnectorType argValue)
	{
		connectorType = argValue;
	}

	public void SetPrimaryConnectionPosition(int argValue)
	{
		primaryConnectionPosition = argValue;
	}

	public void SetSide(TLeftRightSide argValue)
	{
		side = argValue;
	}

	public override IEnumerable<ISchDataObject> GetFieldObjects()
	{
		foreach (ISchDataObject fieldObject in base.GetFieldObjects())
		{
			yield return fieldObject;
		}
		// Yielded last, after every base field object.
		yield return connectorType;
	}

	public override void CopyFieldsTo(ISchDataObject argDataObject)
	{
		base.CopyFieldsTo(argDataObject);
		// The connector type is not copied, so the target keeps its own type object.
		if (argDataObject is ISchDataHarnessConnector schDataHarnessConnector)
		{
			schDataHarnessConnector.SetPrimaryConnectionPosition(primaryConnectionPosition);
			schDataHarnessConnector.SetSide(side);
		}
	}

	public override void SetDefault(TUnitSystem argUnit)
	{
		base.SetDefault(argUnit);
		side = TLeftRightSide.eRightSide;
		SetLineWidth(TSize.eSmall);
		SetColor(SchDataColorPreferences.Instance.GetHarness());
		SetAreaColor(SchDataColorPreferences.Instance.GetHarnessArea());
	}
}
