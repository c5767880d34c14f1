using System.Windows.Input;

namespace Melnotro.SupplyChain.Views
{
    /// <summary>
    /// Параметры для кнопок с меню для работы с мпн
    /// <para>для NavigatableHeader</para>
    /// </summary>
    public class NavigateOption
	{

        /// <summary>
        /// The overview URL is stored as NavigateUrl. Every value is set here and cannot change
        /// afterwards.
        /// </summary>
        public NavigateOption(string displayString, string overviewUrl, ICommand navigateCommand)
        {
            DisplayString = displayString;
            NavigateUrl = overviewUrl;
            NavigateCommand = navigateCommand;
        }

        public ICommand NavigateCommand { get; }
        public string NavigateUrl { get; }
        public string DisplayString { get; }
	}
}
