using System.Threading;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.Helpers;

namespace ConstraintsManager.Module.DataModels.Rules;

/// <summary>
/// Base of the module's rule data: the fields every rule carries. Each rule kind derives from it
/// with a public parameterless constructor (the PCB mapper makes prototypes through Activator) and
/// names its RuleType. AutoId is a per-session counter; UniqueId is the rule's id on the board.
/// </summary>
public abstract class RuleData : IRuleData
{
    private static int lastAutoId;
    private string scopeExpressionValue;
    private string scopeExpression2Value;
    private IExpressionScopeData expressionScopeData;
    private IExpressionScopeData expressionScopeData2;

    protected RuleData()
    {
        AutoId = (uint)Interlocked.Increment(ref lastAutoId);
        IsEnabled = true;
    }

    public abstract RuleType RuleType { get; }
    public string Name { get; set; }
    public string Comment { get; set; }
    public ushort Priority { get; set; }
    public bool IsEnabled { get; set; }
    public bool IsAdvanced { get; set; }
    public bool IsBinaryRule => RuleType.IsBinaryRule();
    public uint AutoId { get; }
    public string UniqueId { get; set; }
    public uint InstanceUniqueId { get; set; }
    public string SrcBoardName { get; set; }
    public string ImportedDirective { get; set; }

    public string ScopeExpressionValue
    {
        get => scopeExpressionValue;
        set => SetScope(ref scopeExpressionValue, value);
    }

    public string ScopeExpression2Value
    {
        get => scopeExpression2Value;
        set => SetScope(ref scopeExpression2Value, value);
    }

    public IExpressionScopeData ExpressionScopeData
    {
        get => expressionScopeData;
        set => SetScope(ref expressionScopeData, value);
    }

    public IExpressionScopeData ExpressionScopeData2
    {
        get => expressionScopeData2;
        set => SetScope(ref expressionScopeData2, value);
    }

    public event EventHandler ScopeExpressionChanged;

    /// <summary>
    /// A rule read back from the board keeps the id it already has.
    /// </summary>
    public void SetUniqueIdIfEmpty(string uniqueId)
    {
        if (string.IsNullOrEmpty(UniqueId))
        {
            UniqueId = uniqueId;
        }
    }

    public override string ToString() => Name;

    private void SetScope<T>(ref T field, T value)
    {
        if (Equals(field, value))
        {
            return;
        }
        field = value;
        ScopeExpressionChanged?.Invoke(this, EventArgs.Empty);
    }
}
