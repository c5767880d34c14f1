/*
 * Picks the style for each row of the comparison tree by the runtime type of its view model.
 * Commit-info, show-state-panel and empty-tree stubs get StubStyle, conflict-status stubs get
 * StubBackgroundStyle, and every other item, null included, gets DefaultStyle.
 */
using System.Windows;
using System.Windows.Controls;

using CollaborativeEditing.ViewModels.Stubs;

namespace CollaborativeEditing.ContentTemplateSelectors
{
    public class CompareTreeStyleSelector : StyleSelector
    {
        /// <summary>
        /// The three styles are assigned from outside; if one is never set, SelectStyle returns
        /// null for the items that map to it.
        /// </summary>
        public Style DefaultStyle { get; set;}
        public Style StubStyle { get; set; }
        public Style StubBackgroundStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {

            if (item is CommitInfoTreeStubViewModel ||
                item is ShowStatePanelTreeStubViewModel ||
                item is EmptyTreeStubViewModel)
            {
                return StubStyle;
            }

            if (item is ConflictStatusTreeStubViewModel)
            {
                return StubBackgroundStyle;
            }
            return DefaultStyle;
        }
    }
}
