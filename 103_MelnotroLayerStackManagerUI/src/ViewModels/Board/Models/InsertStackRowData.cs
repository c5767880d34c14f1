using System;
using Melnotro.LayerStackManager;

namespace Melnotro.LayerStackManager.UI.ViewModels.Board.Models
{
    /// <summary>
    /// Parameters for inserting stack rows relative to a reference layer in a branch.
    /// </summary>
    public class InsertStackRowData
    {
        /// <summary>
        /// Branch ID where we should add a new row. 
        /// </summary>
        public Guid RefBranchId { get; set; }

        public LayerId RefLayerId { get; set; }

        /// <summary>
        /// Number of rows to insert.
        /// </summary>
        public int LayersCount { get; set; }

        public InsertStackRowData()
        {
        }
    }
}
