using System;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Houses a "cancel" flag and the progress details.
    /// </summary>
    /// <remarks>
    /// Contains the minimum number of changes to the UI progress API necessary to enable cancellation of
    /// the CreateChange operation.
    /// </remarks>
    public class UiProgressData
    {
        /// <summary>
        /// Initializes a new instance of the UiProgressData class.
        /// </summary>
        public UiProgressData()
        {
            // Starts at 100 so that progress has a usable scale even before StartNewProgress is
            // called.
            TotalCount = 100;
        }

        /// <summary>
        /// Signals cancel process from the server side to the client.
        /// </summary>
        public bool Cancelled { get; set; }

        /// <summary>
        /// Gets the total progress count.
        /// </summary>
        public int TotalCount
        {
            get { return totalCount; }

            private set
            {
                // Clamped to the range 0 to 10000. For example, 20000 becomes 10000 and -5 becomes
                // 0.
                value = Math.Max(0, Math.Min(value, 10000));

                if (value != totalCount)
                {
                    totalCount = value;
                    DoPropertyChanged("TotalCount");

                    // Keeps ProcessedCount no greater than TotalCount when the total shrinks. For
                    // example, going from 50 of 100 to a total of 30 yields 30 of 30.
                    if (ProcessedCount > value)
                    {
                        ProcessedCount = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the processed progress count (between 0 and TotalCount).
        /// </summary>
        public int ProcessedCount
        {
            get { return processedCount; }

            private set
            {
                // Clamped to the range 0 to TotalCount, so over-incrementing stops at the total
                // instead of going past it.
                value = Math.Max(0, Math.Min(value, TotalCount));

                // The event is raised only when the value actually changes, so incrementing at the
                // cap raises nothing.
                if (value != processedCount)
                {
                    processedCount = value;
                    DoPropertyChanged("ProcessedCount");
                }
            }
        }

        /// <summary>
        /// Gets the progress status message.
        /// </summary>
        public string StatusMessage
        {
            get { return statusMessage; }

            private set
            {
                if (value != statusMessage)
                {
                    statusMessage = value;
                    DoPropertyChanged("StatusMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the property changed handler.
        /// </summary>
        public PropertyChangedEventHandler PropertyChanged { get; set; }

        /// <summary>
        /// Starts new progress process 
        /// </summary>
        /// <param name="message">The new message.</param>
        /// <param name="total">The total number.</param>
        public void StartNewProgress(string message, int total)
        {
            // ProcessedCount is reset before TotalCount changes, so the new total starts from
            // zero. The clamp in the TotalCount setter then has nothing left to adjust.
            StatusMessage = message;
            ProcessedCount = 0;
            TotalCount = total;

            logger.Info("Action started:" + message);
        }

        /// <summary>
        /// Increments the progress count by 1,
        /// </summary>
        public void IncProgress()
        {
            ProcessedCount++;
        }

        /// <summary>
        /// Updates the progress data. Supposes one step in the logic is fully completed.
        /// </summary>
        /// <param name="status">The new status message.</param>
        /// <param name="increment">Increments the progress count - in most cases this should be true.</param>
        /// <param name="total">Reset the TotalCount to the value if >=0.</param>
        public void Update(string status, bool increment = true, int total = -1)
        {
            // A negative total means keep the current total and optionally step forward; zero or
            // more restarts progress at 0 of the new total.
            if (0 > total)
            {
                if (increment)
                {
                    IncProgress();
                }
            }
            else
            {
                TotalCount = total;
                ProcessedCount = 0;
            }

            StatusMessage = status;

            logger.Info("Action updated:" + status);
        }

        /// <summary>
        /// Updates the progress data.
        /// </summary>
        /// <param name="count">The new count value.</param>
        /// <param name="status">The new status message.</param>
        public void Update(int count, string status = null)
        {
            // A count above TotalCount is ignored rather than clamped. This overload logs the
            // status but does not change StatusMessage.
            if (count <= TotalCount)
            {
                ProcessedCount = count;
            }

            if (status != null)
            {
                logger.Info("Action updated:" + status);
            }
        }

        /// <summary>
        /// Changes the new progress data to be fully completed ones.
        /// </summary>
        public void FinishProgress()
        {
            ProcessedCount = TotalCount;
        }

        /// <summary>
        /// Performs the PropertyChanged event.
        /// </summary>
        private void DoPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private int processedCount; // current progress position

        private int totalCount; // maximum progress position

        private string statusMessage; // the status message

        /// <summary>
        /// One static logger under the name "MCAD" is shared by every progress instance.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetLogger("MCAD");
    }
}
