/*
 * Records one model change as an original and a new model, each with a description. The enabled
 * flag decides which side counts as current for Description and Exists. The Is methods classify
 * the change from that current side and the original model.
 */
using RT_Workspace;

namespace Melnotro.Sch.Base.UDM.Adapters;

public sealed class ModelChangeAdapter : IModelChange
{
	private bool enabled;

	private string modelName;

	private string newDescr;

	private IComponentImplementation newModel;

	private string origDescr;

	private IComponentImplementation origModel;

	public bool GetEnabled()
	{
		return enabled;
	}

	public string GetModelName()
	{
		return modelName;
	}

	public string GetNewDescr()
	{
		return newDescr;
	}

	public IComponentImplementation GetNewModel()
	{
		return newModel;
	}

	public string GetOrigDescr()
	{
		return origDescr;
	}

	public IComponentImplementation GetOrigModel()
	{
		return origModel;
	}

	public void SetEnabled(bool value)
	{
		enabled = value;
	}

	public void SetModelName(string value)
	{
		modelName = value;
	}

	public void SetNewDescr(string value)
	{
		newDescr = value;
	}

	public void SetNewModel(IComponentImplementation value)
	{
		newModel = value;
	}

	public void SetOrigDescr(string value)
	{
		origDescr = value;
	}

	public void SetOrigModel(IComponentImplementation value)
	{
		origModel = value;
	}

	public string Description()
	{
		if (!enabled)
		{
			return origDescr;
		}
		return newDescr;
	}

	public bool Exists()
	{
		if (!enabled)
		{
			return origModel != null;
		}
		return newModel != null;
	}

	/// <summary>
	/// Example: with origModel null and newModel set, an enabled change gives Exists true and IsAdd
	/// true. The same change disabled gives Exists false, so IsAdd is false and IsDisabledAdd is
	/// true instead.
	/// </summary>
	public bool IsAdd()
	{
		if (Exists())
		{
			return origModel == null;
		}
		return false;
	}

	/// <summary>
	/// True only when the change is enabled, newModel is null and origModel is set. When disabled,
	/// Exists mirrors origModel, so this returns false.
	/// </summary>
	public bool IsRemove()
	{
		if (!Exists())
		{
			return origModel != null;
		}
		return false;
	}

	public bool IsDisabledAdd()
	{
		if (!enabled)
		{
			return origModel == null && newModel != null;
		}
		return false;
	}

	public bool IsDisabledRemove()
	{
		if (!enabled)
		{
			return origModel != null && newModel == null;
		}
		return false;
	}
}
