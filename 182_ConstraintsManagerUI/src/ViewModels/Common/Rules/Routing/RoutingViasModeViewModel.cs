namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

/// <summary>
/// A via mode offered in the mode chooser, with its caption and whether it can be chosen.
/// </summary>
public sealed class RoutingViasModeViewModel
{
    public RoutingViasModeViewModel(RoutingViasMode viasMode, string name, bool isEnabled)
    {
        ViasMode = viasMode;
        Name = name;
        IsEnabled = isEnabled;
    }

    public RoutingViasMode ViasMode { get; }

    public string Name { get; }

    public bool IsEnabled { get; }

    public override string ToString() => Name;
}
