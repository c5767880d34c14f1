/*
 * Holds one pending model swap for a component as plain fields behind the ICurrentModelChange
 * getters and setters. IsNull reports no real change when the old and new names match ignoring
 * case. ModelName gives the new name only while the change is enabled.
 */
using RT_Workspace;

namespace Melnotro.Sch.Base.UDM.Adapters;

public sealed class CurrentModelChangeAdapter : ICurrentModelChange
{
	private bool enabled;

	private string modelType;

	private IComponentImplementation newModel;

	private string newModelName;

	private string origModelName;

	public bool GetEnabled()
	{
		return enabled;
	}

	public string GetModelType()
	{
		return modelType;
	}

	public IComponentImplementation GetNewModel()
	{
		return newModel;
	}

	public string GetNewModelName()
	{
		return newModelName;
	}

	public string GetOrigModelName()
	{
		return origModelName;
	}

	public void SetEnabled(bool value)
	{
		enabled = value;
	}

	public void SetModelType(string value)
	{
		modelType = value;
	}

	public void SetNewModel(IComponentImplementation value)
	{
		newModel = value;
	}

	public void SetNewModelName(string value)
	{
		newModelName = value;
	}

	public void SetOrigModelName(string value)
	{
		origModelName = value;
	}

	public bool IsNull()
	{
		// Compares names only, not the model objects, so "R0805" and "r0805" count as unchanged.
		return string.Equals(origModelName, newModelName, StringComparison.OrdinalIgnoreCase);
	}

	public string ModelName()
	{
		if (!enabled)
		{
			return origModelName;
		}
		return newModelName;
	}
}
