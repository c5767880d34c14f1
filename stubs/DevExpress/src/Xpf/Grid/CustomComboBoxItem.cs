// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Grid {
    /// <summary>An entry of a column's filter drop-down: the text shown and the value filtered by.</summary>
    public class CustomComboBoxItem {
        public object DisplayValue { get; set; }
        public object EditValue { get; set; }
    }
}
