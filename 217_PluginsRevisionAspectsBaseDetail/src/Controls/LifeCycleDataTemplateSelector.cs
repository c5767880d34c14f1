using System.Windows;
using System.Windows.Controls;
using Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Classes;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Controls;

/// <summary>
/// Select DataTemplate, used to show Revision's Prototypes if revisioning is level-based, else to show Revision State.
/// </summary>
public class LifeCycleDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate ModelPrototypeTemplate { get; set; }

    public DataTemplate ModelRevisionGroupTemplate { get; set; }

    /// <summary>
    /// With a three-level scheme, a group shows its prototypes. Every other item, including
    /// anything that is not a RevisionGroup, uses the revision group template.
    /// </summary>
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        var revisionGroup = item as RevisionGroup;
        return revisionGroup != null &&
               revisionGroup.ReleasedItem.RevisionScheme.SchemeDepth == RevisionDepth.RevisionDepthThree
            ? ModelPrototypeTemplate
            : ModelRevisionGroupTemplate;
    }
}
