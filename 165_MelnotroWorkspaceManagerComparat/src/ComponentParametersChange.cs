/*
 * Records one parameter change as a modification kind plus target and reference Parameter
 * wrappers. The interface getters return each wrapper's ParameterIntf, or null when that wrapper
 * is null.
 */
using DMObjectInteraction.Interfaces;
using Differences.Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class ComponentParametersChange : IComponentParametersChange
{
	private TModificationKind modificationKind;

	public Parameter TargetParameter { get; }

	public Parameter ReferenceParameter { get; }

	public ComponentParametersChange(TModificationKind aModificationKind, Parameter aTargetParameter, Parameter aReferenceParameter)
	{
		modificationKind = aModificationKind;
		TargetParameter = aTargetParameter;
		ReferenceParameter = aReferenceParameter;
	}

	public TModificationKind GetModificationKind()
	{
		return modificationKind;
	}

	public IParameter GetTargetParameter()
	{
		return TargetParameter?.ParameterIntf;
	}

	public IParameter GetReferenceParameter()
	{
		return ReferenceParameter?.ParameterIntf;
	}
}
