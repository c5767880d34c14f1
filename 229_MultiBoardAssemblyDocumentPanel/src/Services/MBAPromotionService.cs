/*
 * Decides whether a panel shows promotion content in place of its normal view, then tells the
 * content selector to apply that choice. Promotion is active only when the system-level
 * design-view-only feature reports true.
 */
using System.ComponentModel.Composition;
using MultiBoardAssembly.DocumentPanel.Contracts;
using RT_ProductFeatureInterfaces;

namespace MultiBoardAssembly.DocumentPanel.Services;

[Export(typeof(IMBAPromotionService))]
public class MBAPromotionService : IMBAPromotionService
{
    private readonly ISystemFeatures systemFeatures;

    [ImportingConstructor]
    public MBAPromotionService([Import]ISystemFeatures systemFeatures)
    {
        this.systemFeatures = systemFeatures;
    }

    public void UpdateContentSelector(IContentSelector contentSelector)
    {
        // A null client also fails the != true test, so nothing changes before the client exists
        // and is initialized.
        if (DXP.GlobalVars.Client?.IsInitialized() != true)
            return;

        var isPromotionAvailable = true;
        var isDesignView = systemFeatures.SystemLevelDesignViewOnly();

        contentSelector.SetPromotionActive(isPromotionAvailable && isDesignView);
        contentSelector.TriggerSelector();
    }
}
