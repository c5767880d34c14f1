using System.Windows.Media.Imaging;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A screenshot of the board kept with a tree element, possibly attached to a probe.
/// </summary>
public interface IPcbScreenshotImage
{
    string IdBase64 { get; }

    string ProbeId { get; }

    bool IsAttachedToProbe { get; }

    BitmapImage ImageSource { get; }

    bool ImageIsLoaded { get; }

    string GetImageFileName();
}
