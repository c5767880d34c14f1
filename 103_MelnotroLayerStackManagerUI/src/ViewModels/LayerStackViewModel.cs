/*
 * Wraps one layer stack, or a stack template, for a document view: it takes its id from the source
 * stack and refreshes its name and display name on each update from source. The display name comes
 * from the document's stackup info service and falls back to the stack's own name.
 */
using System;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// A layer stack (or stack template) in a document's lists of stacks: its id and the names it is
/// shown under, read from the source stack.
/// </summary>
public class LayerStackViewModel : DocumentViewChildViewModelBase
{
    public const string CViewId = "LayerStack";

    private string name;
    private string displayName;

    public LayerStackViewModel(DocumentViewModelBase parentViewModel, ILayerStack stack, bool isTemplate)
        : base(parentViewModel)
    {
        SourceStack = stack;
        IsTemplate = isTemplate;
    }

    /// <summary>
    /// Same as the constructor above, for stacks owned by another child view model rather than
    /// directly by the document view model.
    /// </summary>
    public LayerStackViewModel(DocumentViewChildViewModelBase parentViewModel, ILayerStack stack, bool isTemplate)
        : base(parentViewModel)
    {
        SourceStack = stack;
        IsTemplate = isTemplate;
    }

    /// <summary>
    /// A null id gives "LayerStack.(Null)" and any other id gives "LayerStack." followed by the
    /// Guid. ViewId always passes a non-null Id, so it always takes the second form.
    /// </summary>
    public static string GetViewId(Guid? stackId) => stackId == null ? $"{CViewId}.(Null)" : $"{CViewId}.{stackId}";

    public override string ViewId => GetViewId(Id);

    public ILayerStack SourceStack { get; }

    public bool IsTemplate { get; }

    public Guid Id => SourceStack.Id;

    public string Name { get => name; private set => SetAndNotify(ref name, value); }

    public string DisplayName { get => displayName; private set => SetAndNotify(ref displayName, value); }

    public override string ToString() => DisplayName ?? Name;

    protected override void UpdateFromSourceCore(bool initializing)
    {
        base.UpdateFromSourceCore(initializing);
        Name = SourceStack.Name;
        // Uses the stack's own name when there is no stackup info service or when the service
        // returns null.
        DisplayName = Document.StackupInfoService?.GetLayerStackDisplayName(SourceStack.Id, IsTemplate) ?? SourceStack.Name;
    }
}
