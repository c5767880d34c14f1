/*
 * `IsNet` accepts `Net` and `NetClass`, and `IsNetBaseObject` accepts `NetClass` and `XNet`, so
 * `NetClass` passes both checks.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.Helpers;

public static class ScopeTypeHelper
{
	public static bool IsNet(this ScopeType scopeType)
	{
		return scopeType == ScopeType.Net || scopeType == ScopeType.NetClass;
	}

	public static bool IsNetBaseObject(this ScopeType scopeType)
	{
		return scopeType == ScopeType.NetClass || scopeType == ScopeType.XNet;
	}
}
