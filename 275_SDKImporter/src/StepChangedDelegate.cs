/*
 * Handler signature for step-changed events, taking the sender and a StepChangedEventArgs.
 */
namespace SDKImporter
{
    public delegate void StepChangedDelegate(object sender, StepChangedEventArgs e);
}
