/*
 * Tracks the setup state of four categories (ground, power, source and load), each in its own
 * SetupIndicatorViewModel, plus a status message. The aggregate checks combine the four indicators
 * with logical AND, so one failing indicator makes the whole status fail. Reset delegates to each
 * indicator.
 */
using PDNAnalyzer.WPF.ViewModel;
namespace PDNAnalyzer.WPF.ViewModel
{
    public class StatusViewModel : ViewModelBase 
    {
        private SetupIndicatorViewModel groundIndicator;
        private SetupIndicatorViewModel powerIndicator;
        private SetupIndicatorViewModel sourceIndicator;
        private SetupIndicatorViewModel loadIndicator;

        private string message;

        public SetupIndicatorViewModel GroundIndicator { get { return groundIndicator; } }
        public SetupIndicatorViewModel PowerIndicator { get { return powerIndicator; } }
        public SetupIndicatorViewModel SourceIndicator { get { return sourceIndicator; } }
        public SetupIndicatorViewModel LoadIndicator { get { return loadIndicator; } }

        public string Message
        {
            get { return message; }
            // Setting goes through SetProperty, unlike the indicator properties, which are
            // read-only after construction.
            set { SetProperty(ref message, value); }
        }

        /// <summary>
        /// Construnct by hand (no binding) for simplex design
        /// </summary>
        public StatusViewModel() 
        {
            // Every indicator starts as not OK, so IsAllOK stays false until all four are set.
            groundIndicator = new SetupIndicatorViewModel() { IsOK = false, Name = "Ground" };
            powerIndicator = new SetupIndicatorViewModel() { IsOK = false, Name = "Power" };
            sourceIndicator = new SetupIndicatorViewModel() { IsOK = false, Name = "Source" };
            loadIndicator = new SetupIndicatorViewModel() { IsOK = false, Name = "Load" };
        }

        /// <summary>
        /// Reset before calculation
        /// </summary>
        public void Reset() 
        {
            // The properties return the same four instances created in the constructor, so each
            // reset applies to those indicators.
            GroundIndicator.Reset();
            PowerIndicator.Reset();
            SourceIndicator.Reset();
            LoadIndicator.Reset();
        }

        /// <summary>
        /// True only when all four indicators report IsOK; evaluation stops at the first false.
        /// </summary>
        public bool IsAllOK() 
        {
            return 
                groundIndicator.IsOK &&
                powerIndicator.IsOK &&
                sourceIndicator.IsOK &&
                loadIndicator.IsOK;
        }

        /// <summary>
        /// After calculation
        /// </summary>
        public bool ResultExisted 
        { 
            get
            {
                // Requires results for all four categories; a single missing one makes this false.
                return GroundIndicator.ResultExisted &&
                    PowerIndicator.ResultExisted &&
                    SourceIndicator.ResultExisted &&
                    LoadIndicator.ResultExisted;
            }
        }
        /// <summary>
        /// After calculation
        /// </summary>
        public bool PassedCriteria 
        {
            get
            {
                // Passes only if every category passed its criteria; one failing indicator fails
                // the whole status.
                return GroundIndicator.PassedCriteria &&
                    PowerIndicator.PassedCriteria &&
                    SourceIndicator.PassedCriteria &&
                    LoadIndicator.PassedCriteria;
            }
        }
    }
}
