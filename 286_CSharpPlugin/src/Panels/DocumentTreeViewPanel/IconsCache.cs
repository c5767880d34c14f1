/*
 * Maps each tree item kind to an icon resource, looked up once from a host element, so items get
 * their image without searching resources themselves. Init must be called before GetIcon returns
 * specific icons; the first element passed is kept and later calls are ignored. Before Init, or
 * for a kind with no entry, GetIcon falls back to the multiboard assembly image, or to null if no
 * element was ever given.
 */
using Melnotro.Controls.Wpf;
using CSharpPlugin.Export.TreeViewPanel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CSharpPlugin.Panels.DocumentTreeViewPanel {
    public static class IconsCache {
        private static Dictionary<TreeViewPanelItem.Type, object> iconsMap;
        private static FrameworkElement fel;
        public static void Init(FrameworkElement frameworkElement) {
            // Only the first call stores the element and loads icons, so the cache is never
            // rebuilt from a different element.
            if(fel != null)
                return;
            fel = frameworkElement;
            LoadIcons();
        }
        public static object GetIcon(TreeViewPanelItem.Type type) {
            object icon;
            if(iconsMap == null || !iconsMap.TryGetValue(type, out icon))
                return fel?.FindResource("ImageMbaMultiboardAssembly");
            return icon;
        }

        /// <summary>
        /// FindResource throws when a key cannot be found from the element, so every key below must
        /// be reachable from the element given to Init; Dictionary.Add also throws on a repeated
        /// kind.
        /// </summary>
        private static void LoadIcons() {
            iconsMap = new Dictionary<TreeViewPanelItem.Type, object>();
            iconsMap.Add(TreeViewPanelItem.Type.RootNode, fel.FindResource("ImageMbaMultiboardAssembly"));

            iconsMap.Add(TreeViewPanelItem.Type.PCBBoard, fel.FindResource("ImageMbaSubAssembly"));
            iconsMap.Add(TreeViewPanelItem.Type.PCBBoardBase, fel.FindResource("ImageMbaPcbBase"));

            iconsMap.Add(TreeViewPanelItem.Type.LayersGroupsList, fel.FindResource("ImageMbaLayerList"));
            iconsMap.Add(TreeViewPanelItem.Type.LayersGroup, fel.FindResource("ImageMbaLayerGroup"));
            iconsMap.Add(TreeViewPanelItem.Type.Layer, fel.FindResource("ImageMbaLayer"));

            iconsMap.Add(TreeViewPanelItem.Type.NetsList, fel.FindResource("ImageMbaNetList"));
            iconsMap.Add(TreeViewPanelItem.Type.NetClass, fel.FindResource("ImageMbaNetClass"));
            iconsMap.Add(TreeViewPanelItem.Type.Net, fel.FindResource("ImageMbaNet"));

            // The three component-list kinds share one group icon.
            iconsMap.Add(TreeViewPanelItem.Type.UnknownSideComponentsList, fel.FindResource("ImageMbaPcbComponentGroup"));
            iconsMap.Add(TreeViewPanelItem.Type.TopSideComponentsList, fel.FindResource("ImageMbaPcbComponentGroup"));
            iconsMap.Add(TreeViewPanelItem.Type.BottomSideComponentsList, fel.FindResource("ImageMbaPcbComponentGroup"));
            iconsMap.Add(TreeViewPanelItem.Type.Component, fel.FindResource("ImageMbaPcbComponent"));

            iconsMap.Add(TreeViewPanelItem.Type.Stepfile, fel.FindResource("ImageMbaStepFile"));

            // These keys lack the ImageMba prefix used above, and both mated-item kinds share one
            // image.
            iconsMap.Add(TreeViewPanelItem.Type.MatesList, fel.FindResource("MatingList"));
            iconsMap.Add(TreeViewPanelItem.Type.MatingPair, fel.FindResource("MatingPair"));
            iconsMap.Add(TreeViewPanelItem.Type.MatedItemA, fel.FindResource("MatedItem"));
            iconsMap.Add(TreeViewPanelItem.Type.MatedItemB, fel.FindResource("MatedItem"));

            // MBA uses the same image as RootNode and as the GetIcon fallback.
            iconsMap.Add(TreeViewPanelItem.Type.MBA, fel.FindResource("ImageMbaMultiboardAssembly"));
        }
    }
}
