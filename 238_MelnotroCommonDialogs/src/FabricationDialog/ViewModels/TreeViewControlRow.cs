using System.Collections.Generic;
using Melnotro.Controls.Wpf;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>One row of a tree view control: a cell per column and the object it stands for.</summary>
    public class TreeViewControlRow : NotifyPropertyChangedBase
    {
        private List<TreeViewControlCell> values;
        private object tag;

        public TreeViewControlRow()
        {
        }

        public List<TreeViewControlCell> Values
        {
            get => values;
            set => Set(ref values, value);
        }

        public object Tag
        {
            get => tag;
            set => Set(ref tag, value);
        }
    }
}
