/*
 * Directive graphical object whose only extra state is a text string held in a field here. The
 * text defaults to empty and is copied to clones. SetFromParameters also reads the S entry into
 * the text.
 */
using Melnotro.Sch.DataModel.Objects;
using System.Collections.Generic;
using Melnotro.Edp.Classes.StringParameters;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects;

public class SchDirective : SchGraphicalObject, ISch_Directive, ISch_GraphicalObject, ISch_BasicContainer, SCHInterfaces.IDirective, SCHInterfaces.IGraphicalObject, SCHInterfaces.IBasicContainer
{
	private string text = string.Empty;

	protected SchDirective(SchDataDirective dataObject)
		: base(dataObject)
	{
	}

	public static SchDirective Create(SchDataDirective dataObject)
	{
		return new SchDirective(dataObject);
	}

	protected override SchBasicContainer CreateInstance(object dataObject)
	{
		return Create(dataObject as SchDataDirective);
	}

	protected override void CopyFieldsTo(SchBasicContainer container)
	{
		base.CopyFieldsTo(container);
		if (container is SchDirective schDirective)
		{
			schDirective.SetState_Text(text);
		}
	}

	protected override bool SetFromParameters(Dictionary<string, string> parameters)
	{
		// The non-short-circuit | runs both the base handling and the S lookup, and returns true
		// if either returns true.
		return base.SetFromParameters(parameters) | ParameterUtils.Process(parameters, "S", SetState_Text);
	}

	public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
	{
		base.SetState_Default(unit, isNewObject, byDataObject);
		text = string.Empty;
	}

	public override void SetState_Text(string text)
	{
		// A null text is stored as empty, so GetState_Text never returns null.
		this.text = text ?? string.Empty;
	}

	public override string GetState_Text()
	{
		return text;
	}
}
