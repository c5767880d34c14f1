/*
 * Observable description of a single pin: its name, part and module, its current and previous net
 * name, and whether it is the source of a net conflict. The name and net fields raise
 * notifications on change, while the numeric ids are plain properties. ModuleNetConflict and
 * ModuleNetPairConflict read IsConflictSource to decide which pin's net and id to report.
 */
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    public class PinModel: ObservableObject
    {
        private string pinName;
           private string partName;
       private string moduleName;
        private string oldNetName;
        private string netName;
        private bool isConflictSource;

        public int PinId { get; set; }

        public string PinName
        {
            get => pinName;
            set => SetAndNotify(ref pinName, value);
        }

        public int PartId { get; set; }

        public string PartName
        {
            get => partName;
            set => SetAndNotify(ref partName, value);
        }

        public int ModuleId { get; set; }

        public string ModuleName
        {
            get => moduleName;
            set => SetAndNotify(ref moduleName, value);
        }

        /// <summary>
        /// ModuleNetConflict.ResolvedValue reports this for resolve types other than Confirm and
        /// Swap.
        /// </summary>
        public string OldNetName
        {
            get => oldNetName;
            set => SetAndNotify(ref oldNetName, value);
        }

        public string NetName
        {
            get => netName;
            set => SetAndNotify(ref netName, value);
        }

        /// <summary>
        /// When this is false on the from pin, the conflict classes treat the to pin as the source.
        /// </summary>
        public bool IsConflictSource
        {
            get => isConflictSource;
            set => SetAndNotify(ref isConflictSource, value);
        }
    }
}
