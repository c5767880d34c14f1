using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DirectivesImporter;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.SchIntegrations.DirectivesImport;

/// <summary>
/// One step of a directives import that SchRuleImporterService collects from the schematic and
/// then applies: the scopes it adds to and removes from a class or pair, and the directive
/// constraints that come with it.
/// </summary>
public abstract class DirectiveImportActionBase : IDirectiveImportAction
{
    public abstract string ScopeDescription { get; }

    public abstract ScopeType ScopeType { get; }

    public abstract bool IsClass { get; }

    public IReadOnlyCollection<IScopeData> SubScopesToAdd { get; set; } = new List<IScopeData>();

    public IReadOnlyCollection<IScopeData> SubScopesToRemove { get; set; } = new List<IScopeData>();

    public IReadOnlyCollection<ISchConstraint> Constraints { get; set; } = new List<ISchConstraint>();
}

/// <summary>
/// An action made from a schematic net, net class, differential pair or pair class: its kind and
/// name give the scope type, the class flag and the description.
/// </summary>
public abstract class AddOrUpdateDirectiveImportActionBase : DirectiveImportActionBase
{
    protected AddOrUpdateDirectiveImportActionBase(ISchConstraintObject schConstraintObject)
    {
        SchConstraintObject = schConstraintObject;
    }

    public ISchConstraintObject SchConstraintObject { get; }

    public override string ScopeDescription => SchConstraintObject?.GetName() ?? string.Empty;

    public override ScopeType ScopeType => SchConstraintObject switch
    {
        ISchConstraintNetClass => ScopeType.NetClass,
        ISchConstraintNet => ScopeType.Net,
        ISchConstraintDifferentialPairClass => ScopeType.DifferentialPair,
        ISchConstraintDifferentialPair => ScopeType.DifferentialPair,
        _ => ScopeType.Unknown
    };

    public override bool IsClass =>
        SchConstraintObject is ISchConstraintNetClass or ISchConstraintDifferentialPairClass;
}

/// <summary>A schematic object the document has no scope for yet.</summary>
public class AddDirectiveImportAction : AddOrUpdateDirectiveImportActionBase
{
    public AddDirectiveImportAction(ISchConstraintObject schConstraintObject)
        : base(schConstraintObject)
    {
    }
}

/// <summary>A schematic object already imported as BaseScope, whose members or name changed.</summary>
public class UpdateDirectiveImportAction : AddOrUpdateDirectiveImportActionBase
{
    public UpdateDirectiveImportAction(ISchConstraintObject schConstraintObject)
        : base(schConstraintObject)
    {
    }

    public IScopeData BaseScope { get; set; }
}

/// <summary>
/// A scope that came from directives no longer in the schematic; its type, class flag and name
/// are those of the scope.
/// </summary>
public class RemoveDirectiveImportAction : DirectiveImportActionBase
{
    public IScopeData BaseScope { get; set; }

    public override string ScopeDescription => BaseScope?.Name ?? string.Empty;

    public override ScopeType ScopeType => BaseScope?.ScopeType ?? ScopeType.Unknown;

    public override bool IsClass => BaseScope?.IsClass ?? false;
}
