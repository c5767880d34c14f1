/*
 * Handler signatures for step-changing and step-changed notifications, each taking sender and
 * arguments.
 */
using System.Diagnostics.CodeAnalysis;

namespace SDKImporter
{
    public delegate void StepChangingDelegate(object sender, StepChangingEventArgs e);
    public delegate void StepChangedDelegate(object sender, StepChangedEventArgs e);
}
