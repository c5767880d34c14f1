/*
 * Primitive defaults page for the "SystemDesigner" server. GetPage first runs LoadLibraries, which
 * looks up the property provider for the "SdDoc" document kind. The tools panel is hidden, and one
 * behavior hides a fixed list of properties on every primitive.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.OptionsPages.Service.Behaviors;
using Melnotro.OptionsPages.Service.Extensions;
using Melnotro.OptionsPages.Service.Interfaces;
using DXP;
using RT_ClientServerInterface;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;

/// <summary>
/// No state adapter is passed, so the inherited SetInitialState and ApplyChanges do nothing.
/// </summary>
public class PrimitiveDefaultsOptionsSystemDesignProvider(IPrimitiveDefaultsOptionsPageService primitiveDefaultsOptionsPageService, IPropertyProviderManager propertyProviderManager) : PrimitiveDefaultsProvider
    ("SystemDesigner", "PrimitiveDefaults", primitiveDefaultsOptionsPageService,
        helpTopicName: "SDOptionsForm_DefaultPrimitives")
{
    private const string SDDoc = "SdDoc";

    /// <summary>
    /// Called by the base GetPage before the options view is requested.
    /// </summary>
    protected override void LoadLibraries()
    {
        propertyProviderManager.GetProviderByDocumentKind(SDDoc);
    }

    /// <summary>
    /// Overrides the base default of true.
    /// </summary>
    public override bool IsToolsPanelVisible => false;

    public override IEnumerable<IBehavior> GetBehaviors(BaseViewModel viewModel)
    {
        // The single description has no primitive key, so it uses the empty key. Every listed name
        // is therefore hidden whatever the view model's Title, and no exclusions are given.
        yield return new BaseHidePropertyGroupBehavior(viewModel,
            [new([
            "Source", "SourceType", "Board",
            "FunctionalBlocks", "ConnectionNets", "ConnectionEntries",
            "NumberOfConnections", "ModuleTitlePositionDesc", "DesignatorPositionDesc",
            "Parameters", "Entries", "Width",
            "Height", "NumberOfPins", "MatedParts", "Addresses",
            "EntryNumber", "StartPointX", "StartPointY",
            "EndPointX", "EndPointY", "CenterPointX",
            "CenterPointY", "Rotation", "Radius",
            "Text", "StartAngle", "EndAngle",
            "Segments", "Geometry", "LinkedComponents",
            "VaultGUID"
            ])
            ]);
    }
}
