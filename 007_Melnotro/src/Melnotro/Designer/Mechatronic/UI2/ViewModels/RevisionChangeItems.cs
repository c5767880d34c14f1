/*
 * Two display items for a revision's outcome: an applied change with its description and type, and
 * a rejected change that can also carry a comment.
 */
namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class AppliedChangeItem : ViewModelBase
    {
        public string ChangeDescription { get; set; }
        public string ChangeType { get; set; }
    }

    public class RejectedChangeItem : ViewModelBase
    {
        public string ChangeDescription { get; set; }
        public string ChangeType { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// True for any non-empty comment, including one of only whitespace.
        /// </summary>
        public bool HaveComment => !string.IsNullOrEmpty(Comment);
    }
}
