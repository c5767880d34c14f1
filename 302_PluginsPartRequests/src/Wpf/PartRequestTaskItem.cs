using System.Windows.Media;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Managers;

namespace Plugins.PartRequests.Wpf
{
    /// <summary>
    /// Tasks the item for Part Request task runner.
    /// </summary>
    /// <seealso cref="VaultExplorer.Common.Classes.TaskItem"/>
    public class PartRequestTaskItem : TaskItem
    {
        /// <summary>
        /// Gets or sets the image source of attached icon.
        /// </summary>
        public ImageSource Image { get; set; }

        private string state;
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public string State
        {
            get { return this.state; }
            // Every setter goes through Set so that the edit dialog's OnPropertyChanged override
            // can update the combo-box selections.
            set { Set(ref this.state, value, nameof(State)); }
        }

        private int requestId;
        /// <summary>
        /// Gets or sets the request identifier.
        /// </summary>
        public int RequestId
        {
            get { return this.requestId; }
            set { Set(ref this.requestId, value, nameof(RequestId)); }
        }

        private string assignee;
        /// <summary>
        /// Gets or sets the assignee.
        /// </summary>
        public string Assignee
        {
            get { return this.assignee; }
            set { Set(ref this.assignee, value, nameof(Assignee)); }
        }

        /// <summary>
        /// Stored as text rather than a DateTime; the view model keeps it as "O" round-trip text
        /// and an empty string means no date.
        /// </summary>
        private string requiredToDate;
        /// <summary>
        /// Gets or sets the date at which item is required (in "O" format).
        /// </summary>
        public string RequiredToDate
        {
            get { return this.requiredToDate; }
            set { Set(ref this.requiredToDate, value, nameof(RequiredToDate)); }
        }

        private string manufacturer;
        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        public string Manufacturer
        {
            get { return this.manufacturer; }
            set { Set(ref this.manufacturer, value, nameof(Manufacturer)); }
        }

        private string manufacturerPartNumbers;
        /// <summary>
        /// Gets or sets the manufacturer part numbers.
        /// </summary>
        public string ManufacturerPartNumbers
        {
            get { return this.manufacturerPartNumbers; }
            set { Set(ref this.manufacturerPartNumbers, value, nameof(ManufacturerPartNumbers)); }
        }

        private string componentTypeGuid;
        /// <summary>
        /// Gets or sets the component type unique identifier.
        /// </summary>
        public string ComponentTypeGuid
        {
            get { return this.componentTypeGuid; }
            set { Set(ref this.componentTypeGuid, value, nameof(ComponentTypeGuid)); }
        }

        private string componentTypeHrid;
        /// <summary>
        /// Gets or sets a human readable of component type unique identifier.
        /// </summary>
        public string ComponentTypeHrid
        {
            get { return this.componentTypeHrid; }
            set { Set(ref this.componentTypeHrid, value, nameof(ComponentTypeHrid)); }
        }

        /// <summary>
        /// Copies properties to our class.
        /// </summary>
        /// <param name="sourceItem">The source item.</param>
        public override void CopyFrom(TaskItem sourceItem)
        {
            base.CopyFrom(sourceItem);
            // The cast throws if the source is not a PartRequestTaskItem, so only part-request
            // items may be copied into this type.
            var src = (PartRequestTaskItem)sourceItem;

            // Image is copied by reference; the other members are strings or an int.
            Image = src.Image;
            RequestId = src.RequestId;
            State = src.State;
            Assignee = src.Assignee;
            RequiredToDate = src.RequiredToDate;
            Manufacturer = src.Manufacturer;
            ManufacturerPartNumbers = src.ManufacturerPartNumbers;
            // The GUID is set before the Hrid, so a change handler that fills the Hrid from the
            // GUID is then overwritten by the source's Hrid.
            ComponentTypeGuid = src.ComponentTypeGuid;
            ComponentTypeHrid = src.ComponentTypeHrid;
        }

        /// <summary>
        /// Copies properties to other class.
        /// </summary>
        /// <param name="targetItem">The target item.</param>
        public override void CopyTo(TaskItem targetItem)
        {
            base.CopyTo(targetItem);
            // The target must also be a PartRequestTaskItem, otherwise the cast throws.
            var dst = (PartRequestTaskItem)targetItem;

            dst.Image = this.Image;
            dst.RequestId = this.RequestId;
            dst.State = this.State;
            dst.Assignee = this.Assignee;
            dst.RequiredToDate = this.RequiredToDate;
            dst.Manufacturer = this.Manufacturer;
            dst.ManufacturerPartNumbers = this.ManufacturerPartNumbers;
            dst.ComponentTypeGuid = this.ComponentTypeGuid;
            dst.ComponentTypeHrid = this.ComponentTypeHrid;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return $"PartRequestTaskItem({base.ToString()}; State:{State}, ReqId:{RequestId}, Assignee:{Assignee}, ToDate:{RequiredToDate}, Manufacturer:{Manufacturer}, ManufacturerPart#s:{ManufacturerPartNumbers}, CompType:{ComponentTypeGuid}/{ComponentTypeHrid})";
        }
    }
}
