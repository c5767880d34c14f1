/*
 * Chooses the WPF template for each message-history item. A RevisionItemVM is split on IsMe: false
 * gets MessageHistoryDefaultTemplate, and any other value gets MyMessageHistoryDefaultTemplate.
 */
using Melnotro.Designer.Mechatronic.UI2.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Designer.Mechatronic.UI2.Views
{
    public class MessageHistoryTemplateSelector :  DataTemplateSelector
    {
        public DataTemplate MessageHistoryDefaultTemplate { get; set; }
        public DataTemplate MyMessageHistoryDefaultTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is RevisionItemVM message)
            {
                if (message.IsMe == false)
                    return MessageHistoryDefaultTemplate;
                else
                    return MyMessageHistoryDefaultTemplate;
            }

            // Items of any other type, null included, fall back to the default template.
            return MessageHistoryDefaultTemplate;
        }
    }

}
