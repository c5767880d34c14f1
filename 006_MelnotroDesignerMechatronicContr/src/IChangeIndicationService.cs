using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts
{

    // Service for showing, updating and deleting indication items for design changes.
    public interface IChangeIndicationService
    {
        /// <summary>
        /// Create indication items for provided changes and shows them in PCB or SCH, animation is playing until manual call of CancelChanges()
        /// </summary>
        void ShowChangesPreview(IndicationContext context, IEnumerable<DesignChangeItem> changes);

        /// <summary>
        /// Multiboard counterpart of ShowChangesPreview.
        /// </summary>
        void ShowMelmedexChangesPreview(IndicationContext context, IEnumerable<DesignChangeItem> changes);

        /// <summary>
        /// Cancel indication of all changes on the board
        /// </summary>
        void CancelAllChangePreviews();

        /// <summary>
        /// Leaves preview mode for the given context after previews are cancelled.
        /// </summary>
        void EndPreviewMode(IndicationContext context);
    }
}
