/*
 * Handler signature for progress notifications: a sender plus ProgressEventArgs, returning
 * nothing.
 */
namespace SDKImporter.Common
{
    internal delegate void ProgressDelegate(object sender, ProgressEventArgs e);
}
