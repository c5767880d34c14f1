using System.Windows.Input;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// A history view that the storage manager hands its version commands to (the classic local
    /// history or the combined time line).
    /// </summary>
    public interface ICombinedCommandProxyHandler
    {
        bool ShowAutobackups { get; set; }
        ICommand CompareCommand { get; }
        ICommand OpenVersionCommand { get; }
        ICommand LocalRevertCommand { get; }
        ICommand DeleteVersionCommand { get; }
        ICommand LabelVersionCommand { get; }
        void RevisionsChanged(string[] fileNames);
        void Clear();
    }
}
