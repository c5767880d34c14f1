/*
 * Models one side of a connection: a net name with its previous value, the pin it sits on, and an
 * optional conflict. Notifications from the attached conflict are re-raised for the derived
 * IsChanged, HasConflict, IsResolved and IsNetNameChanged, so that a parent ConnectionAddressModel
 * subscribed to this model refreshes too.
 */
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{

    public class ModuleNetModel: ObservableObject
    {
        private string netName;
        private string oldNetName;
        private bool isNetNameChanged = false;
        private IModuleNetConflict conflict = null;

        public string NetName
        {
            get => netName;
            set
            {
                string oldValue = netName;
                netName = value;

                // While Initializing, the old name is left alone so loading values does not count
                // as a rename.
                if (!Initializing)
                {
                    // Renaming back to the stored old name clears it, otherwise the previous value
                    // becomes the old name. For example, "A" to "B" sets OldNetName "A", then "B"
                    // to "A" clears it, but "B" to "C" sets it to "B".
                    OldNetName = oldNetName == netName ? null : oldValue;
                }

                OnPropertyChanged(nameof(NetName));
            }
        }

        public string OldNetName
        {
            get => oldNetName;
            set
            {
                SetAndNotify(ref oldNetName, value);

                // A non-null old name is what marks the net as renamed.
                IsNetNameChanged = value != null;
            }
        }

        public bool IsNetNameChanged
        {
            // A resolved conflict hides the rename here, while IsChanged reads the raw field and
            // still reports it.
            get => (Conflict == null || !Conflict.IsResolved) && isNetNameChanged;
            set
            {
                SetAndNotify(ref isNetNameChanged, value);
                OnPropertyChanged(nameof(IsChanged));
            }
        }

        public string ModuleName { get; set; }

        public string PartName { get; set; }

        public int PinId { get; set; }

        public string PinName { get; set; }

        public string MatedPartName { get; set; }

        public string MatedPinName { get; set; }

        public IModuleNetConflict Conflict
        {
            get => conflict;
            set
            {
                // A null value is ignored. The handler is moved only when the conflict derives
                // from ObservableObject, so other implementations send no notifications.
                if (value != null)
                {
                    if (conflict is ObservableObject oldObject)
                    {
                        oldObject.PropertyChanged -= ResetNetModelState;
                    }

                    conflict = value;

                    if (conflict is ObservableObject newObject)
                    {
                        newObject.PropertyChanged += ResetNetModelState;
                    }
                }
            }
        }

        private void ResetNetModelState(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsChanged));
            OnPropertyChanged(nameof(HasConflict));
            OnPropertyChanged(nameof(IsResolved));
            OnPropertyChanged(nameof(IsNetNameChanged));
        }

        /// <summary>
        /// Uses the raw field rather than IsNetNameChanged, so a rename counts as a change even
        /// after its conflict is resolved.
        /// </summary>
        public bool IsChanged => isNetNameChanged || (HasConflict && Conflict.IsChanged);

        public bool HasConflict => Conflict != null;

        public bool IsResolved => Conflict?.IsResolved ?? false;
        public bool Initializing { get; set; }
        public bool IsEmptyModel { get; set; }
        public bool IsPinExist { get; set; }

        /// <summary>
        /// ModuleNetPairConflict.SwappedPinsIds uses this NetName as the value it reports per pin.
        /// </summary>
        public override string ToString()
        {
            return NetName;
        }
    }
}
