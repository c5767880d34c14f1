/*
 * Describes one rejected change; HaveComment is true only when Comment is non-empty.
 */
using System;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class RejectedChangeItem : ViewModelBase
    {
        public string ChangeDescription { get; set; }

        public string ChangeType { get; set; }

        public string Comment { get; set; }

        public bool HaveComment => !String.IsNullOrEmpty(this.Comment);
    }
}
