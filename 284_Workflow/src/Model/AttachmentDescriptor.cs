namespace Workflow.Model;

/// <summary>
/// Describes one attachment exchanged with the web interface.
/// </summary>
public class AttachmentDescriptor
{
    public string? Owner { get; set; }

    public string? Path { get; set; }

    public string? Filename { get; set; }

    /// <summary>
    /// A unique ID that is produced from the owner and the filename.
    /// Its purpose is to simplify identification of attachments.
    /// </summary>
    public string? Guid { get; set; }

    public bool Openable { get; set; }

    public AttachmentDescriptor()
    {
    }
}
