/*
 * Defines the ComponentResourceKey objects that theme dictionaries use as keys for CoDesigner
 * brushes. Each key's resource id is its own field name, the same name CoDesignerDynamicResource
 * looks up by reflection to fetch the brush.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Melnotro.Controls.Wpf.Resources;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews.Resources;

/// <summary>
/// The static class to provide resource keys for CoDesigner.
/// </summary>
public static class CoDesignerResourceKeys
{
    public static readonly ComponentResourceKey SecondaryForegroundKey = new ComponentResourceKey(typeof(CoDesignerResourceKeys), nameof(SecondaryForegroundKey));

    public static readonly ComponentResourceKey AccentActionButtonInnerBorderKey = new ComponentResourceKey(typeof(CoDesignerResourceKeys), nameof(AccentActionButtonInnerBorderKey));

    public static readonly ComponentResourceKey AccentActionButtonBorderKey = new ComponentResourceKey(typeof(CoDesignerResourceKeys), nameof(AccentActionButtonBorderKey));
}
