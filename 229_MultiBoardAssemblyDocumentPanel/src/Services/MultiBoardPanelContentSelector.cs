/*
 * Chooses what a panel's ContentPresenter displays: either the panel's own view or a single
 * promotion panel built in the constructor. SelectContent remembers the last view passed in.
 * TriggerSelector reapplies the current choice to the presenter. To swap content, callers set the
 * flag with SetPromotionActive and then call TriggerSelector.
 */
using System.Windows.Controls;
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.ViewModels;
using MultiBoardAssembly.DocumentPanel.Views;

namespace MultiBoardAssembly.DocumentPanel.Services;

public class MultiBoardPanelContentSelector : IContentSelector
{
    public string PanelId { get; }

    private object originalContent;
    private readonly PromotionViewPanel promotionContent;
    private readonly PromotionViewModel promotionViewModel;
    private bool isPromotionActive;

    private ContentPresenter contentPresenter;

    public MultiBoardPanelContentSelector(string panelId)
    {
        promotionViewModel = new PromotionViewModel();
        promotionContent = new PromotionViewPanel {DataContext = promotionViewModel};
        PanelId = panelId;
    }

    public void SetPresenter(ContentPresenter contentPresenter)
    {
        this.contentPresenter = contentPresenter;
    }

    public void SetPromotionActive(bool isActive)
    {
        isPromotionActive = isActive;
    }

    public object SelectContent(object view)
    {
        // The view is stored even while promotion hides it, so turning promotion off and
        // triggering again restores it.
        originalContent = view;

        if (isPromotionActive)
            return promotionContent;

        return originalContent;
    }

    public void TriggerSelector()
    {
        if (contentPresenter == null)
            return;

        contentPresenter.Content = SelectContent(originalContent);
    }
}
