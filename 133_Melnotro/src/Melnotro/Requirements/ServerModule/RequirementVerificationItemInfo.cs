using System;
using Melnotro.Requirements.Contracts.Models;
using Rt_Comments.Interfaces;

namespace Melnotro.Requirements.ServerModule;

internal class RequirementVerificationItemInfo : IRequirementVerificationItemInfo
{
	private RequirementVerificationItemModel model;

	private RequirementVerificationItemInfo()
	{
	}

	/// <summary>
	/// Wraps the given model, and SetStatus writes straight into it.
	/// </summary>
	public static RequirementVerificationItemInfo Create(RequirementVerificationItemModel verificationItemModel)
	{
		return new RequirementVerificationItemInfo
		{
			model = verificationItemModel
		};
	}

	public string GetId()
	{
		return model.Id.ToString();
	}

	/// <summary>
	/// Null, not an empty string, when there is no last run.
	/// </summary>
	public string GetLastRunId()
	{
		Guid? lastItemRunId = model.LastItemRunId;
		if (!lastItemRunId.HasValue)
		{
			return null;
		}
		return lastItemRunId.Value.ToString();
	}

	public string GetName()
	{
		return model.Name;
	}

	public TRequirementVerificationStatus GetStatus()
	{
		return model.Status;
	}

	/// <summary>
	/// Lets SetVerificationStatus hand the underlying model to the provider.
	/// </summary>
	public RequirementVerificationItemModel GetModel()
	{
		return model;
	}

	public void SetStatus(TRequirementVerificationStatus argStatus)
	{
		model.Status = argStatus;
	}
}
