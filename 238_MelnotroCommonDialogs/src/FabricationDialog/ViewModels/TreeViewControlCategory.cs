/*
 * Tree row for a category that carries its child rows and a layer summary string. Only Children
 * and CategoryLayersString raise change notifications through Set. Category, IsCategoryGroup,
 * IsChildlessCategory and AdditionalMargin are plain auto-properties, so the view does not see
 * later changes to them.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    public class TreeViewControlCategory : TreeViewControlRow
    {
        private List<TreeViewControlRow> children = null;
        private string categoryLayeersString = null;

        public TreeViewControlCategory() : base()
        {
        }

        /// <summary>The margin the category's children are shifted by (the drills' sub-categories).</summary>
        public Thickness AdditionalMargin { get; set; }

        public string CategoryLayersString
        {
            get { return categoryLayeersString; }
            set { Set(ref categoryLayeersString, value); }
        }


        public string Category
        {
            get;
            set;
        }

        /// <summary>
        /// Assigning a new list notifies, but adding to or removing from the existing list in place
        /// does not.
        /// </summary>
        public List<TreeViewControlRow> Children
        {
            get { return children; }
            set { Set(ref children, value); }
        }

        public bool IsCategoryGroup
        {
            get;
            set;
        }
        public bool IsChildlessCategory { get; set; }

    }
}
