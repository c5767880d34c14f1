/*
 * A view model that mirrors one branch-section stack for the board editor UI and writes user edits
 * back to it. UpdateFromSourceCore copies the source stack's values into the properties inside
 * NewUpdateFromSourceScope. It then looks up the referenced layer stack in the document stackup to
 * fill in the name, template, layer count and the Layers collection. Setters hand changes to one
 * of three callbacks, which call the board editor to update either the branch section stack, the
 * stack name or the sub-stack template. Validation results are taken from the document's
 * annotations for the same source object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.LayerStackManager.Services;
using Melnotro.MaterialLibrary.Abstractions.Models;

namespace Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels;

public class BranchSectionStackViewModel
    : DocumentViewChildViewModelBase,
        IBranchSectionStackData
{
    /// <summary>
    /// Prefix used by GetViewId to build view identifiers.
    /// </summary>
    public const string CViewId = "BranchSectionStack";

    private readonly BranchSectionViewModel parentSection;
    private LayerId? parentLayerId;
    private LayerId? layerId;
    private int layersLength;
    private Guid? layerStackId;
    private Guid? templateId;
    private string? stackName;
    private string? description;
    private MaterialUsage materialUsage;
    private SubStackSource source;
    private bool isLeftIntrusionsLinked;
    private LengthValue intrusionLeftBottom;
    private LengthValue intrusionLeftTop;
    private bool isRightIntrusionsLinked;
    private LengthValue intrusionRightBottom;
    private LengthValue intrusionRightTop;

    /// <summary>
    /// For a null id this gives "BranchSectionStack.(Null)"; for a Guid g it gives
    /// "BranchSectionStack." followed by g.
    /// </summary>
    public static string GetViewId(Guid? stackId) =>
        stackId == null ? $"{CViewId}.(Null)" : $"{CViewId}.{stackId}";

    public ObservableCollection<LayerSectionViewModel> Layers { get; } = [];

    public BranchSectionStackViewModel(BranchSectionViewModel parentViewModel,
        IBranchSectionStack stack)
        : base(parentViewModel)
    {
        SourceBranchSectionStack = stack;
        parentSection = parentViewModel;
        // ExternalValidateCore asks the document for annotations on SourceBranchSectionStack, so
        // the validation target is set to that same object.
        ValidationManager.ExternalValidationTarget = SourceBranchSectionStack;
    }

    public IBoardEditor? BoardEditor => Document.DocumentServices?.BoardEditor;
    public IBranchSectionStack SourceBranchSectionStack { get; }
    public Guid Id => SourceBranchSectionStack.Id;
    public BranchSectionStackId BranchSectionStackId => SourceBranchSectionStack.BranchSectionStackId;
    public IBranchSectionData ParentSection => parentSection;

    public LayerId? ParentLayerId
    {
        get => parentLayerId;
        set => SetAndNotify(ref parentLayerId, value, UpdateSourceBranchSectionStack);
    }

    public LayerId? LayerId
    {
        get => layerId;
        set => SetAndNotify(ref layerId, value, UpdateSourceBranchSectionStack);
    }

    /// <summary>
    /// LayersLength and LayerStackId pass no update callback, and this class only assigns them
    /// while copying from the source.
    /// </summary>
    public int LayersLength
    {
        get => layersLength;
        set => SetAndNotify(ref layersLength, value);
    }

    public Guid? LayerStackId
    {
        get => layerStackId;
        set => SetAndNotify(ref layerStackId, value);
    }

    /// <summary>
    /// A template change goes through UpdateSourceBranchSectionLayerStack, which may also reset the
    /// document's selected stack.
    /// </summary>
    public Guid? TemplateId
    {
        get => templateId;
        set => SetAndNotify(ref templateId, value, UpdateSourceBranchSectionLayerStack);
    }

    /// <summary>
    /// Renaming relies on LayerStackId and BoardEditor being non-null, because both are
    /// dereferenced with the null-forgiving operator.
    /// </summary>
    public string? StackName
    {
        get => stackName;
        set => SetAndNotify(ref stackName, value, UpdateSourceLayerStack);
    }

    public string? Description
    {
        get => description;
        set => SetAndNotify(ref description, value, UpdateSourceBranchSectionStack);
    }

    public MaterialUsage MaterialUsage
    {
        get => materialUsage;
        set => SetAndNotify(ref materialUsage, value, UpdateSourceBranchSectionStack);
    }

    public SubStackSource Source
    {
        get => source;
        set => SetAndNotify(ref source, value, UpdateSourceBranchSectionStack);
    }

    public bool IsLeftIntrusionsLinked
    {
        get => isLeftIntrusionsLinked;
        set => SetAndNotify(ref isLeftIntrusionsLinked, value, UpdateSourceBranchSectionStack);
    }

    /// <summary>
    /// When MaterialUsage is None the getter reports zero, but the stored field is kept. Switching
    /// usage back therefore shows the earlier value again, and the setter still stores whatever it
    /// receives.
    /// </summary>
    public LengthValue IntrusionLeftBottom
    {
        get => materialUsage != MaterialUsage.None ? intrusionLeftBottom : LengthValue.Zero;
        set => SetAndNotify(ref intrusionLeftBottom, value, UpdateSourceBranchSectionStack);
    }

    public LengthValue IntrusionLeftTop
    {
        get => materialUsage != MaterialUsage.None ? intrusionLeftTop : LengthValue.Zero;
        set => SetAndNotify(ref intrusionLeftTop, value, UpdateSourceBranchSectionStack);
    }

    public bool IsRightIntrusionsLinked
    {
        get => isRightIntrusionsLinked;
        set => SetAndNotify(ref isRightIntrusionsLinked, value, UpdateSourceBranchSectionStack);
    }

    public LengthValue IntrusionRightBottom
    {
        get => materialUsage != MaterialUsage.None ? intrusionRightBottom : LengthValue.Zero;
        set => SetAndNotify(ref intrusionRightBottom, value, UpdateSourceBranchSectionStack);
    }

    public LengthValue IntrusionRightTop
    {
        get => materialUsage != MaterialUsage.None ? intrusionRightTop : LengthValue.Zero;
        set => SetAndNotify(ref intrusionRightTop, value, UpdateSourceBranchSectionStack);
    }

    /// <summary>
    /// This reads the getters rather than the fields, so it is false whenever MaterialUsage is
    /// None, whatever intrusions are stored.
    /// </summary>
    public bool HasIntrusion =>
        IntrusionLeftBottom.Value > 0 ||
        IntrusionLeftTop.Value > 0 ||
        IntrusionRightBottom.Value > 0 ||
        IntrusionRightTop.Value > 0;

    /// <summary>
    /// This is false when Layers is empty.
    /// </summary>
    public bool IsOverlapped
    {
        get { return Layers.Any(x => x.IsOverlapped); }
    }

    protected override void UpdateFromSourceCore(bool initializing)
    {
        base.UpdateFromSourceCore(initializing);
        // The base update runs first, and only then does this guard skip the stack-specific copy.
        if (SourceBranchSectionStack == null)
        {
            return;
        }

        UpdateLayerStackSectionPropertiesFromSource();
    }

    private void UpdateLayerStackSectionPropertiesFromSource()
    {
        using (NewUpdateFromSourceScope())
        {
            Description = SourceBranchSectionStack.Description;
            // MaterialUsage is set before the intrusion properties are copied, because the
            // intrusion getters depend on it.
            MaterialUsage = SourceBranchSectionStack.MaterialUsage;

            IsRightIntrusionsLinked = SourceBranchSectionStack.IsRightIntrusionsLinked;
            IsLeftIntrusionsLinked = SourceBranchSectionStack.IsLeftIntrusionsLinked;
            IntrusionLeftBottom = SourceBranchSectionStack.IntrusionLeftBottom;
            IntrusionLeftTop = SourceBranchSectionStack.IntrusionLeftTop;
            IntrusionRightBottom = SourceBranchSectionStack.IntrusionRightBottom;
            IntrusionRightTop = SourceBranchSectionStack.IntrusionRightTop;
            Source = SourceBranchSectionStack.Source;
            LayerStackId = SourceBranchSectionStack.LayerStackId;
            LayerId = SourceBranchSectionStack.LayerId;
            ParentLayerId = SourceBranchSectionStack.ParentLayerId;

            // If there is no LayerStackId, or the stackup does not hold that stack, StackName,
            // TemplateId, LayersLength and Layers keep their previous values.
            if (LayerStackId != null)
            {
                if (Document.Stackup.Stacks.ContainsKey(LayerStackId.Value))
                {
                    var layerStack = Document.Stackup.Stacks.GetByKey(LayerStackId.Value);
                    // In rigid-flex 2 documents only enabled layers are listed and counted, so 5
                    // layers with 2 disabled give LayersLength 3. A null Layers list gives an
                    // empty list and a count of 0.
                    var layersList = Document.IsRigidFlex2
                        ? layerStack.Layers?.Where(x => x.IsEnabled).ToList() ?? []
                        : layerStack.Layers?.ToList() ?? [];
                    ILayerStack? template = null;
                    if (layerStack.TemplateId.HasValue)
                    {
                        template = Document.Stackup.StackTemplates.Dictionary.GetOrDefault(
                            layerStack.TemplateId.Value);
                    }

                    // A template name found in StackTemplates wins. If TemplateId is unset or not
                    // found, GetOrDefault leaves template null and the stack's own name is used.
                    StackName = template?.Name ?? layerStack.Name;
                    TemplateId = layerStack.TemplateId;
                    LayersLength = layersList.Count;

                    // Existing layer view models are matched to source layers by LayerId. The
                    // factory runs only for source layers that have no match.
                    Layers.SynchronizeVMWith(
                        layersList,
                        (src, dst) => src.LayerId == dst.LayerId,
                        src =>
                        {
                            var layer = new LayerSectionViewModel(this, src);
                            if (Document.IsRigidFlex2)
                            {
                                // The size ratio is computed from the stackup only in rigid-flex 2
                                // documents. Otherwise it is left as the view model sets it.
                                layer.SizeRation = Implementation.DocumentServices.BoardBranchService.GetLayerRatio(Document.Stackup, src);
                            }
                            return layer;
                        });
                }
            }
        }
    }

    private void UpdateSourceLayerStack()
        => UpdateSource("Update source stack name", () =>
            BoardEditor!.UpdateSourceStackName(LayerStackId!.Value, StackName!));

    /// <summary>
    /// Sends this whole view model, as IBranchSectionStackData, to the editor together with the
    /// parent section's id.
    /// </summary>
    private void UpdateSourceBranchSectionStack() => UpdateSource("Update branch section", () =>
        BoardEditor!.UpdateBranchSectionStack(parentSection.BranchSectionId, this));

    /// <summary>
    /// The selected stack id is captured first, and the editor call replaces it with the id it
    /// returns. Afterwards the document selection is set to that id if it differs. If the update
    /// lambda does not run, the captured value is still in originalId, so the earlier selection is
    /// restored.
    /// </summary>
    private void UpdateSourceBranchSectionLayerStack()
    {
        var originalId = DocumentViewModel.SelectedStackId;

        UpdateSource("Update substack for branch section", () =>
            originalId = BoardEditor!.UpdateBranchSectionStackSubStack(
                parentSection.BranchSectionId,
                TemplateId,
                this));

        if (DocumentViewModel.SelectedStackId != originalId)
        {
            DocumentViewModel.SelectedStackId = originalId;
        }
    }

    /// <summary>
    /// Builds a fresh result from the document's validation context and the annotations recorded
    /// for the source stack.
    /// </summary>
    protected override Melnotro.Infrastructure.Validation.IValidationResult ExternalValidateCore()
    {
        return new Melnotro.Infrastructure.Validation.ValidationResult(
            Document.ValidationResult.ValidationContext,
            Document.ValidationResult.GetAnnotationsForTarget(SourceBranchSectionStack)
        );
    }
}
