using System;
using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.Contracts;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.Contracts.DataModels;
using InteractiveProperties.Providers.CSTR.DataModel.Wrappers;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;

/// <summary>
/// The class AllRulesDataObject .
/// </summary>
public class AllRulesDataObject : BaseCstrDataObject
{
    /// <summary>
    /// Cached on first read of Expressions, so later changes to the host expressions are not
    /// reflected.
    /// </summary>
    private ICustomExpressionWrapper[] expressions;

    /// <summary>
    /// Initializes a new instance of the <see cref="AllRulesDataObject"/> class.
    /// </summary>
    public AllRulesDataObject()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AllRulesDataObject"/> class.
    /// </summary>
    /// <param name="parentObject">The  externalObject passed into </param>
    /// <param name="dataObjectHelper">The data object helper.</param>
    public AllRulesDataObject(IAllRulesEntity parentObject, IDataObjectHelper dataObjectHelper) :
        base(parentObject, dataObjectHelper)
    {
    }

    /// <summary>
    /// Gets the parant object.
    /// </summary>
    protected IAllRulesEntity ParentObject => base.ParentObject as IAllRulesEntity;

    /// <summary>
    /// Gets the object id.
    /// </summary>
    public override int ObjectId => 7;

    /// <summary>
    /// Gets the expressions.
    /// </summary>
    public ICustomExpressionWrapper[] Expressions => expressions ??= GetExpressions();

    /// <summary>
    /// Returns an empty array when there is no parent object, so callers never see null.
    /// </summary>
    private ICustomExpressionWrapper[] GetExpressions()
    {
        var list = new List<ICustomExpressionWrapper>();
        var expressions = ParentObject?.CustomExpressions ?? Array.Empty<ICustomExpressionEntity>();
        foreach (var custom in expressions)
        {
            var wrapper = new CustomExpressionWrapper(custom);
            list.Add(wrapper);
        }

        return list.ToArray();
    }

    /// <summary>
    /// Opens the custom scopes manager.
    /// </summary>
    public void OpenCustomScopesManager()
    {
        // These commands do nothing when no parent entity is attached.
        ParentObject?.OpenCustomScopesManager();
    }

    /// <summary>
    /// Import custom scopes.
    /// </summary>
    public void ImportCustomScopes()
    {
        ParentObject?.ImportCustomScopes();
    }

    /// <summary>
    /// Export custom scpes.
    /// </summary>
    public void ExportCustomScopes()
    {
        ParentObject?.ExportCustomScopes();
    }
}
