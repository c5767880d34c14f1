/*
 * Wraps one schematic part's info for display, exposing its name and index. ToString returns the
 * name.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.UI.Controls;

namespace Melnotro.Edp.UI.ViewModels
{
    public class SchSymbolPartViewModel : NotifyPropertyChangedBase
    {
        public SchSymbolPartViewModel(SchPartInfo model)
        {
            PartInfo = model;
        }

        public SchPartInfo PartInfo { get; }
        public string Name => PartInfo.PartName;
        public int PartIndex => PartInfo.PartIndex;
        public override string ToString() => Name;
    }
}
