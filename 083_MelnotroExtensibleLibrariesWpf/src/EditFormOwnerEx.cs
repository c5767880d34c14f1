using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.EditForm;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>
    /// Specialized edit form owner based on <see cref="DevExpress.Xpf.Grid.EditForm.EditFormOwner"/>
    /// </summary>
    public class EditFormOwnerEx : EditFormOwner, IEditFormOwner
    {
        /// <summary>
        /// View is kept for subclasses; the base already receives it.
        /// </summary>
        readonly ITableView view;

        public EditFormOwnerEx(ITableView view) : base(view)
        { 
            this.view = view;
        }
    }
}
