using System.ComponentModel;
using SelsaRix.UI;

namespace SelsaRix.Monitor.DataModel.WPF.MonitorMode
{
    /// <summary>
    /// One row of the data tab: a document the service sends to SelsaRix. MetadataName is the full
    /// name the service reports, by which the row is matched on each poll; the others are shown and
    /// change when the service reports a new status.
    /// </summary>
    public class MetadataTable : CommonModel, INotifyPropertyChanged
    {
        private string type;

        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                OnPropertyChange("Type");
            }
        }

        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                OnPropertyChange("Name");
            }
        }

        private string metadataName;

        public string MetadataName
        {
            get
            {
                return metadataName;
            }
            set
            {
                metadataName = value;
                OnPropertyChange("MetadataName");
            }
        }

        private string status;

        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                OnPropertyChange("Status");
            }
        }

        private string statusDetails;

        public string StatusDetails
        {
            get
            {
                return statusDetails;
            }
            set
            {
                statusDetails = value;
                OnPropertyChange("StatusDetails");
            }
        }

        private string date;

        public string Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
                OnPropertyChange("Date");
            }
        }
    }
}
