/*
 * Holds a PCB screenshot, optionally linked to a probe, whose JPEG is stored as
 * screenshots/<IdBase64>.jpg inside a zip archive. A deserialized instance starts without pixels:
 * LoadData links the probe, and LoadImage reads the bitmap from the archive. When saving or
 * copying, a loaded image is re-encoded as JPEG. An image that was never loaded has its bytes
 * copied from the old archive instead. Archives are passed by ref so that one opened archive can
 * be reused across many images, and the caller closes it.
 */
namespace SIAnalyzer.DataModel.Objects;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Media.Imaging;
using Contracts.DataModel.Interfaces.Objects;
using Contracts.DataModel.Interfaces.Results.Processed;
using Contracts.Helpers;
using Newtonsoft.Json;

internal class PcbScreenshotImage : IPcbScreenshotImage
{
    /// <summary>
    /// Probe id kept from JSON until LoadData resolves it.
    /// </summary>
    private string probeIdTemp;

    [JsonConstructor]
    public PcbScreenshotImage(string idBase64, string probeId)
    {
        IdBase64 = idBase64;
        probeIdTemp = probeId;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException when the probe id is absent. A null
    /// lookup leaves the id pending.
    /// </summary>
    public void LoadData(IReadOnlyDictionary<string, IProbeInternal> probesLookup)
    {
        if (probeIdTemp is not null && probesLookup is not null)
        {
            Probe = probesLookup[probeIdTemp];
            probeIdTemp = null;
        }
    }

    /// <summary>
    /// Opens the archive only if the caller's reference is null and hands it back through ref. If
    /// the entry is missing, the image stays unloaded.
    /// </summary>
    public void LoadImage(ref ZipArchive archive, string filePath)
    {
        if (ImageIsLoaded)
            return;

        archive ??= ZipFile.Open(filePath, ZipArchiveMode.Read);
        string imageArchiveFilePath = GetImageArchiveFilePath();
        ZipArchiveEntry imageEntry = archive.GetEntry(imageArchiveFilePath);
        if (imageEntry == null)
            return;
        using var memStream = new MemoryStream();
        using (Stream imageEntryStream = imageEntry.Open())
        {
            imageEntryStream.CopyTo(memStream);
            // The stream must be rewound, because the decoder reads from the current position.
            memStream.Seek(0, SeekOrigin.Begin);
        }

        ImageSource = new BitmapImage();
        ImageSource.BeginInit();
        ImageSource.StreamSource = memStream;
        // OnLoad decodes fully at EndInit, so disposing memStream when the method returns does not
        // break the bitmap.
        ImageSource.CacheOption = BitmapCacheOption.OnLoad;
        ImageSource.EndInit();
        ImageIsLoaded = true;
    }

    public void SaveImage(ZipArchive archive, ref ZipArchive oldArchive, string oldArchiveFilePath)
    {
        string imageArchiveFilePath = GetImageArchiveFilePath();
        // The new entry is created before the branch, so both the loaded and unloaded paths write
        // into it.
        ZipArchiveEntry imageEntry = archive.CreateEntry(imageArchiveFilePath);
        if (ImageIsLoaded)
        {
            SaveLoadedImage(imageEntry);
            return;
        }

        SaveFromOldArchive(ref oldArchive, oldArchiveFilePath, imageEntry);
    }

    /// <summary>
    /// Writes &lt;IdBase64&gt;.jpg into the given folder and overwrites any existing file.
    /// </summary>
    public void CopyFileTo(
        string reportImagesFolderPath,
        ref ZipArchive oldArchive,
        string oldArchiveFilePath)
    {
        string imageFilePath = Path.Combine(reportImagesFolderPath, GetImageFileName());
        if (ImageIsLoaded)
        {
            SaveLoadedImage(imageFilePath);
            return;
        }

        SaveFromOldArchive(ref oldArchive, oldArchiveFilePath, imageFilePath);
    }

    public string GetImageFileName() => IdBase64 + ".jpg";

    /// <summary>
    /// Creates a new screenshot with a fresh GUID-based id. It is marked loaded, so saving encodes
    /// this bitmap.
    /// </summary>
    public PcbScreenshotImage(BitmapImage source)
    {
        ImageSource = source;
        IdBase64 = StringHelper.GetNewGuidStringBase64();
        ImageIsLoaded = true;
    }

    public PcbScreenshotImage(BitmapImage source, IProbeInternal probe)
         : this(source)
    {
        Probe = probe;
    }

    public string IdBase64 { get; }

    public string ProbeId => Probe?.Id;

    [JsonIgnore]
    public bool IsAttachedToProbe => !string.IsNullOrEmpty(ProbeId);

    [JsonIgnore]
    public IProbeInternal Probe { get; private set; }

    [JsonIgnore]
    public BitmapImage ImageSource { get; private set; }

    [JsonIgnore]
    public bool ImageIsLoaded { get; private set; }

    /// <summary>
    /// Load, save and copy all build the entry name with this helper, so they stay consistent with
    /// each other.
    /// </summary>
    private string GetImageArchiveFilePath() => Path.Combine("screenshots", GetImageFileName());

    /// <summary>
    /// Encodes into memory first and then writes the bytes to the zip entry stream.
    /// </summary>
    private void SaveLoadedImage(ZipArchiveEntry entry)
    {
        JpegBitmapEncoder bitmapEncoder = new();
        bitmapEncoder.Frames.Add(BitmapFrame.Create(ImageSource));
        using var ms = new MemoryStream();
        using (Stream entryStream = entry.Open())
        {
            bitmapEncoder.Save(ms);
            ms.WriteTo(entryStream);
        }
    }
    private void SaveLoadedImage(string filePath)
    {
        JpegBitmapEncoder bitmapEncoder = new();
        bitmapEncoder.Frames.Add(BitmapFrame.Create(ImageSource));
        using var fs = new FileStream(filePath, FileMode.Create);
        bitmapEncoder.Save(fs);
    }

    /// <summary>
    /// Requires the old archive to contain this image's entry, which exists only if it was saved
    /// there before.
    /// </summary>
    private void SaveFromOldArchive(
        ref ZipArchive oldArchive,
        string oldArchiveFilePath,
        ZipArchiveEntry entry)
    {
        oldArchive ??= ZipFile.Open(oldArchiveFilePath, ZipArchiveMode.Read);
        using Stream oldEntryStream = oldArchive
            .GetEntry(GetImageArchiveFilePath())
            .Open();
        using Stream entryStream = entry.Open();
        oldEntryStream.CopyTo(entryStream);
    }

    private void SaveFromOldArchive(
        ref ZipArchive oldArchive,
        string oldArchiveFilePath,
        string targetFilePath)
    {
        oldArchive ??= ZipFile.Open(oldArchiveFilePath, ZipArchiveMode.Read);
        using Stream oldEntryStream = oldArchive
            .GetEntry(GetImageArchiveFilePath())
            .Open();
        using var fileStream = new FileStream(targetFilePath, FileMode.Create);
        oldEntryStream.CopyTo(fileStream);
    }
}
