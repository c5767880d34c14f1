/*
 * Represents one connection between two module nets, a from side and a to side, and derives its
 * change, conflict and resolution state from them for data binding. Each side's PropertyChanged is
 * routed to ResetModuleStateImpl, which re-raises the aggregate properties plus the name of the
 * side that fired, so bound views refresh when a side's conflict or net name moves. It also builds
 * display strings for the pins and validates proposed wire net names.
 */
using System.ComponentModel;
using System.Globalization;
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;
using Melnotro.Designer.SystemDesign.UI.Validations;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    public class ConnectionAddressModel: ObservableObject, IProposedValueErrorInfo
    {
        private ModuleNetModel fromModuleNet;
        private ModuleNetModel toModuleNet;

        private string wireNetName;

        /// <summary>
        /// Both sides start as fresh models, so the derived getters can dereference them without
        /// null checks; the setters also attach the forwarding handler here.
        /// </summary>
        public ConnectionAddressModel()
        {
            FromModuleNet = new ModuleNetModel();
            ToModuleNet = new ModuleNetModel();
        }

        /// <summary>
        /// Forces a refresh from outside with a null property name; the sender decides which side
        /// property is re-raised.
        /// </summary>
        public void ResetModuleState(object sender)
        {
            ResetModuleStateImpl(sender, new PropertyChangedEventArgs(null));
        }

        private void ResetModuleStateImpl(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsChanged));
            OnPropertyChanged(nameof(IsResolved));
            OnPropertyChanged(nameof(HasConflict));
            // Any sender other than the current FromModuleNet, including null, raises ToModuleNet.
            OnPropertyChanged(sender == FromModuleNet ? nameof(FromModuleNet) : nameof(ToModuleNet));
        }

        public bool IsChanged => FromModuleNet.IsChanged || ToModuleNet.IsChanged;

        /// <summary>
        /// True only when every side that has a conflict is resolved, and false when neither side
        /// has one. For example, a resolved From conflict with no To conflict gives true, while two
        /// conflicts with To unresolved give false.
        /// </summary>
        public bool IsResolved
        {
            get
            {
                if (FromModuleNet.HasConflict && ToModuleNet.HasConflict)
                {
                    return FromModuleNet.IsResolved && ToModuleNet.IsResolved;
                }

                if (FromModuleNet.HasConflict && !ToModuleNet.HasConflict)
                {
                    return FromModuleNet.IsResolved;
                }

                return ToModuleNet.HasConflict && !FromModuleNet.HasConflict && ToModuleNet.IsResolved;
            }
        }

        public bool HasConflict => FromModuleNet.HasConflict || ToModuleNet.HasConflict;
        public int Id { get; set; }

        public string ConnectionName { get; set; }

        public int PhysicalConnectionId { get; set; }

        public string WireId { get; set; }

        public string WireNetName
        {
            get => wireNetName;
            set
            {
                wireNetName = value;
                OnPropertyChanged(nameof(WireNetName));
            }
        }

        public string OldWireNetName { get; set; }

        public bool CanEditWireNetName { get; set; }

        /// <summary>
        /// Plain string inequality, so a null and an empty name count as different.
        /// </summary>
        public bool IsNetNameChanged => WireNetName != OldWireNetName;

        public bool IsConnectionSwapSupported { get; set; }

        public bool AreSwapCommandsPossible { get; set; }

        /// <summary>
        /// A null value is ignored, so a side can never be cleared. The handler moves from the old
        /// model to the new one, so only the current side forwards changes.
        /// </summary>
        public ModuleNetModel FromModuleNet
        {
            get => fromModuleNet;
            set
            {
                if (value != null)
                {
                    //remove old subscription
                    if (fromModuleNet != null)
                    {
                        fromModuleNet.PropertyChanged -= ResetModuleStateImpl;
                    }
                    fromModuleNet = value;
                    //subscribe to property changed
                    fromModuleNet.PropertyChanged += ResetModuleStateImpl;
                }
            }
        }

        /// <summary>
        /// Gives "No Pin" when the side has no pin, otherwise module, part and pin joined by
        /// hyphens, e.g. M1, P2, 3 becomes "M1-P2-3".
        /// </summary>
        public string FromPinFullName
        {
            get
            {
                if (!FromModuleNet.IsPinExist)
                {
                    return "No Pin";
                }

                return $"{FromModuleNet.ModuleName}-{FromModuleNet.PartName}-{FromModuleNet.PinName}";
            }
        }

        /// <summary>
        /// Only the mated part and pin are joined here, e.g. "MP-4", with no module name.
        /// </summary>
        public string FromMatedPinFullName
        {
            get
            {
                if (!FromModuleNet.IsPinExist)
                {
                    return "No Pin";
                }

                return FromModuleNet.MatedPartName + "-" + FromModuleNet.MatedPinName;
            }
        }

        public ModuleNetModel ToModuleNet
        {
            get => toModuleNet;
            set
            {
                if (value != null)
                {
                    //remove old subscription
                    if (toModuleNet != null)
                    {
                        toModuleNet.PropertyChanged -= ResetModuleStateImpl;
                    }
                    toModuleNet = value;
                    //subscribe to property changed
                    toModuleNet.PropertyChanged += ResetModuleStateImpl;
                }
            }
        }

        public string ToPinFullName
        {
            get
            {
                if (!ToModuleNet.IsPinExist)
                {
                    return "No Pin";
                }

                return $"{ToModuleNet.ModuleName}-{ToModuleNet.PartName}-{ToModuleNet.PinName}";
            }
        }

        public string ToMatedPinFullName
        {
            get
            {
                if (!ToModuleNet.IsPinExist)
                {
                    return "No Pin";
                }

                return ToModuleNet.MatedPartName + "-" + ToModuleNet.MatedPinName;
            }
        }

        /// <summary>
        /// Only WireNetName is validated: a null, non-string or empty value returns the error text,
        /// while a whitespace-only name passes because only IsNullOrEmpty is checked.
        /// </summary>
        object IProposedValueErrorInfo.GetError(string propertyName, object value, CultureInfo cultureInfo)
        {
            if (propertyName == nameof(WireNetName))
            {
                if (!string.IsNullOrEmpty(value as string))
                {
                    return null;
                }

                return "Wire name can't be empty";
            }

            return null;
        }

        public bool HasProposedValueValidationErrors { get; set; }
    }
}
