/*
 * Holds the page size and a device-context handle in mutable fields, each read and written through
 * a plain getter and setter pair.
 */
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.Exporter;

/// <summary>
/// Rendering settings for comments report
/// </summary>
public class ExportCommentsRendererSettings : IExportCommentsRendererSettings
{
    /// <summary>
    /// These defaults hold until a setter is called; setters do no range checks, so zero or
    /// negative sizes are kept as given.
    /// </summary>
    int pageHeight = 3508;
    int pageWidth = 2480;
    nint referenceDC = -1;

    /// <inheritdoc />
    public int GetPageHeight() => pageHeight;

    /// <inheritdoc />
    public int GetPageWidth() => pageWidth;

    /// <inheritdoc />
    public nint GetReferenceDC() => referenceDC;

    /// <inheritdoc />
    public void SetPageHeight(int argValue) => pageHeight = argValue;

    /// <inheritdoc />
    public void SetPageWidth(int argValue) => pageWidth = argValue;

    /// <inheritdoc />
    public  void SetReferenceDC(nint argValue) => referenceDC = argValue;
}
