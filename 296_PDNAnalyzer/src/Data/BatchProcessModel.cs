/*
 * Holds batch-run state as bindable models. BatchProcessModel owns a result folder and a list of
 * BatchItemModel entries. Each entry pairs a config file path, a result string and an enabled flag
 * with a simulator and two result file paths. The notifying setters raise PropertyChanged only
 * when the value really changes; the derived and plain auto-properties raise nothing.
 */
namespace PDNAnalyzer.Data
{
    using System.Collections.Generic;
    using System.IO;

    using PDNAnalyzer.Common;
    using PDNAnalyzer.Source_Code;

    /// <summary>
    /// Batch process item model
    /// </summary>
    public class BatchItemModel : BaseNotifyPropertyChanged
    {
        private string configFilePath;
        private string resultString;
        private bool enabled;

        public string ConfigFilePath
        {
            get
            {
                return this.configFilePath;
            }

            set
            {
                if (this.configFilePath != value)
                {
                    this.configFilePath = value;
                    // No name is passed here, so listeners receive null as the PropertyName.
                    this.RaisePropertyChanged();
                }
            }
        }

        public string ConfigFileName
        {
            get
            {
                // Derived on each read, e.g. C:\cfg\board.xml gives board; no change event is
                // raised for it when ConfigFilePath changes.
                return Path.GetFileNameWithoutExtension(this.configFilePath);
            }
        }

        public string ResultString
        {
            get
            {
                return this.resultString;
            }

            set
            {
                if (this.resultString != value)
                {
                    this.resultString = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        #region Related Data Model

        public SimulatorManager Simulator { get; set; }

        public string MeshFile { get; set; }
        public string CsvFile { get; set; }

        public bool ResultFileExisted
        {
            get
            {
                // True only when both result files exist on disk at the moment of reading;
                // File.Exists gives false for a null or empty path, so an item with unset paths
                // reports false.
                return File.Exists(this.MeshFile) && File.Exists(this.CsvFile);
            }
        }
        #endregion
    }


    public class BatchProcessModel : BaseNotifyPropertyChanged
    {
        private string resultFolder;

        List<BatchItemModel> batchItemModels = new List<BatchItemModel>();

        #region Data Model - Db

        public List<BatchItemModel> BatchItemModels
        {
            // The same list instance is handed out, so callers add and remove items directly and
            // no change notification follows.
            get { return this.batchItemModels; }
        }

        public string ResultFolder
        {
            get
            {
                return this.resultFolder;
            }

            set
            {
                if (this.resultFolder != value)
                {
                    this.resultFolder = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        #endregion
    }
}
