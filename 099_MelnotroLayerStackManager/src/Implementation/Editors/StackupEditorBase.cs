/*
 * Gives stackup editors a shared validate-then-apply flow for whole-stackup updates and symmetry
 * changes, each run inside one editor scope that is completed only after success. Subclasses
 * extend ValidateUpdateStackupOperation and UpdateStackupOperation.
 */
using System;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Editors;

public abstract class StackupEditorBase : StackupEntityEditorBase, IStackupEditorInternal
{
    public StackupEditorBase(IStackupDocumentInternal document) : base(document)
    {
    }

    /// <summary>
    /// This is null when the document editor is missing or read-only, which makes validation fail.
    /// </summary>
    protected ILayerEditorInternal LayerEditor => Document.DocumentEditor?.LayerEditor;

    public bool CanUpdateStackup(IStackupData stackupData)
    {
        // Checks against the document's current stackup without opening a scope.
        return ValidateUpdateStackupOperation(Document.Stackup, stackupData) == null;
    }

    public void UpdateStackup(IStackupData stackupData)
    {
        using var editorScope = base.BeginEditorScope();

        var error = ValidateUpdateStackupOperation(editorScope.Stackup, stackupData);
        if (error != null)
        {
            // Throwing skips Complete, so the scope ends without committing.
            throw new Exception(error);
        }

        UpdateStackupOperation(editorScope, stackupData);

        editorScope.Complete();
    }

    /// <summary>
    /// Returns null when the operation is allowed and an error message otherwise; overrides add
    /// their own checks.
    /// </summary>
    protected virtual string ValidateUpdateStackupOperation(IStackup stackup, IStackupData stackupData)
    {
        if (LayerEditor == null)
        {
            return "Layer editor is not available";
        }

        return null;
    }

    protected virtual void UpdateStackupOperation(DataSource.IEditorScope editorScope, IStackupData stackupData)
    {
        editorScope.StackupDataModel.UpdateStackup(stackupData);
    }

    public void MakeStackupSymmetric(IStackupData stackupData, MakeStackupSymmetricOptions selectedOption)
    {
        using var editorScope = base.BeginEditorScope();

        // Reuses the update validation before the chosen symmetry option is applied to the data
        // model.
        var error = ValidateUpdateStackupOperation(editorScope.Stackup, stackupData);
        if (error != null)
        {
            throw new Exception(error);
        }

        editorScope.StackupDataModel.MakeStackupSymmetric(selectedOption);

        editorScope.Complete();
    }
}
