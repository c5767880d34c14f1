using System.ComponentModel;
using SelsaRix.UI;

namespace SelsaRix.Monitor.DataModel.WPF.MonitorMode
{
    /// <summary>
    /// One row of the storage tab: a file the service uploads. FullFileName is the name the service
    /// reports, by which the row is matched on each poll; the others are shown.
    /// </summary>
    public class FileTable : CommonModel, INotifyPropertyChanged
    {
        private string storage;

        public string Storage
        {
            get
            {
                return storage;
            }
            set
            {
                storage = value;
                OnPropertyChange("Storage");
            }
        }

        private string fileName;

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
                OnPropertyChange("FileName");
            }
        }

        private string fullFileName;

        public string FullFileName
        {
            get
            {
                return fullFileName;
            }
            set
            {
                fullFileName = value;
                OnPropertyChange("FullFileName");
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
