/*
 * Source of a user-defined report image, read by IImageDescription.SourceType; None, 0, is the
 * default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums;

public enum UserDefinedImageSource
{
    None = 0,
    System = 1,
    Network = 2,
    Probe = 3,
}
