// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Bars {
    /// <summary>A menu customization: the bar item named ItemName and its links leave the menu.</summary>
    public class RemoveBarItemAndLinkAction {
        public string ItemName { get; set; }
    }
}
