using System.Collections.Generic;
using System.Windows;
using Melnotro.Controls.Wpf;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>One row of a tree view control: a cell per column and the object it stands for.</summary>
    public class TreeViewControlRow : NotifyPropertyChangedBase
    {
        private List<TreeViewControlCell> values;
        private object tag;
        private Thickness leftCorrection;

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

        /// <summary>How far the row's first cell is indented past its level (e.g. the drills' sub-rows).</summary>
        public Thickness LeftCorrection
        {
            get => leftCorrection;
            set => Set(ref leftCorrection, value);
        }
    }
}
