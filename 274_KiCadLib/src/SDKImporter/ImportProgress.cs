/*
 * Declares the delegate signatures for step-changed and step-changing events, plus an internal
 * progress callback in Common.
 */
namespace SDKImporter
{
    public delegate void StepChangedDelegate(object sender, StepChangedEventArgs e);
    public delegate void StepChangingDelegate(object sender, StepChangingEventArgs e);

    namespace Common
    {
        internal delegate void ProgressDelegate(object sender, ProgressEventArgs e);
    }
}
