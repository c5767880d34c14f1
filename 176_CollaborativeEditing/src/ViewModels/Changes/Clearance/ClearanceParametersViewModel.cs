/*
 * Row showing one clearance parameter change. It is built either from explicit old/new strings or
 * from a rule difference and its property difference.
 */
using TeldeZa.Contracts.Serialization;
using TeldeZa.Serializers;
using CollaborativeEditing.Enums;
using RT_Comparison.Interfaces;

namespace CollaborativeEditing.ViewModels.Changes.Clearance
{
    public class ClearanceParametersViewModel : ChangeParametersViewModel
    {
        /// <summary>
        /// Rows from parsed clearance metadata are always created with the NotUpdated kind.
        /// </summary>
        public ClearanceParametersViewModel(string name, string oldValue, string newValue) : base(name, oldValue,
            newValue, ChangesKind.NotUpdated)
        {
        }

        public ClearanceParametersViewModel(ICMP_ObjectDifference diff, ICMP_SimplePropertyDifference propValue) : base(
            diff,
            propValue)
        {
        }
    }
}
