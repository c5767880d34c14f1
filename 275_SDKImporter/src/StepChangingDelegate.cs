/*
 * Handler signature for step-changing events, taking the sender and a StepChangingEventArgs.
 */
namespace SDKImporter
{
    public delegate void StepChangingDelegate(object sender, StepChangingEventArgs e);
}
