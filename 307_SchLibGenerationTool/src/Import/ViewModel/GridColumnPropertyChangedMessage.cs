/*
 * Messenger payload carrying the grid column whose selected property has just changed, sent by the
 * GridColumnViewModel SelectedProperty setter.
 */
namespace SchLibGenerationTool.Import.ViewModel
{
    internal class GridColumnPropertyChangedMessage
    {
        public GridColumnViewModel Column { get; }

        public GridColumnPropertyChangedMessage(GridColumnViewModel column)
        {
            Column = column;
        }
    }
}
