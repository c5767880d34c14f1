/*
 * Picks a WPF data template for message-history items. A RevisionItemVM whose IsMe is true gets
 * MyMessageHistoryDefaultTemplate. Everything else, including other item types and null, gets
 * MessageHistoryDefaultTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Designer.Mechatronic.UI2.ViewModels;

namespace Melnotro.Designer.Mechatronic.UI2.Views
{
    public class MessageHistoryTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// If a template is left unset, SelectTemplate returns null for the items that would use
        /// it.
        /// </summary>
        public DataTemplate MessageHistoryDefaultTemplate { get; set; }
        public DataTemplate MyMessageHistoryDefaultTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var messageElementViewModel = item as RevisionItemVM;
            if (messageElementViewModel != null)
            {
                if (!messageElementViewModel.IsMe)
                {
                    return MessageHistoryDefaultTemplate;
                }
                else
                {
                    return MyMessageHistoryDefaultTemplate;
                }
            }

            return MessageHistoryDefaultTemplate;
        }
    }
}
