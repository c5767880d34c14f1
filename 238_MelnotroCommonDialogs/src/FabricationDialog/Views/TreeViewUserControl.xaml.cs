using System.Windows;

namespace Melnotro.Common.Dialogs.FabricationDialog.Views
{
    public partial class TreeViewUserControl : ResourceDictionary
    {
    }
}
