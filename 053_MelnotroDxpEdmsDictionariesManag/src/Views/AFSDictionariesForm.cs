using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Melnotro.Controls.Wpf.Themes;
using Melnotro.Dxp.Edms.DictionariesManager.ViewModels;
using DXP;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.DictionariesManager.Views
{
    /// <summary>
    /// The dictionaries' preferences page: the page's view model, shown through its template
    /// (Views/Templates.xaml), in a WPF host; the page holds no options of its own.
    /// </summary>
    public class AFSDictionariesForm : OptionsForm
    {
        private readonly AFSDictionariesViewModel viewModel;

        public AFSDictionariesForm(IEDMS_DictionariesManager dictionariesManager)
        {
            viewModel = new AFSDictionariesViewModel(dictionariesManager);
            var content = new ContentControl { Content = viewModel };
            content.Resources.MergedDictionaries.Add(ThemeManager.CurrentThemeResources);
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = content });
        }

        public override bool GetModified()
        {
            return viewModel.GetModified();
        }
    }
}
