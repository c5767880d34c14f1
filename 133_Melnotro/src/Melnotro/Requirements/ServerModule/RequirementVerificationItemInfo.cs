/*
 * Wraps a RequirementVerificationItemModel for the comments interface and also exposes the wrapped
 * model itself. Status changes made through SetStatus therefore land on the same object that the
 * server module later hands to the data provider.
 */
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

	public string GetLastRunId()
	{
		string lastItemRunId = model.LastItemRunId;
		// An empty run ID is reported as null, so callers see a single "no run" value.
		if (string.IsNullOrEmpty(lastItemRunId))
		{
			return null;
		}
		return lastItemRunId;
	}

	public string GetName()
	{
		return model.Name;
	}

	public TRequirementVerificationStatus GetStatus()
	{
		// Both this cast and the one in SetStatus convert by numeric value, so
		// TRequirementVerificationStatus and VerificationStatus must keep matching values.
		return (TRequirementVerificationStatus)model.Status;
	}

	public RequirementVerificationItemModel GetModel()
	{
		return model;
	}

	public void SetStatus(TRequirementVerificationStatus argStatus)
	{
		model.Status = (VerificationStatus)argStatus;
	}
}
