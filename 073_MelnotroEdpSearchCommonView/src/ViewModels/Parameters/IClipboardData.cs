namespace Melnotro.Edp.Search.Common.View.ViewModels.Parameters
{
    /// <summary>
    /// What a row gives when copied: its cells separated by tabs.
    /// </summary>
    public interface IClipboardData
    {
        string GetClipboardData();
    }
}
