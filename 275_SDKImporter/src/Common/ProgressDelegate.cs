/*
 * Handler signature for progress events, taking the sender and a ProgressEventArgs.
 */
namespace SDKImporter.Common
{
    internal delegate void ProgressDelegate(object sender, ProgressEventArgs e);
}
