/*
 * Base class for object classes that can be owned by several directives and defined by several
 * parameters. It keeps two duplicate-free lists in the order items were added and exposes both
 * only as read-only views.
 */
using Melnotro.Sch.SignalCreator.Model;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Adapters;

public abstract class DirectiveOwnedObjectClassAdapter : ObjectClassAdapter
{
    public IReadOnlyList<NetItemDirectiveAdapter> OwnerDirectives
    {
        get => ownerDirectives;
    }

    public IReadOnlyList<string> DefiningParametersUniqueIds
    {
        get => definingParametersUniqueIds;
    }

    private readonly List<NetItemDirectiveAdapter> ownerDirectives = [];
    private readonly List<string> definingParametersUniqueIds = [];

    protected DirectiveOwnedObjectClassAdapter(Layer3Id id, string name, DocumentFlattenedAdapter ownerDocument, bool isSchematicLessAdapter)
        : base(id, name, ownerDocument, isSchematicLessAdapter)
    {
    }

    /// <summary>
    /// Duplicates are detected with Contains under default equality, which is a linear scan over
    /// the list.
    /// </summary>
    public void AddOwnerDirective(NetItemDirectiveAdapter ownerDirective)
    {
        if (!ownerDirectives.Contains(ownerDirective))
        {
            ownerDirectives.Add(ownerDirective);
        }
    }

    /// <summary>
    /// Null or empty ids are ignored. Duplicates are skipped using the default string comparison,
    /// which is ordinal and case-sensitive.
    /// </summary>
    public void AddDefiningParameterUniqueId(string definingParameterUniqueId)
    {
        if(string.IsNullOrEmpty(definingParameterUniqueId))
        {
            return;
        }

        if (!definingParametersUniqueIds.Contains(definingParameterUniqueId))
        {
            definingParametersUniqueIds.Add(definingParameterUniqueId);
        }
    }
}
