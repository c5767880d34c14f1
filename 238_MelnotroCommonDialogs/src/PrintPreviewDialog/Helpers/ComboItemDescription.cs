namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Helpers
{
    /// <summary>An item of a combo box: its value and the text shown for it.</summary>
    public class ComboItemDescription<T>
    {
        public ComboItemDescription(T id, string description)
        {
            Id = id;
            Description = description;
        }

        public T Id { get; }

        public string Description { get; }

        public override string ToString() => Description;
    }
}
