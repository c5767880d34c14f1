/*
 * Decides whether promotion menu items are shown for the current search context and opens a
 * learn-more page for a given promotion key. The static keys are plain strings.
 * LearnMore365Command passes its parameter to OpenLearnMore, which splits it into the two
 * arguments of DXP.Utils.OpenA365LearnMorePage.
 */
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm;
using System.Windows.Input;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public class ComponentSearchPromotionViewModel : NotifyPropertyChangedBase
    {
        private readonly ComponentSearchViewModel componentSearchViewModel;

        private bool showAdditionalPromotionMenuItems;

        public static string FiltersPanelShowMoreKey { get; } = "component-libraries?components-panel-filter";
        public static string PartChoicesShowMoreKey { get; } = "component-libraries#supplychain?components-panel-part-choices";
        public static string WhereUsedShowMoreKey { get; } = "component-libraries#whereused?components-panel-where-used";
        public static string CompareShowMoreKey { get; } = "component-libraries?components-panel-compare";
        public static string HistoryShowMoreKey { get; } = "component-libraries#history?components-panel-history";
        public static string CloneShowMoreKey { get; } = "component-libraries?components-panel-clone";

        /// <summary>
        /// Whether to show menu items related to 365 promotion
        /// </summary>
        public bool ShowAdditionalPromotionMenuItems
        {
            get => showAdditionalPromotionMenuItems;
            set => Set(ref showAdditionalPromotionMenuItems, value);
        }

        /// <summary>
        /// Static, so every instance shares one command that forwards its parameter to
        /// OpenLearnMore.
        /// </summary>
        public static ICommand LearnMore365Command { get; } = new RelayCommand<string>(OpenLearnMore);

        public ComponentSearchPromotionViewModel(ComponentSearchViewModel componentSearchViewModel)
        {
            this.componentSearchViewModel = componentSearchViewModel;
        }

        /// <summary>
        /// Requires CurrentCategoryContext and its SearchContextViewModel to be set. The items are
        /// shown only for an unmanaged context that is not a server models source, is not in
        /// find-similar mode and is in a non-models search mode; failing any one check hides them.
        /// </summary>
        public void UpdatePromotionInfo()
        {
            ShowAdditionalPromotionMenuItems = !componentSearchViewModel.CurrentCategoryContext.IsManaged &&
                                               !componentSearchViewModel.CurrentCategoryContext.SearchContextViewModel.IsServerModelsSource &&
                                               !componentSearchViewModel.CurrentCategoryContext.SearchContextViewModel.IsFindSimilarSearchMode &&
                                               componentSearchViewModel.CurrentCategoryContext.SearchContextViewModel.IsNotModelsSearchMode;
        }

        /// <summary>
        /// Example: "a?b" gives width "a" and height "b". "a?b?c" splits into three parts, so the
        /// whole string becomes width and height stays empty. A null or empty parameter passes two
        /// empty strings.
        /// </summary>
        private static void OpenLearnMore(object urlParameters)
        {
            var promotionUrl = urlParameters?.ToString();
            var width = string.Empty;
            var height = string.Empty;
            if (!string.IsNullOrEmpty(promotionUrl))
            {
                var splitPromotionUrl = promotionUrl.Split('?');
                if (splitPromotionUrl.Length == 2)
                {
                    width = splitPromotionUrl[0];
                    height = splitPromotionUrl[1];
                }
                else
                {
                    width = promotionUrl;
                }
            }
            DXP.Utils.OpenA365LearnMorePage(width, height);
        }
    }
}
