using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Inputs for importing changes into the current board.
    /// </summary>
    public class DataImportContext
    {
        public DataImportContext()
        {
            // Configuration starts as a fresh default instance, so it is never null right after
            // construction.
            Configuration = new CollaborationUiConfiguration();
        }

        /// <summary>
        /// Board which contains all data required for replacing changed objects in it
        /// </summary>
        public IDesignData CurrentBoardData { get; set; }
        public CollaborationUiConfiguration Configuration { get; set; }
        /// <summary>
        /// Optional step that maps the design data during import; it may be null.
        /// </summary>
        public Func<IDesignData, IDesignData> Transform { get; set; }
    }
}
