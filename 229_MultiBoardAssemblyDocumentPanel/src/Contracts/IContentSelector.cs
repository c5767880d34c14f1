/*
 * Contract for choosing content for a view. It works with a ContentPresenter, exposes a panel
 * identifier, and supports a promotion on/off switch and an explicit trigger.
 */
using System.Windows.Controls;

namespace MultiBoardAssembly.DocumentPanel.Contracts
{
    public interface IContentSelector
    {
        string PanelId { get; }
        void SetPresenter(ContentPresenter contentPresenter);
        void SetPromotionActive(bool isActive);
        object SelectContent(object view);

        void TriggerSelector();
    }
}
