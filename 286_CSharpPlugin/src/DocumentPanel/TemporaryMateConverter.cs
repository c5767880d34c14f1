/*
 * A one-way binding converter. It returns true when the bound tree node is a mating pair whose
 * name ends with MatingPair.TemporaryMateCaption, and false otherwise.
 */
namespace CSharpPlugin.DocumentPanel
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using CSharpPlugin.Export.TreeViewPanel;
    using CSharpPlugin.Parts.Matings;

    internal class TemporaryMateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a non-null DocumentTreeItemBase, because its data item is
            // read right after the as cast.
            var vm = value as DocumentTreeItemBase;
            if (vm.TreeDataModelItem.NodeType == TreeViewPanelItem.Type.MatingPair)
            {
                if (vm.TreeDataModelItem.Name.EndsWith(MatingPair.TemporaryMateCaption))
                {
                    return true;
                }
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // DoNothing tells the binding to leave the source unchanged.
            return Binding.DoNothing;
        }
    }
}
