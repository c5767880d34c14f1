namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure
{
    /// <summary>
    /// One block of settings within a section, shown when available.
    /// </summary>
    public interface IConfigurableSectionBlock
    {
        string Name { get; }

        bool IsAvailable { get; }
    }
}
