namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// The names of the layout groups whose view models a technology's view layout supplies: the
    /// document's main views, the library document's, the settings pages, the layer grid's footer,
    /// the stack list and a main view's properties panel.
    /// </summary>
    public static class LayoutGroups
    {
        public const string Main = nameof(Main);
        public const string LibraryMain = nameof(LibraryMain);
        public const string MainSettings = nameof(MainSettings);
        public const string LayerGridFooter = nameof(LayerGridFooter);
        public const string LayerStacks = nameof(LayerStacks);
        public const string PropertiesPanel = nameof(PropertiesPanel);
    }
}
