/*
 * Holds a description and a type string for one applied change.
 */
namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class AppliedChangeItem : ViewModelBase
    {
        public string ChangeDescription { get; set; }

        public string ChangeType { get; set; }
    }
}
